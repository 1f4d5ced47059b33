/*
 * Holds the property-name strings for a comment action: the reply flag, the parent author and the
 * participants.
 */
namespace Independentsoft.Graph.Files
{
    public static class CommentActionPropertyName
    {
        public const string IsReply = "isReply";
        public const string ParentAuthor = "parentAuthor";
        public const string Participants = "participants";
    }
}
