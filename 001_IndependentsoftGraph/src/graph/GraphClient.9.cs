using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using Independentsoft.Graph.AccessReviews;
using Independentsoft.Graph.Applications;
using Independentsoft.Graph.Authentication;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Chats;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.ChangeTracking;
using Independentsoft.Graph.Compliance;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Content;
using Independentsoft.Graph.Directory;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.Mail;
using Independentsoft.Graph.Messages;
using Independentsoft.Graph.Notes;
using Independentsoft.Graph.People;
using Independentsoft.Graph.PersonalContacts;
using Independentsoft.Graph.Presence;
using Independentsoft.Graph.Reports;
using Independentsoft.Graph.Search;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Solutions;
using Independentsoft.Graph.Subscriptions;
using Independentsoft.Graph.Tasks;
using Independentsoft.Graph.TeamSchedule;
using Independentsoft.Graph.Teamwork;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.ExtensionsDefinition;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Security;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.OnlineMeetingsPolicy;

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
            if (standardDriveFolder == StandardDriveFolder.None)
            {
                throw new ArgumentNullException("standardDriveFolder");
            }

            string url = BaseUrl + "root/" + Helper.ToEnumString(standardDriveFolder);

            DriveItem driveItem = null;
		
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await httpClient.SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                driveItem = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await GetResponseException(response, url, null).ConfigureAwait(false);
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
            return await GetAsyncJobStatusInternal(monitorUrl).ConfigureAwait(false);
        }

        private async System.Threading.Tasks.Task<AsyncJobStatus> GetAsyncJobStatusInternal(string monitorUrl)
        {
            if (monitorUrl == null)
            {
                throw new ArgumentNullException("monitorUrl");
            }

            string url = monitorUrl;

            AsyncJobStatus jobStatus = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await httpClient.SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                jobStatus = new AsyncJobStatus(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await GetResponseException(response, monitorUrl, null).ConfigureAwait(false);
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
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            string url = this.BaseUrl + "subscriptions/" + id;

            Subscription subscription = null;
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await this.httpClient.SendAsync(requestMessage).ConfigureAwait(false))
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
                        await this.GetResponseException(response, url, null).ConfigureAwait(false);
                    }
                }

                return subscription;
            }
        }

        /// <summary> 
        /// Get the list of subscriptions for the current user.
        /// </summary>
        /// <returns>An enumerable collection of subscription.</returns>        
        public async System.Threading.Tasks.Task<IList<Subscription>> GetSubscriptions()
        {
            return await GetSubscriptions((Query)null).ConfigureAwait(false);
        }
    }
}
