/*
 * Reads a user's Outlook master category list, and one online meeting, from the Graph REST service
 * using GET requests. The public GetOutlookCategories overloads fill in a default-constructed or
 * string-built UserId and a null query, then all reach the (UserId, Query) overload, which hands
 * off to GetOutlookCategoriesCore. Both private workers follow the same path. They build a URL
 * from _serviceRootUrl and id.Path, send it through SendAsync, and parse a successful body with
 * JsonParser into model objects. A failed status goes to OnRequestError instead. Request and
 * response are disposed in nested finally blocks, so both are released even when sending, parsing
 * or error handling throws.
 */
namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns the meeting parsed from the response, or null when the body parses to null. It
        /// also returns null when OnRequestError handles a failed status without throwing.
        /// </summary>
        private async System.Threading.Tasks.Task<Independentsoft.Graph.Teams.OnlineMeeting> GetOnlineMeetingAsync(string subscriptionKey, Independentsoft.Graph.Users.UserId id)
        {
            string url = default;
            Independentsoft.Graph.Teams.OnlineMeeting @object;
            System.Net.Http.HttpRequestMessage request = default;
            System.Net.Http.HttpResponseMessage response = default;
            Independentsoft.Json.Parser.JsonObject parentObject = default;

            // Only subscriptionKey is checked here; a null id fails later at id.Path with a
            // NullReferenceException.
            if (subscriptionKey == null)
            {
                throw new System.ArgumentNullException(atj.qum(17634));
            }

            // Parts are joined as-is with no separator added, so for root R, path P and key K the
            // URL is R + P + "/onlineMeetings/" + K.
            url = _serviceRootUrl + id.Path + "/onlineMeetings/" + subscriptionKey;
            // Starting from null is what the caller gets back whenever no successful, non-null
            // body is parsed.
            @object = null;
            request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url);
            try
            {
                response = await this.SendAsync(request).ConfigureAwait(false);
                try
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast means a JSON root that is not an object throws
                            // InvalidCastException rather than returning null.
                            parentObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();
                            if (parentObject != null)
                            {
                                @object = new Independentsoft.Graph.Teams.OnlineMeeting(parentObject);
                            }
                        }
                    }
                    else
                    {
                        // When OnRequestError returns normally instead of throwing, execution
                        // falls through to return null.
                        await GraphClient.OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    // The response is disposed only after the stream has been fully read and
                    // parsed inside the using block.
                    if (response != null)
                    {
                        ((System.IDisposable)response).Dispose();
                    }
                }
            }
            finally
            {
                if (request != null)
                {
                    ((System.IDisposable)request).Dispose();
                }
            }
            return @object;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<OutlookCategory>> GetOutlookCategories()
        {
            var returnValue = await this.GetOutlookCategories(new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
            return returnValue;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<OutlookCategory>> GetOutlookCategories(Independentsoft.Graph.QueryOptions.Query query)
        {
            var returnValue = await this.GetOutlookCategories(new Independentsoft.Graph.Users.UserId(), query).ConfigureAwait(false);
            return returnValue;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<OutlookCategory>> GetOutlookCategories(string subscriptionKey)
        {
            // The cast of null to Query selects the (UserId, Query) overload, so no query string
            // is appended.
            var returnValue = await this.GetOutlookCategories(new Independentsoft.Graph.Users.UserId(subscriptionKey), (Independentsoft.Graph.QueryOptions.Query)null).ConfigureAwait(false);
            return returnValue;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<OutlookCategory>> GetOutlookCategories(Independentsoft.Graph.Users.UserId id)
        {
            var returnValue = await this.GetOutlookCategories(id, (Independentsoft.Graph.QueryOptions.Query)null).ConfigureAwait(false);
            return returnValue;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<OutlookCategory>> GetOutlookCategories(string subscriptionKey, Independentsoft.Graph.QueryOptions.Query query)
        {
            var returnValue = await this.GetOutlookCategories(new Independentsoft.Graph.Users.UserId(subscriptionKey), query).ConfigureAwait(false);
            return returnValue;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<OutlookCategory>> GetOutlookCategories(Independentsoft.Graph.Users.UserId id, Independentsoft.Graph.QueryOptions.Query query)
        {
            var returnValue = await this.GetOutlookCategoriesCore(id, query).ConfigureAwait(false);
            return returnValue;
        }

        private async System.Threading.Tasks.Task<System.Collections.Generic.IList<OutlookCategory>> GetOutlookCategoriesCore(Independentsoft.Graph.Users.UserId id, Independentsoft.Graph.QueryOptions.Query query)
        {
            string url = default;
            System.Collections.Generic.IList<OutlookCategory> list;
            System.Net.Http.HttpRequestMessage request = default;
            System.Net.Http.HttpResponseMessage response = default;
            Independentsoft.Json.Parser.JsonObject parentObject = default;

            // The query string is appended verbatim, so any leading '?' must come from
            // Query.ToString().
            url = _serviceRootUrl + id.Path + "/outlook/masterCategories";

            if (query != null)
            {
                url += query.ToString();
            }

            // The list is created before sending, so a failed status handled without an exception,
            // or a null parse, yields an empty list rather than null.
            list = new System.Collections.Generic.List<OutlookCategory>();

            request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get, url);
            try
            {
                response = await this.SendAsync(request).ConfigureAwait(false);
                try
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            parentObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse();
                            if (parentObject != null)
                            {
                                // Each array element is cast to JsonObject; a non-object element
                                // throws InvalidCastException. Items are added in array order, and
                                // a missing array leaves the list empty only if GetArrayValues
                                // returns an empty sequence.
                                foreach (Independentsoft.Json.Parser.JsonObject childObject in parentObject.GetArrayValues(atj.qum(31983)))
                                {
                                    OutlookCategory item = new OutlookCategory(childObject);
                                    list.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If this returns without throwing, the method returns the still-empty
                        // list.
                        await GraphClient.OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    if (response != null)
                    {
                        ((System.IDisposable)response).Dispose();
                    }
                }
            }
            finally
            {
                if (request != null)
                {
                    ((System.IDisposable)request).Dispose();
                }
            }
            return list;
        }
    }
}
