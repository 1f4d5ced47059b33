using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    // Helpers the SharePoint sites files call (and the few other-area members those files hold),
    // each through the one send (SendAsync), the one error helper (OnRequestError) and the one root.
    public partial class GraphClient
    {
        // URL templates of Independentsoft.Graph/GraphClient.SitesAndSubscriptions.cs.
        private static partial class Constants
        {
            public const string Site = _serviceRootUrl + "/sites/root";
            public const string SiteById = _serviceRootUrl + "/sites/{0}";
            public const string SiteByResourceId = _serviceRootUrl + "{0}";
            public const string Sites = _serviceRootUrl + "/sites";
            public const string UserSites = _serviceRootUrl + "/me/followedSites";
            public const string UserSitesById = _serviceRootUrl + "/users/{0}/followedSites";
            public const string Lists = _serviceRootUrl + "/sites/{0}/lists";
            public const string SitePageWebParts = _serviceRootUrl + "/sites/{0}/pages/{1}/webParts";
            public const string Subscriptions = _serviceRootUrl + "/subscriptions";
            public const string SubscriptionById = _serviceRootUrl + "/subscriptions/{0}";
            public const string Teams = _serviceRootUrl + "/teams";
        }

        // The site with the given ID, under the resource when one is given.
        private string GetSiteUrl(ResourceId resourceId, string siteId)
        {
            if (resourceId != null)
            {
                return _serviceRootUrl + resourceId.Path + "/sites/" + siteId;
            }

            return _serviceRootUrl + "/sites/" + siteId;
        }

        private string GetSitePagesUrl(ResourceId resourceId, string siteId)
        {
            return GetSiteUrl(resourceId, siteId) + "/pages";
        }

        private string GetSitePermissionsUrl(ResourceId resourceId, string siteId)
        {
            return GetSiteUrl(resourceId, siteId) + "/permissions";
        }

        private string GetSearchSitesUri(ResourceId parent, string search)
        {
            string url = _serviceRootUrl + (parent != null ? parent.Path : "") + "/sites";

            return url + "?search=" + Uri.EscapeDataString(search);
        }

        private async Task<Site> GetSiteObject(string url)
        {
            return new Site(await GetJsonObject(url).ConfigureAwait(false));
        }

        private async Task<IList<Site>> GetSiteCollection(string url)
        {
            IList<Site> sites = new List<Site>();

            foreach (JsonObject jsonObject in (await GetJsonObject(url).ConfigureAwait(false)).GetArrayValues("value"))
            {
                sites.Add(new Site(jsonObject));
            }

            return sites;
        }

        private async Task<IList<List>> GetListsCollection(string url)
        {
            IList<List> lists = new List<List>();

            foreach (JsonObject jsonObject in (await GetJsonObject(url).ConfigureAwait(false)).GetArrayValues("value"))
            {
                lists.Add(new List(jsonObject));
            }

            return lists;
        }

        private async Task<IList<WebPart>> GetWebPartCollection(string url)
        {
            IList<WebPart> webParts = new List<WebPart>();

            foreach (JsonObject jsonObject in (await GetJsonObject(url).ConfigureAwait(false)).GetArrayValues("value"))
            {
                string type = jsonObject.GetStringValue("@odata.type");

                if (type == "#microsoft.graph.standardWebPart")
                {
                    webParts.Add(new StandardWebPart(jsonObject));
                }
                else if (type == "#microsoft.graph.textWebPart")
                {
                    webParts.Add(new TextWebPart(jsonObject));
                }
            }

            return webParts;
        }

        // The JSON object a GET of the URL answers with; a failed response throws through OnRequestError.
        private async Task<JsonObject> GetJsonObject(string url)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        return (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                    }
                }
            }
        }

        // subscriptions: CreateSubscription and GetSubscriptions of Independentsoft.Graph/GraphClient.SitesAndSubscriptions.cs.
        private async Task<Subscription> CreateSubscriptionObject(string url, Subscription subscription)
        {
            string content = subscription.ToCreateJson();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, content).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        return new Subscription((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
                    }
                }
            }
        }

        private async Task<IList<Subscription>> GetSubscriptionCollection(string url)
        {
            IList<Subscription> subscriptions = new List<Subscription>();

            foreach (JsonObject jsonObject in (await GetJsonObject(url).ConfigureAwait(false)).GetArrayValues("value"))
            {
                subscriptions.Add(new Subscription(jsonObject));
            }

            return subscriptions;
        }

        // subscriptions: InsertSubscriptionAsync of Independentsoft.Graph/GraphClient.CreateSitePage.cs.
        private string GetSubscriptionUrl()
        {
            return _serviceRootUrl + "/subscriptions";
        }

        // files/drive: InsertSharingPermissionAsync of Independentsoft.Graph/GraphClient.CreateSitePage.cs, GetPermissionsAsync and CreateStandardFolderAsync of Independentsoft.Graph/GraphClient.SearchSites.cs.
        private string GetFileCreateLinkUrl(ResourceId resourceId, string itemId)
        {
            return _serviceRootUrl + (resourceId != null ? resourceId.Path : "/me") + "/drive/items/" + itemId + "/createLink";
        }

        private string GetItemPermissionsUri(ResourceId parent, string itemId)
        {
            return _serviceRootUrl + (parent != null ? parent.Path : "/me") + "/drive/items/" + itemId + "/permissions";
        }

        private string GetItemChildrenUri()
        {
            return _serviceRootUrl + "/me/drive/root/children";
        }

    }
}
