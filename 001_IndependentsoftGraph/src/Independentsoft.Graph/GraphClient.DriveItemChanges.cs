using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using System;
using System.IO;
using System.Net.Http;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;


namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets the content of a drive item.
        /// </summary>
        /// <param name = "resourceId">Drive item resource identifier.</param>
        /// <param name = "id">File item identifier.</param>
        /// <returns>Stream</returns>
        public async System.Threading.Tasks.Task<Stream> GetDriveItemContent(ResourceId resourceId, string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException(atj.qum(20254));
            }

            string url = GetDriveItemUrl(resourceId, id) + atj.qum(18157);

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false);

                if (responseMessage.IsSuccessStatusCode)
                {
                    return await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                }
                else
                {
                    await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
                }
            }

            return null;
        }

        /// <summary>
        /// Gets all the drive items for the authenticated user.
        /// </summary>
        /// <returns>DriveItemChanges</returns>
        public async System.Threading.Tasks.Task<DriveItemChanges> GetDriveItemChanges()
        {
            return await GetDriveItemChanges(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all the drive items for the authenticated user.
        /// </summary>
        /// <param name = "resourceId">Service resource identifier.</param>
        /// <returns>DriveItemChanges</returns>
        public async System.Threading.Tasks.Task<DriveItemChanges> GetDriveItemChanges(ResourceId resourceId)
        {
            return await GetDriveItemChanges(resourceId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all the drive items for the authenticated user.
        /// </summary>
        /// <param name = "nextLink">Page links.</param>
        /// <param name = "resourceId">Service resource identifier.</param>
        /// <param name = "query">Query options for the operation.</param>
        /// <returns>DriveItemChanges</returns>
        private async System.Threading.Tasks.Task<DriveItemChanges> GetDriveItemChanges(string nextLink, ResourceId resourceId, Query query)
        {
            string url = nextLink ?? (_serviceRootUrl + resourceId.Path + "/drive/root/delta");
            if (query != null && nextLink == null)
            {
                url = url + query.ToString();
            }

            DriveItemChanges driveItemChanges = null;
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                driveItemChanges = new DriveItemChanges(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return driveItemChanges;
        }

        /// <summary>
        /// Gets all the drive items for the authenticated user.
        /// </summary>
        /// <param name = "nextLink">Page links.</param>
        /// <returns>DriveItemChanges</returns>
        public async System.Threading.Tasks.Task<DriveItemChanges> GetDriveItemChanges(string nextLink)
        {
            return await GetDriveItemChanges(nextLink, new UserId(), null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all the drive items for the authenticated user.
        /// </summary>
        /// <param name = "query">Query options for the operation.</param>
        /// <returns>DriveItemChanges</returns>
        public async System.Threading.Tasks.Task<DriveItemChanges> GetDriveItemChanges(Query query)
        {
            return await GetDriveItemChanges(new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all the drive items for the authenticated user.
        /// </summary>
        /// <param name = "resourceId">Service resource identifier.</param>
        /// <param name = "query">Query options for the operation.</param>
        /// <returns>DriveItemChanges</returns>
        public async System.Threading.Tasks.Task<DriveItemChanges> GetDriveItemChanges(ResourceId resourceId, Query query)
        {
            return await GetDriveItemChanges(null, resourceId, query).ConfigureAwait(false);
        }

        private string GetDriveItemUrl(ResourceId resourceId, string id)
        {
            return GetDriveUrl(resourceId, null) + "/items/" + id;
        }

    }
}
