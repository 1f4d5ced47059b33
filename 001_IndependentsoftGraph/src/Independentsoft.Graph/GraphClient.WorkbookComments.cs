/*
 * Wraps the Microsoft Graph workbook endpoints of a drive item: listing its comments, listing the
 * replies to one comment, starting a recalculation and reading application settings. Each public
 * overload fills in defaults (no ResourceId, Full calculation) and forwards to a private Internal
 * method. That method builds a relative resource path, sends it through Request and, for reads,
 * passes the returned JsonParser through UpdateScopes before WorkbookSerializer turns it into
 * result objects. Without a ResourceId the path is rooted at "me"; with one, that id's Path takes
 * the place of "me".
 */
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {

        public async Task<IList<CommentReply>> GetWorkbookCommentReplies(string workbookId, string commentId)
        {
            // The null is cast to ResourceId so the call binds to the three-argument overload,
            // which roots the path at the signed-in user.
            return await GetWorkbookCommentReplies(workbookId, commentId, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task<IList<CommentReply>> GetWorkbookCommentReplies(string workbookId, string commentId, Independentsoft.Graph.ResourceId resourceId)
        {
            return await GetWorkbookCommentRepliesInternal(workbookId, commentId, resourceId).ConfigureAwait(false);
        }

        private async Task<IList<CommentReply>> GetWorkbookCommentRepliesInternal(string workbookId, string commentId, Independentsoft.Graph.ResourceId resourceId)
        {
            // Both ids are URL-encoded, so a '/' in an id becomes %2F and cannot add path
            // segments, and a space becomes '+'; for example "a b" is sent as "a+b".
            string resource = "me/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/comments/" + WebUtility.UrlEncode(commentId) + "/replies";

            if (resourceId != null)
            {
                // TrimStart removes every leading slash, so a Path of "//users/x" gives
                // "users/x/drive/items/…", which stays relative like the default "me/…" path.
                resource = resourceId.Path.TrimStart('/') + "/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/comments/" + WebUtility.UrlEncode(commentId) + "/replies";
            }

            JsonParser parser = await Request(HttpMethod.Get, resource).ConfigureAwait(false);
            // UpdateScopes reads the same parser before the serializer does, so scope tracking is
            // refreshed on every successful read.
            UpdateScopes(parser);
            return WorkbookSerializer.CreateCommentReplies(parser);
        }

        public async Task<IList<Comment>> GetWorkbookComments(string workbookId)
        {
            // Passing no ResourceId means the comments of a workbook in the caller's own drive are
            // listed.
            return await GetWorkbookComments(workbookId, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task<IList<Comment>> GetWorkbookComments(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            return await GetWorkbookCommentsInternal(workbookId, resourceId).ConfigureAwait(false);
        }

        private async Task<IList<Comment>> GetWorkbookCommentsInternal(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            string resource = "me/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/comments";

            if (resourceId != null)
            {
                resource = resourceId.Path.TrimStart('/') + "/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/comments";
            }

            JsonParser parser = await Request(HttpMethod.Get, resource).ConfigureAwait(false);
            UpdateScopes(parser);
            return WorkbookSerializer.CreateComments(parser);
        }

        public async Task CalculateWorkbookApplication(string workbookId)
        {
            // With only an id given, a Full recalculation is requested.
            await CalculateWorkbookApplication(workbookId, Independentsoft.Graph.Workbooks.CalculationType.Full, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task CalculateWorkbookApplication(string workbookId, Independentsoft.Graph.Workbooks.CalculationType calculationType)
        {
            await CalculateWorkbookApplication(workbookId, calculationType, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task CalculateWorkbookApplication(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            // Full is also the default when only a ResourceId is supplied.
            await CalculateWorkbookApplication(workbookId, Independentsoft.Graph.Workbooks.CalculationType.Full, resourceId).ConfigureAwait(false);
        }

        public async Task CalculateWorkbookApplication(string workbookId, Independentsoft.Graph.Workbooks.CalculationType calculationType, Independentsoft.Graph.ResourceId resourceId)
        {
            await CalculateWorkbookApplicationInternal(workbookId, calculationType, resourceId).ConfigureAwait(false);
        }

        private async Task CalculateWorkbookApplicationInternal(string workbookId, Independentsoft.Graph.Workbooks.CalculationType calculationType, Independentsoft.Graph.ResourceId resourceId)
        {
            string resource = "me/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/application/Calculate";

            if (resourceId != null)
            {
                resource = resourceId.Path.TrimStart('/') + "/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/application/Calculate";
            }

            // The JSON body is built by hand, so no escaping is applied to the value.
            StringBuilder requestBody = new StringBuilder();
            requestBody.Append("{\"calculationType\":\"");
            // Enum ToString yields the member name, so Full produces {"calculationType":"Full"}.
            // Renaming an enum member changes the value that is sent.
            requestBody.Append(calculationType.ToString());
            requestBody.Append("\"}");
            // The POST response is neither parsed nor passed to UpdateScopes, unlike the GET
            // methods here, so the method reports success only by completing.
            await Request(HttpMethod.Post, resource, requestBody.ToString()).ConfigureAwait(false);
        }

        public async Task<WorkbookApplication> GetWorkbookApplication(string workbookId)
        {
            // Only one two-argument overload exists, so the untyped null binds to the ResourceId
            // parameter without a cast.
            return await GetWorkbookApplication(workbookId, null).ConfigureAwait(false);
        }

        public async Task<WorkbookApplication> GetWorkbookApplication(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            return await GetWorkbookApplicationInternal(workbookId, resourceId).ConfigureAwait(false);
        }

        private async Task<WorkbookApplication> GetWorkbookApplicationInternal(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            string resource = "me/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/application";

            if (resourceId != null)
            {
                // Built the same way as the comment paths, so the two path forms stay consistent
                // across all four endpoints.
                resource = resourceId.Path.TrimStart('/') + "/drive/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/application";
            }

            JsonParser parser = await Request(HttpMethod.Get, resource).ConfigureAwait(false);
            UpdateScopes(parser);
            // The application settings are built from the same parser that UpdateScopes has
            // already read.
            return WorkbookSerializer.CreateWorkbookApplication(parser);
        }
    }
}
