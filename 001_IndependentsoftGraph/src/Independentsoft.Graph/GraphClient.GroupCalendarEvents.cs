/*
 * Fetches a group's calendar events from the Graph service as a list of Event objects. Both public
 * overloads funnel into one private method, which builds the URL, sends a GET through SendAsync
 * and turns each element of the reply's "value" array into an Event.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph;

public partial class GraphClient
{

    public async Task<IList<Event>> GetGroupCalendarEvents(string groupId)
    {
        return await GetGroupCalendarEvents(groupId, null).ConfigureAwait(false);
    }

    public async Task<IList<Event>> GetGroupCalendarEvents(string groupId, Query query)
    {
        return await RequestGroupCalendarEvents(groupId, query).ConfigureAwait(false);
    }

    private async Task<IList<Event>> RequestGroupCalendarEvents(string groupId, Query query)
    {
        // For groupId "g1" the three steps give the service root followed by
        // "/groups/g1/calendar/events".
        string urlString = _serviceRootUrl + "/groups/" + groupId;
        urlString += "/" + "calendar";
        urlString += "/" + "events";

        if (query != null)
        {
            // The query text is appended as-is, with no separator added here.
            urlString += query.ToString();
        }

        // The list is created before the request, so it comes back empty when the status is
        // unsuccessful or the parsed object is null.
        IList<Event> events = new List<Event>();

        using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, urlString);

        using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
        {
            if (response.IsSuccessStatusCode)
            {
                using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                {
                    JsonObject obj = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                    if (obj != null)
                    {
                        foreach (JsonValue valueHolder in obj.GetArrayValues("value"))
                        {
                            // Each array element is cast to JsonObject, so a non-object element
                            // throws.
                            Event calendarEvent = new Event((JsonObject)valueHolder);
                            events.Add(calendarEvent);
                        }
                    }
                }
            }
            else
            {
                await OnRequestError(response, urlString, null).ConfigureAwait(false);
            }
        }

        return events;
    }

    public async Task<Group> GetGroup(string id)
    {
        return await RequestGroup(id).ConfigureAwait(false);
    }
}
