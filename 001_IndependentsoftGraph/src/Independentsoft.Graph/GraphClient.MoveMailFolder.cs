using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns asynchronous move mail folder operation.
        /// </summary>
        /// <param name="id">Required. The unique identifier for the mailFolder.</param>
        /// <param name="destinationId">Required. The unique identifier for a destination folder.</param>
        /// <returns>Returns asynchronous move mail folder operation.</returns>    
        public async Task<MailFolder> MoveMailFolder(string id, string destinationId)
        {
            // The overloads without a user argument pass a default-constructed UserId.
            return await MoveMailFolder(id, destinationId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns asynchronous move mail folder operation.
        /// </summary>
        /// <param name="id">Required. The unique identifier for the mailFolder.</param>
        /// <param name="destinationId">Required. The unique identifier for a destination folder.</param>
        /// <param name="userId">Explicit user id</param>
        /// <returns>Returns asynchronous move mail folder operation.</returns>  
        public async Task<MailFolder> MoveMailFolder(string id, string destinationId, string userId)
        {
            return await MoveMailFolder(id, destinationId, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns asynchronous move mail folder operation.
        /// </summary>
        /// <param name="id">Required. The unique identifier for the mailFolder.</param>
        /// <param name="destinationId">Required. The unique identifier for a destination folder.</param>
        /// <param name="userId">Explicit user id</param>
        /// <returns>Returns asynchronous move mail folder operation.</returns>  
        public async Task<MailFolder> MoveMailFolder(string id, string destinationId, UserId userId)
        {
            return await MoveMailFolderCore(id, destinationId, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared by every overload. It posts to the folder's move endpoint and returns the parsed
        /// folder. It returns null when the body parses to null, or when
        /// HandleUnsuccessfulResponseMessage returns without throwing.
        /// </summary>
        private async Task<MailFolder> MoveMailFolderCore(string id, string destinationId, UserId userId)
        {
            // Both ids are checked before any URL or body is built. An empty string passes these
            // checks, and userId is not checked here.
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (destinationId == null)
            {
                throw new ArgumentNullException(nameof(destinationId));
            }

            string url = GetResourceUrl(userId, "mailFolders/" + id + "/move");

            // The body has the shape { "destinationId": "<destinationId>" }, with the value
            // inserted as given.
            string requestBody = "{ \"destinationId\": \"" + destinationId + "\" }";

            // Stays null unless a success response parses to a non-null object.
            MailFolder mailFolder = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                httpRequestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                // The response and its stream are disposed before returning, so the MailFolder is
                // built while the stream is still open.
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The explicit cast throws InvalidCastException if Parse returns a
                            // non-null value that is not a JsonObject, such as a top-level array.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                mailFolder = new MailFolder(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The url and request body are passed along with the failed response.
                        // Execution continues to return null if this call does not throw.
                        await HandleUnsuccessfulResponseMessage(httpResponseMessage, url, requestBody).ConfigureAwait(false);
                    }
                }
            }

            return mailFolder;
        }

        /// <summary>
        /// Returns asynchronous move mail folder operation.
        /// </summary>
        /// <param name="id">Required. The unique identifier for the mailFolder.</param>
        /// <param name="destinationId">Required. The unique identifier for a destination folder.</param>
        /// <returns>Returns asynchronous move mail folder operation.</returns>    
        public async Task<MailFolder> MoveMailFolder(string id, StandardMailboxFolder destinationId)
        {
            // Enum overloads convert the folder to its string value and go through the string
            // overloads, so the null checks and body format stay the same.
            return await MoveMailFolder(id, EnumUtil.ToStringValue(destinationId), new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns asynchronous move mail folder operation.
        /// </summary>
        /// <param name="id">Required. The unique identifier for the mailFolder.</param>
        /// <param name="destinationId">Required. The unique identifier for a destination folder.</param>
        /// <param name="userId">Explicit user id</param>
        /// <returns>Returns asynchronous move mail folder operation.</returns>  
        public async Task<MailFolder> MoveMailFolder(string id, StandardMailboxFolder destinationId, string userId)
        {
            return await MoveMailFolder(id, EnumUtil.ToStringValue(destinationId), new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns asynchronous move mail folder operation.
        /// </summary>
        /// <param name="id">Required. The unique identifier for the mailFolder.</param>
        /// <param name="destinationId">Required. The unique identifier for a destination folder.</param>
        /// <param name="userId">Explicit user id</param>
        /// <returns>Returns asynchronous move mail folder operation.</returns>  
        public async Task<MailFolder> MoveMailFolder(string id, StandardMailboxFolder destinationId, UserId userId)
        {
            return await MoveMailFolder(id, EnumUtil.ToStringValue(destinationId), userId).ConfigureAwait(false);
        }
    }
}
