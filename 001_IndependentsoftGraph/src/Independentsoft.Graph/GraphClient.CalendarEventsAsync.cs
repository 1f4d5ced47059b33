/*
 * Reads a user's calendar data over HTTP GET requests sent through SendAsync.
 * GetCalendarEventsAsync builds a URL from the service root and the user's path, then follows page
 * links: it parses each JSON response, turns every element of its array into an Event, and stops
 * when no next link remains. GetCalendarAsync sends one request and wraps the parsed object in a
 * Calendar. In both methods, failed responses go to OnRequestError instead of being parsed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Event>> GetCalendarEventsAsync(string id, QueryOptions.Query query)
        {
            if (id == null)
            {
                throw new ArgumentNullException(atj.qum(20025));
            }

            // The query text is appended only to this first URL; later pages use the link URIs
            // exactly as the service returns them.
            string requestUri = _serviceRootUrl + new Users.UserId(id).Path + "/calendar/events";

            if (query != null)
            {
                requestUri = requestUri + query.ToString();
            }

            IList<Event> events = new List<Event>();

            while (!string.IsNullOrEmpty(requestUri))
            {
                string pageUri = requestUri;
                // Clearing the URI before the request means the loop continues only when a
                // successful response with a non-null parse result supplies a next link. After an
                // error, or a null result, the loop ends once OnRequestError returns.
                requestUri = null;

                using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, pageUri))
                {
                    using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                    {
                        if (httpResponse.IsSuccessStatusCode)
                        {
                            using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                            {
                                JsonObject result = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                                if (result != null)
                                {
                                    foreach (JsonValue value in result.GetArrayValues(atj.qum(31983)))
                                    {
                                        Event event1 = new Event((JsonObject)value);
                                        events.Add(event1);
                                    }

                                    // When this link is null or empty, the while condition ends
                                    // paging.
                                    requestUri = result.GetStringValue("@odata.nextLink");
                                }
                            }
                        }
                        else
                        {
                            await OnRequestError(httpResponse, pageUri, null).ConfigureAwait(false);
                        }
                    }
                }
            }

            // Events from all pages collect in one list, so the result is empty rather than null
            // when no page returned any elements.
            return events;
        }

        public async Task<Calendar> GetCalendarAsync(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException(atj.qum(20025));
            }

            string requestUri = _serviceRootUrl + new Users.UserId(id).Path + "/calendar";
            Calendar calendar = null;
            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject result = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (result != null)
                            {
                                calendar = new Calendar(result);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            // The result stays null if the response failed and OnRequestError returned, or if
            // parsing produced null.
            return calendar;
        }
    }
}
