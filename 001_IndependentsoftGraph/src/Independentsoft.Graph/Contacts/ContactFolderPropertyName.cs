/*
 * Holds the property-name strings for a contact folder; StandardMailboxFolder maps to the string
 * "wellKnownName".
 */
namespace Independentsoft.Graph.Contacts
{
    public static class ContactFolderPropertyName
    {
        public const string Id = "id";
        public const string DisplayName = "displayName";
        public const string ParentFolderId = "parentFolderId";
        public const string StandardMailboxFolder = "wellKnownName";
    }
}
