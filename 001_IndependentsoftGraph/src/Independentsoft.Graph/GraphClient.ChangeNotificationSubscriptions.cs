/*
 * Lists the Graph change-notification subscriptions. The public method forwards to the private
 * one. The private method builds the URL from _serviceRootUrl plus an optional query, sends a GET
 * through SendAsync, parses the JSON body and wraps each element of its "value" array in a
 * Subscription. A non-success status is passed to OnRequestError. If that returns, the caller gets
 * the empty list.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Subscription>> GetChangeNotificationsSubscriptionsAsync(Query query)
        {
            return await GetChangeNotificationsSubscriptionsInternalAsync(query).ConfigureAwait(false);
        }

        private async Task<IList<Subscription>> GetChangeNotificationsSubscriptionsInternalAsync(Query query)
        {
            string url = _serviceRootUrl + "/subscriptions";

            if (query != null)
            {
                // The query text is appended exactly as ToString returns it, with no separator
                // added here.
                url += query.ToString();
            }

            IList<Subscription> subscriptions = new List<Subscription>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the root is a JSON object; any other root type
                            // throws InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only this one response's "value" array is read, and no further
                                // requests are made.
                                foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                                {
                                    Subscription subscription = new Subscription((JsonObject)value);
                                    subscriptions.Add(subscription);
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return subscriptions;
        }
    }
}
