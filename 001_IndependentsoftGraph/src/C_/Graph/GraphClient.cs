using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Security.Cryptography;
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// The GraphClient class implements simple HTTP based Microsoft Graph client
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Gets a drive asynchronously
        /// </summary>
        /// <param name="path">The path of the drive item</param>
        /// <param name="resourceId">Logical id of resource</param>
        /// <returns>Drive</returns>
        public async Task<Drive> GetDrive(string path, ResourceId resourceId)
        {
            Drive drive = null;

            string url = GetDriveUrl(resourceId, path);

            using (HttpRequestMessage requestmessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage responseMessage = await SendRequestAsync(requestmessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject? json = (JsonObject?)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                drive = new Drive(json);
                            }
                        }
                    }
                    else
                    {
                        await GetODataExceptionAsync(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return drive;
        }


        /// <summary>
        /// Downloads metadata about a drive item asynchronously
        /// </summary>
        /// <param name="path">The path of the drive item</param>
        /// <returns>Drive item</returns>
        public async Task<DriveItem> GetDriveItem(string path)
        {
            return await GetDriveItem(path, null).ConfigureAwait(false);
        }


        /// <summary>
        /// Gets one or more access activity timestamps related to specified drive item asynchronously
        /// </summary>
        /// <returns>Collection of DriveItemActivity instances</returns>
        public async Task<IList<DriveItemActivity>> GetDriveItemActivities()
        {
            return await GetDriveItemActivities(null, null).ConfigureAwait(false);
        }


        /// <summary>
        /// Gets one or more access activity timestamps related to specified drive item asynchronously
        /// </summary>
        /// <param name="resourceId">Logical id of resource</param>
        /// <returns>Collection of DriveItemActivity instances</returns>
        public async Task<IList<DriveItemActivity>> GetDriveItemActivities(ResourceId resourceId)
        {
            return await GetDriveItemActivities(null, resourceId).ConfigureAwait(false);
        }


        /// <summary>
        /// Gets one or more access activity timestamps related to specified drive item asynchronously
        /// </summary>
        /// <param name="path">Path to file or folder</param>
        /// <returns>Collection of DriveItemActivity instances</returns>
        public async Task<IList<DriveItemActivity>> GetDriveItemActivities(string path)
        {
            return await GetDriveItemActivities(path, null).ConfigureAwait(false);
        }


        /// <summary>
        /// Gets one or more access activity timestamps related to specified drive item
        /// </summary>
        /// <param name="path">Path to file or folder</param>
        /// <param name="resourceId">Logical id of resource</param>
        /// <returns>Collection of DriveItemActivity instances</returns>
        public async Task<IList<DriveItemActivity>> GetDriveItemActivities(string path, ResourceId resourceId)
        {
            return await GetDriveItemActivitiesInternal(path, resourceId).ConfigureAwait(false);
        }


        private async Task<IList<DriveItemActivity>> GetDriveItemActivitiesInternal(string path, ResourceId resourceId)
        {
            IList<DriveItemActivity> activities = new List<DriveItemActivity>();

            string uri;

            if (path == null)
            {
                uri = GetResource(resourceId) + "/activities";
            }
            else
            {
                uri = GetResource(resourceId) + ":/" + path + ":/activities";
            }

            string url;

            if (graphUrl.ToLower().EndsWith("/"))
            {
                url = graphUrl + uri;
            }
            else
            {
                url = graphUrl + "/" + uri;
            }

            using (HttpRequestMessage requestmessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage responseMessage = await client.SendAsync(requestmessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject? json = (JsonObject?)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                JsonArray activitiesArray = (JsonArray)json["value"];

                                if (activitiesArray != null)
                                {
                                    for (int j = 0; j < activitiesArray.Count; j++)
                                    {
                                        JsonObject activityObject = (JsonObject)activitiesArray[j];

                                        if (activityObject != null)
                                        {
                                            activities.Add(new DriveItemActivity(activityObject));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        await GetODataExceptionAsync(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return activities;
        }
        

        /// <summary>
        /// Downloads metadata about a drive item asynchronously
        /// </summary>
        /// <param name="path">The path of the drive item</param>
        /// <param name="resourceId">Logical id of resource</param>
        /// <returns>Drive item</returns>
        public async Task<DriveItem> GetDriveItem(string path, ResourceId resourceId)
        {
            return await GetDriveItemInternal(path, resourceId).ConfigureAwait(false);
        }
    }
}
