/*
 * Starts upload sessions for drive items and Outlook item attachments and returns the server's
 * reply as an UploadSession. Public overloads only fill in defaults and pass their arguments
 * along. Drive requests end in CreateDriveItemUploadSession, which builds the URL and an optional
 * JSON body, posts it and parses the reply. Attachment requests go to
 * CreateOutlookItemAttachmentUploadSessionAsync.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Drive overloads default the resource to null, the properties to null and overwrite to
        /// false, then all reach the four-argument overload, which hands off to
        /// CreateDriveItemUploadSession.
        /// </summary>
        public async Task<UploadSession> CreateUploadSession(string driveItemPath)
        {
            return await CreateUploadSession(driveItemPath, (ResourceId)null, (DriveItemUploadableProperties)null).ConfigureAwait(false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemPath, DriveItemUploadableProperties properties)
        {
            return await CreateUploadSession(driveItemPath, (ResourceId)null, properties, false).ConfigureAwait(false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemPath, DriveItemUploadableProperties properties, bool overwrite)
        {
            return await CreateUploadSession(driveItemPath, (ResourceId)null, properties, overwrite).ConfigureAwait(false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemPath, ResourceId resourceId)
        {
            return await CreateUploadSession(driveItemPath, resourceId, (DriveItemUploadableProperties)null).ConfigureAwait(false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemPath, ResourceId resourceId, DriveItemUploadableProperties properties)
        {
            return await CreateUploadSession(driveItemPath, resourceId, properties, false).ConfigureAwait(false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemPath, ResourceId resourceId, bool overwrite)
        {
            return await CreateUploadSession(driveItemPath, resourceId, (DriveItemUploadableProperties)null, overwrite).ConfigureAwait(false);
        }

        public async Task<UploadSession> CreateUploadSession(string driveItemPath, ResourceId resourceId, DriveItemUploadableProperties properties, bool overwrite)
        {
            return await CreateDriveItemUploadSession(driveItemPath, resourceId, properties, overwrite).ConfigureAwait(false);
        }

        /// <summary>
        /// Attachment overloads default the user to a new UserId when none is given.
        /// </summary>
        public async Task<UploadSession> CreateUploadSession(AttachmentItem attachment, OutlookResourceId resourceId)
        {
            return await CreateUploadSession(attachment, resourceId, new UserId()).ConfigureAwait(false);
        }

        public async Task<UploadSession> CreateUploadSession(AttachmentItem attachment, OutlookResourceId resourceId, UserId userId)
        {
            return await CreateAttachmentUploadSession(attachment, resourceId, userId).ConfigureAwait(false);
        }

        private async Task<UploadSession> CreateAttachmentUploadSession(AttachmentItem attachment, OutlookResourceId resourceId, UserId userId)
        {
            return await CreateOutlookItemAttachmentUploadSessionAsync(resourceId, attachment, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// A null path throws before any request is made. Any failure status is passed to
        /// OnRequestError; if that returns, the result is null.
        /// </summary>
        private async Task<UploadSession> CreateDriveItemUploadSession(string driveItemPath, ResourceId resourceId, DriveItemUploadableProperties properties, bool overwrite)
        {
            if (driveItemPath == null)
            {
                throw new ArgumentNullException("driveItemPath");
            }

            // A null resourceId targets "/me". For example, path "docs/a.txt" gives root +
            // "/me/drive/root:/docs/a.txt:/createUploadSession". The path is inserted as given,
            // with no escaping.
            string requestUrl = _serviceRootUrl + (resourceId != null ? resourceId.Path : "/me") + "/drive/root:/" + driveItemPath + ":/createUploadSession";
            string body = "";

            // The non-short-circuit | evaluates both operands. When there are no properties and
            // overwrite is false, the body stays an empty string.
            if (properties != null | overwrite)
            {
                body = "{";

                if (properties != null)
                {
                    body += JsonWriter.CreatableProperty("item", properties);
                }

                if (overwrite)
                {
                    // With overwrite only, body is "{" here, so the helper adds an item object
                    // holding the conflict behavior.
                    body = InsertConflictBehavior(body);
                }

                // Pieces may end with a comma, so trailing commas are cut before the closing
                // brace. For example, "{\"item\":{...}," becomes "{\"item\":{...}}".
                body = body.TrimEnd(new char[]
                {
                    ','
                });
                body += "}";
            }

            UploadSession uploadSession = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                // body starts as "" and is never set to null, so this always passes and JSON
                // content is attached even when no options were given.
                if (body != null)
                {
                    request.Content = new StringContent(body, RequestEncoding, "application/json");
                }

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The whole response is parsed and cast to JsonObject. A null parse
                            // leaves uploadSession null.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                uploadSession = new UploadSession(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await GraphClient.OnRequestError(response, requestUrl, body).ConfigureAwait(false);
                    }
                }
            }

            return uploadSession;
        }

        private static string InsertConflictBehavior(string body)
        {
            string conflictBehavior = "\"@microsoft.graph.conflictBehavior\":\"replace\"";
            int end = body.LastIndexOf('}');

            if (end < 0)
            {
                return body + "\"item\":{" + conflictBehavior + "},";
            }

            string head = body.Substring(0, end).TrimEnd();
            return head + (head.EndsWith("{") ? "" : ",") + conflictBehavior + body.Substring(end);
        }

        /// <summary>
        /// Builds a drive item address from GetDriveUrl with a null second argument, then "/root:/"
        /// and the path as given.
        /// </summary>
        private string GetDriveItemPath(ResourceId resourceId, string driveItemPath)
        {
            return GetDriveUrl(resourceId, null) + "/root:/" + driveItemPath;
        }
    }
}
