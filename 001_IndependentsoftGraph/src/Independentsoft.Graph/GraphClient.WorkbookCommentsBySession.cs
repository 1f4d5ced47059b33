/*
 * Reads workbook comments, comment replies and worksheet charts over HTTP, each tied to a workbook
 * session. The public overloads pass a null resource id when none is given and then call a private
 * method that does the work. For charts and replies, that method checks its arguments and builds
 * the request URL from GetWorkbookUrl. It sends one GET through SendRequest and turns each element
 * of the JSON "value" array into a model object. A failed status goes to CheckResponse rather than
 * being parsed.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Principal;
using System.Threading.Tasks;

using Workbooks = Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents Graph client for making requests.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Gets a collection of comments.
        /// </summary>
        /// <param name="sessionId">The sessionId.</param>
        public async Task<IList<Workbooks.Comment>> GetWorkbookComments(string sessionId)
        {
            // The cast to ResourceId makes the null pick the two-argument overload that takes a
            // resource id.
            return await GetWorkbookComments(sessionId, (ResourceId)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a collection of comments.
        /// </summary>
        /// <param name="sessionId">The sessionId.</param>
        /// <param name="resourceId">The workbook's resource Id.</param>
        public async Task<IList<Workbooks.Comment>> GetWorkbookComments(string sessionId, ResourceId resourceId)
        {
            return await GetWorkbookCommentsInternal(sessionId, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a collection of charts.
        /// </summary>
        /// <param name="sessionId">The sessionId.</param>
        /// <param name="worksheetName">The worksheet name.</param>
        /// <param name="resourceId">The workbook's resource Id.</param>
        /// <param name="queryOptions">The query options.</param>
        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string sessionId, string worksheetName, ResourceId resourceId, QueryOptions.Query queryOptions)
        {
            return await GetWorkbookChartsInternal(sessionId, worksheetName, resourceId, queryOptions).ConfigureAwait(false);
        }

        private async Task<IList<Workbooks.Chart>> GetWorkbookChartsInternal(string sessionId, string worksheetName, ResourceId resourceId, QueryOptions.Query queryOptions)
        {
            if (sessionId == null)
            {
                throw new ArgumentNullException("sessionId");
            }

            if (worksheetName == null)
            {
                throw new ArgumentNullException("worksheetName");
            }

            // The worksheet name is escaped with Uri.EscapeDataString because it is placed inside
            // quotes in the URL path, so "Q1 Sales" becomes "Q1%20Sales".
            string url = GetWorkbookUrl(resourceId, sessionId) + "/workbook/worksheets('" + Uri.EscapeDataString(worksheetName) + "')/charts";
            if (queryOptions != null)
            {
                // The text of the query options is appended unchanged right after "/charts", so it
                // must already be in URL form.
                url += queryOptions.ToString();
            }

            // The list starts empty and is only filled on success, so the caller gets an empty
            // list when the body is null or its "value" array has no entries.
            IList<Workbooks.Chart> charts = new List<Workbooks.Chart>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (var httpResponseMessage = await SendRequest(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (var stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast to JsonObject, so a body whose root is some
                            // other JSON type makes this cast throw instead of giving null.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of "value" is cast to JsonObject, and each one
                                // becomes a Chart in the same order as the response.
                                foreach (JsonValue item in jsonObject.GetArrayValues("value"))
                                {
                                    Workbooks.Chart comment = new Workbooks.Chart((JsonObject)item);
                                    charts.Add(comment);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If CheckResponse returns instead of throwing, the method falls through
                        // and returns the empty list.
                        await CheckResponse(httpResponseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return charts;
        }

        /// <summary>
        /// Gets a collection of comment replies.
        /// </summary>
        /// <param name="sessionId">The sessionId.</param>
        /// <param name="commentId">The comment Id.</param>
        public async Task<IList<Workbooks.CommentReply>> GetWorkbookCommentReplies(string sessionId, string commentId)
        {
            // As with the comments overload, the null is cast so the call resolves to the overload
            // that takes a ResourceId.
            return await GetWorkbookCommentReplies(sessionId, commentId, (ResourceId)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a collection of comment replies.
        /// </summary>
        /// <param name="sessionId">The sessionId.</param>
        /// <param name="commentId">The comment Id.</param>
        /// <param name="resourceId">The workbook's resource Id.</param>
        public async Task<IList<Workbooks.CommentReply>> GetWorkbookCommentReplies(string sessionId, string commentId, ResourceId resourceId)
        {
            return await GetWorkbookCommentRepliesInternal(sessionId, commentId, resourceId).ConfigureAwait(false);
        }

        private async Task<IList<Workbooks.CommentReply>> GetWorkbookCommentRepliesInternal(string sessionId, string commentId, ResourceId resourceId)
        {
            if (sessionId == null)
            {
                throw new ArgumentNullException("sessionId");
            }

            if (commentId == null)
            {
                throw new ArgumentNullException("commentId");
            }

            // Unlike the worksheet name in the charts URL, the comment id is put between the
            // quotes exactly as given, with no escaping.
            string url = GetWorkbookUrl(resourceId, sessionId) + "/workbook/comments('" + commentId + "')/replies";

            // This list stays empty unless a successful response contains "value" entries, so an
            // empty result can mean either no replies or a null parsed body.
            IList<Workbooks.CommentReply> commentReply = new List<Workbooks.CommentReply>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (var httpResponseMessage = await SendRequest(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (var stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root must be a JsonObject for this cast to succeed, and a
                            // null result skips the loop.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue item in jsonObject.GetArrayValues("value"))
                                {
                                    // Each array element becomes a CommentReply, built straight
                                    // from its JsonObject, in the order the server sent them.
                                    Workbooks.CommentReply comment = new Workbooks.CommentReply((JsonObject)item);
                                    commentReply.Add(comment);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-success status goes to CheckResponse with no request body, and
                        // nothing is read from the content.
                        await CheckResponse(httpResponseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            // The caller gets the replies collected above, or an empty list when nothing was
            // added.
            return commentReply;
        }
    }

}
