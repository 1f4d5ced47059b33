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
                using (HttpResponseMessage responseMessage = await SendAsync(requestmessage).ConfigureAwait(false))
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
                        await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return drive;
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

            if (_serviceRootUrl.ToLower().EndsWith("/"))
            {
                url = _serviceRootUrl + uri;
            }
            else
            {
                url = _serviceRootUrl + "/" + uri;
            }

            using (HttpRequestMessage requestmessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage responseMessage = await SendAsync(requestmessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject? json = (JsonObject?)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                JsonArray activitiesArray = (JsonArray)json.GetValue("value");

                                if (activitiesArray != null)
                                {
                                    for (int j = 0; j < activitiesArray.Values.Count; j++)
                                    {
                                        JsonObject activityObject = (JsonObject)activitiesArray.Values[j];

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
                        await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return activities;
        }


        private string GetDriveUrl(ResourceId resourceId, string driveId)
        {
            if (driveId != null || resourceId is DriveId)
            {
                return _serviceRootUrl + "/drives/" + (driveId ?? resourceId.Id);
            }

            return _serviceRootUrl + (resourceId != null ? resourceId.Path : "/me") + "/drive";
        }

        private string GetResource(ResourceId resourceId)
        {
            return GetDriveUrl(resourceId, null).Substring(_serviceRootUrl.Length).TrimStart('/') + "/root";
        }
    }
}
