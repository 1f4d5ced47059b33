using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    // Reads workbook answers (Independentsoft.Graph/GraphClient.DriveItemVersions.cs) into their models.
    internal static class WorkbookSerializer
    {
        internal static IList<Comment> CreateComments(JsonParser parser)
        {
            IList<Comment> comments = new List<Comment>();

            foreach (JsonValue jsonValue in parser.GetObject().GetArrayValues("value"))
            {
                comments.Add(new Comment((JsonObject)jsonValue));
            }

            return comments;
        }

        internal static IList<CommentReply> CreateCommentReplies(JsonParser parser)
        {
            IList<CommentReply> replies = new List<CommentReply>();

            foreach (JsonValue jsonValue in parser.GetObject().GetArrayValues("value"))
            {
                replies.Add(new CommentReply((JsonObject)jsonValue));
            }

            return replies;
        }

        internal static WorkbookApplication CreateWorkbookApplication(JsonParser parser)
        {
            return new WorkbookApplication(parser.GetObject());
        }
    }
}
