/*
 * Fetches calendar events for a user, calendar group and calendar, following paged results. The
 * public GetEvents only awaits GetEventsInternal, which builds the path, appends any query text,
 * then loops GET requests. Each loop turns every object of the response's value array into an
 * Event and takes the next URL from @odata.nextLink until no next link is returned.
 */
using Independentsoft.Graph.Calendars;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Event>> GetEvents(CalendarId parentId, CalendarGroupId parentId1, Users.UserId parentId2, QueryOptions.Query queryOptions)
        {
            return await GetEventsInternal(parentId, parentId1, parentId2, queryOptions).ConfigureAwait(false);
        }

        private async Task<IList<Event>> GetEventsInternal(CalendarId parentId, CalendarGroupId parentId1, Users.UserId parentId2, QueryOptions.Query queryOptions)
        {
            // CreateUriPath takes the ids in the reverse order of the parameters: user, then
            // group, then calendar.
            string url = CreateUriPath(parentId2, parentId1, parentId);

            if (queryOptions != null)
            {
                url += queryOptions.ToString();
            }

            IList<Event> resources = new List<Event>();

            // The loop runs once per page, and a null or empty next link ends it.
            while (!string.IsNullOrEmpty(url))
            {
                string requestUrl = url;
                // Cleared before sending, so a failed response or a null parsed body leaves url
                // empty and ends the loop after this page.
                url = null;

                using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, requestUrl))
                {
                    using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
                    {
                        if (response.IsSuccessStatusCode)
                        {
                            using (System.IO.Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                            {
                                Json.Parser.JsonObject responseObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new System.IO.StreamReader(responseStream)).Parse();
                                if (responseObject != null)
                                {
                                    foreach (Json.Parser.JsonObject item in responseObject.GetArrayValues("value"))
                                    {
                                        Event resource = new Event(item);
                                        resources.Add(resource);
                                    }

                                    url = responseObject.GetStringValue("@odata.nextLink");
                                }
                            }
                        }
                        else
                        {
                            // Error handling gets the URL of the current page, not the first
                            // request's URL.
                            await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
                        }
                    }
                }
            }

            return resources;
        }
    }
}
