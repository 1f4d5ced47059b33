/*
 * Holds the property-name strings for a mail folder: id, display name, the child, total and unread
 * counts, and parent id. StandardFolder is stored as "wellKnownName", as in
 * ContactFolderPropertyName.
 */
namespace Independentsoft.Graph.Mails
{
    public static class MailFolderPropertyName
    {
        public const string Id = "id";
        public const string DisplayName = "displayName";
        public const string ChildFolderCount = "childFolderCount";
        public const string ParentFolderId = "parentFolderId";
        public const string TotalItemCount = "totalItemCount";
        public const string UnreadItemCount = "unreadItemCount";
        public const string StandardFolder = "wellKnownName";
    }
}
