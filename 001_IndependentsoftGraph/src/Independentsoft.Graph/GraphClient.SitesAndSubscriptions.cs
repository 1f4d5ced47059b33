using System;
using System.Xml;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Collections.Generic;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private async System.Threading.Tasks.Task<IList<Sites.List>> GetListsRequest(string siteId, ResourceId resourceId, Query query)
        {
            if (String.IsNullOrEmpty(siteId) && resourceId == null)
            {
                throw new ArgumentException("Missing both ID and resource ID of the parent site");
            }

            if (query == null)
            {
                query = new Query();
            }

            return await GetListsCollection(String.Format(Constants.Lists, siteId, resourceId) + query.ToString());
        }

        /// <summary>
        /// Gets root site (Get site 20).
        /// </summary>
        /// <returns>Collection of sites.</returns>
        public async System.Threading.Tasks.Task<IList<Sites.Site>> GetRootSites()
        {
            return await GetRootSites(null);
        }

        /// <summary>
        /// Gets root site (Get site 20).
        /// </summary>
        /// <param name="query">Used to specify OData System Nouns and Query filters for sites.</param>
        /// <returns>Collection of sites.</returns>
        public async System.Threading.Tasks.Task<IList<Sites.Site>> GetRootSites(Query query)
        {
            return await GetRootSitesRequest(query);
        }

        private async System.Threading.Tasks.Task<IList<Sites.Site>> GetRootSitesRequest(Query query)
        {
            string url = Constants.Sites;

            if (query != null)
            {
                url = Constants.Sites + query.ToString();
            }

            return await GetSiteCollection(url);
        }

        /// <summary>
        /// Gets collection of followed sites (Get site 20).
        /// </summary>
        /// <returns>Collection of sites.</returns>
        public async System.Threading.Tasks.Task<IList<Sites.Site>> GetFollowedSites()
        {
            return await GetFollowedSites(null, null);
        }

        /// <summary>
        /// Gets collection of followed sites (Get site 20).
        /// </summary>
        /// <param name="query">Used to specify OData System Nouns and Query filters for sites.</param>
        /// <returns>Collection of sites.</returns>
        public async System.Threading.Tasks.Task<IList<Sites.Site>> GetFollowedSites(Query query)
        {
            return await GetFollowedSites(null, query);
        }

        /// <summary>
        /// Gets collection of followed sites (Get site 20).
        /// </summary>
        /// <param name="userId">Used to identify the user.</param>
        /// <returns>Collection of sites.</returns>
        public async System.Threading.Tasks.Task<IList<Sites.Site>> GetFollowedSites(string userId)
        {
            return await GetFollowedSites(userId, null);
        }

        /// <summary>
        /// Gets collection of followed sites (Get site 20).
        /// </summary>
        /// <param name="userId">Used to identify the user.</param>
        /// <param name="query">Used to specify OData System Nouns and Query filters for sites.</param>
        /// <returns>Collection of sites.</returns>
        public async System.Threading.Tasks.Task<IList<Sites.Site>> GetFollowedSites(string userId, Query query)
        {
            return await GetFollowedSitesRequest(userId, query);
        }

        private async System.Threading.Tasks.Task<IList<Sites.Site>> GetFollowedSitesRequest(string userId, Query query)
        {
            string url = Constants.UserSites;

            if (userId != null)
            {
                url = String.Format(Constants.UserSitesById, userId);
            }

            if (query != null)
            {
                url = url + query.ToString();
            }

            return await GetSiteCollection(url);
        }

        /// <summary>
        /// Gets a site (Get site 20).
        /// </summary>
        /// <returns>Returned site object.</returns>
        public async System.Threading.Tasks.Task<Sites.Site> GetSite()
        {
            return await GetSite("", null);
        }

        /// <summary>
        /// Gets a site (Get site 20).
        /// </summary>
        /// <param name="resourceId">Site resource ID provided as custom identifier.</param>
        /// <returns>Returned site object.</returns>
        public async System.Threading.Tasks.Task<Sites.Site> GetSite(ResourceId resourceId)
        {
            return await GetSite("", resourceId);
        }

        /// <summary>
        /// Gets a site (Get site 20).
        /// </summary>
        /// <param name="siteId">ID of the site to return.</param>
        /// <returns>Returned site object.</returns>
        public async System.Threading.Tasks.Task<Sites.Site> GetSite(string siteId)
        {
            return await GetSite(siteId, null);
        }

        /// <summary>
        /// Gets a site (Get site 20).
        /// </summary>
        /// <param name="siteId">ID of the site to return.</param>
        /// <param name="resourceId">Site resource ID provided as custom identifier.</param>
        /// <returns>Returned site object.</returns>
        public async System.Threading.Tasks.Task<Sites.Site> GetSite(string siteId, ResourceId resourceId)
        {
            if (!string.IsNullOrEmpty(siteId) && resourceId != null)
            {
                throw new ArgumentException("Only one of the id or resource ID should be specified, not both");
            }

            return await GetSiteRequest(siteId, resourceId);
        }

        private async System.Threading.Tasks.Task<Sites.Site> GetSiteRequest(string siteId, ResourceId resourceId)
        {
            string url = Constants.Site;

            if (!String.IsNullOrEmpty(siteId))
            {
                url = String.Format(Constants.SiteById, siteId);
            }
            else if (resourceId != null)
            {
                url = String.Format(Constants.SiteByResourceId, resourceId.Path);
            }

            return await GetSiteObject(url);
        }

        /// <summary>
        /// Gets webparts from a SitePage resource (Get site 20).
        /// </summary>
        /// <param name="siteId">ID of the site to return.</param>
        /// <param name="sitePageId">ID of the site page to return.</param>
        /// <returns>Collection of web parts.</returns>
        public async System.Threading.Tasks.Task<IList<WebPart>> GetSitePageWebParts(string siteId, string sitePageId)
        {
            return await GetSitePageWebParts(siteId, sitePageId, null);
        }

        /// <summary>
        /// Gets webparts from a SitePage resource (Get site 20).
        /// </summary>
        /// <param name="siteId">ID of the site to return.</param>
        /// <param name="sitePageId">ID of the site page to return.</param>
        /// <param name="query">Used to specify OData System Nouns and Query filters for web parts.</param>
        /// <returns>Collection of web parts.</returns>
        public async System.Threading.Tasks.Task<IList<WebPart>> GetSitePageWebParts(string siteId, string sitePageId, Query query)
        {
            if (string.IsNullOrEmpty(siteId))
            {
                throw new ArgumentException("Missing site ID");
            }

            if (string.IsNullOrEmpty(sitePageId))
            {
                throw new ArgumentException("Missing site page ID");
            }

            return await GetSitePageWebPartsRequest(siteId, sitePageId, query);
        }

        private async System.Threading.Tasks.Task<IList<Sites.WebPart>> GetSitePageWebPartsRequest(string siteId, string sitePageId, Query query)
        {
            string url = String.Format(Constants.SitePageWebParts, siteId, sitePageId);

            if (query != null)
            {
                url = url + query.ToString();
            }

            return await GetWebPartCollection(url);
        }

        /// <summary>
        /// Creates a subscription (Create subscription 110).
        /// </summary>
        /// <param name="subscription">Subscription to create.</param>
        /// <returns>Returned subscription object.</returns>
        public async System.Threading.Tasks.Task<Subscription> CreateSubscription(Subscription subscription)
        {
            return await CreateSubscriptionRequest(subscription);
        }

        private async System.Threading.Tasks.Task<Subscription> CreateSubscriptionRequest(Subscription subscription)
        {
            return await CreateSubscriptionObject(Constants.Subscriptions, subscription);
        }

        /// <summary>
        /// Gets collection of subscriptions (Get a list of all subscriptions 110).
        /// </summary>
        /// <returns>Collection of subscriptions.</returns>
        public async System.Threading.Tasks.Task<IList<Subscription>> GetSubscriptions()
        {
            return await GetSubscriptions(null);
        }

        /// <summary>
        /// Gets collection of subscriptions (Get a list of all subscriptions 110).
        /// </summary>
        /// <param name="query">Used to specify OData System Nouns and Query filters for subscriptions. Currently only skip and top are supported.</param>
        /// <returns>Collection of subscriptions.</returns>
        public async System.Threading.Tasks.Task<IList<Subscription>> GetSubscriptions(Query query)
        {
            return await GetSubscriptionsRequest(query);
        }

        private async System.Threading.Tasks.Task<IList<Subscription>> GetSubscriptionsRequest(Query query)
        {
            string url = Constants.Subscriptions;

            if (query != null)
            {
                url = Constants.Subscriptions + query.ToString();
            }

            return await GetSubscriptionCollection(url);
        }

        /// <summary>
        /// Deletes subscription (Delete subscription 110).
        /// </summary>
        /// <param name="subscriptionId">ID of the subscription to delete.</param>
        public async System.Threading.Tasks.Task DeleteSubscription(string subscriptionId)
        {
            await DeleteSubscriptionRequest(subscriptionId);
        }

        private async System.Threading.Tasks.Task DeleteSubscriptionRequest(string subscriptionId)
        {
            string url = String.Format(Constants.SubscriptionById, subscriptionId);

            using (HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, url)))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null);
                }
            }
        }

        /// <summary>
        /// Creates a team (Create a new team 155).
        /// </summary>
        /// <param name="team">Team to create.</param>
        /// <returns>If created Location header value, otherwise empty string.</returns>
        public async System.Threading.Tasks.Task<string> CreateTeam(Team team)
        {
            return await CreateTeamRequest(team);
        }

        private async System.Threading.Tasks.Task<string> CreateTeamRequest(Team entry)
        {
            string responseString = null;
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, Constants.Teams) { Content = new StringContent(entry.ToCreateJson(), Encoding.UTF8, "application/json") })
            {
                HttpResponseMessage response = await SendAsync(request);

                if (response.IsSuccessStatusCode)
                {
                    IEnumerable<string> locationHeader = new List<string>();

                    if (response.Headers.TryGetValues("Location", out locationHeader))
                    {
                        if (locationHeader != null)
                        {
                            foreach (var item in locationHeader)
                            {
                                return item;
                            }
                        }
                    }
                }
                else
                {
                    await OnRequestError(response, Constants.Teams, entry.ToCreateJson());
                }
            }

            return "";
        }
    }
}
