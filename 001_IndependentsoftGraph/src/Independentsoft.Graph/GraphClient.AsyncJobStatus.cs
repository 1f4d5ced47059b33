/*
 * Adds three read-only GET calls to the partial GraphClient: a special folder of the signed-in
 * user's drive, the status behind a long-running job's monitor URL, and a change-notification
 * subscription by ID. Each builds a URL, sends it through SendAsync, parses a successful body into
 * a JsonObject and wraps it in a model type. A failed status goes to OnRequestError with the URL.
 * If that call returns, the method returns null. GetAsyncJobStatus and GetSubscription only await
 * their private Internal counterparts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary> 
        /// Get a special folder of the drive.
        /// </summary> 
        /// <param name="standardDriveFolder">Folder type selection.</param> 
        /// <returns>The drive item of the special folder.</returns>        
        public async System.Threading.Tasks.Task<DriveItem> GetDriveFolder(StandardDriveFolder standardDriveFolder)
        {        
            // None has no path segment to map to, so it is rejected before any request. It is
            // reported as ArgumentNullException even though the argument is an enum value.
            if (standardDriveFolder == StandardDriveFolder.None)
            {
                throw new ArgumentNullException("standardDriveFolder");
            }

            // The URL is always under /me, so the folder belongs to the signed-in user's drive;
            // the last segment comes from EnumStrings.StandardDriveFolderToString.
            string url = _serviceRootUrl + "/me/drive/special/" + EnumStrings.StandardDriveFolderToString(standardDriveFolder);

            // Stays null unless a success response parses to a non-null object.
            DriveItem driveItem = null;
		
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the top-level JSON is an object; a body that parses
                            // to another JSON type would throw InvalidCastException here.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                driveItem = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Receives the same URL that was requested, so error handling can report
                        // which folder lookup failed.
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                } 
            }    
           
            return driveItem;
        }

        /// <summary> 
        /// Get the status of a long-running drive job.
        /// </summary> 
        /// <param name="monitorUrl">Monitor URL of the job.</param> 
        /// <returns>The job status.</returns>        
        public async System.Threading.Tasks.Task<AsyncJobStatus> GetAsyncJobStatus(string monitorUrl)
        {
            // Adds nothing beyond awaiting the private implementation, whose ConfigureAwait(false)
            // keeps continuations off the caller's context.
            return await GetAsyncJobStatusInternal(monitorUrl).ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task<AsyncJobStatus> GetAsyncJobStatusInternal(string monitorUrl)
        {
            // Only null is rejected; an empty string goes on to the request.
            if (monitorUrl == null)
            {
                throw new ArgumentNullException("monitorUrl");
            }

            // The monitor URL is used exactly as given, with no _serviceRootUrl prefix, unlike the
            // other two calls here.
            string url = monitorUrl;

            AsyncJobStatus jobStatus = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Built only from a successful response; a failed status leaves
                                // jobStatus null unless OnRequestError throws.
                                jobStatus = new AsyncJobStatus(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Passes monitorUrl, which is identical to url here.
                        await OnRequestError(response, monitorUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return jobStatus;
        }

        /// <summary> 
        /// Retrieve the properties and relationships of a subscription.
        /// </summary> 
        /// <param name="id">subscription ID.</param>
        /// <returns>The subscription.</returns>        
        public async System.Threading.Tasks.Task<Subscription> GetSubscription(string id)
        {
            return await GetSubscriptionInternal(id).ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task<Subscription> GetSubscriptionInternal(string id)
        {
            // Only null is checked; an empty id yields a URL ending in "/subscriptions/".
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // The id is appended without escaping, so for id "abc" the request goes to
            // _serviceRootUrl + "/subscriptions/abc".
            string url = _serviceRootUrl + "/subscriptions/" + id;

            Subscription subscription = null;
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                subscription = new Subscription(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }

                // Returning inside the using block still disposes the request message after the
                // result is chosen.
                return subscription;
            }
        }
    }
}
