/*
 * Creates a calendar event by posting its JSON to a calendar-events URL and building an Event from
 * the JSON that comes back. The three public overloads all end in CreateCalendarEvent, which
 * checks the event, builds the URL from the user and calendar ids, sends the request and parses a
 * successful reply. A failed status goes to ThrowODataErrorFromResponseAsync along with the URL
 * and the JSON sent, and a reply that parses to null gives a null result.
 */
using System;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Event> CreateEvent(Event calendarEvent, UserId userId = null)
        {
            // The cast to CalendarId is needed because a bare null would also match the (Event,
            // string, string) overload and the call would be ambiguous.
            return await CreateEvent(calendarEvent, (CalendarId)null, userId).ConfigureAwait(false);
        }

        public async Task<Event> CreateEvent(Event calendarEvent, string calendarId, string userId)
        {
            // Both strings are wrapped even when null, so this overload never passes a null id
            // object down, unlike the other two.
            return await CreateEvent(calendarEvent, new CalendarId(calendarId), new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Event> CreateEvent(Event calendarEvent, CalendarId calendarId, UserId userId = null)
        {
            return await CreateCalendarEvent(calendarEvent, calendarId, userId).ConfigureAwait(false);
        }

        private async Task<Event> CreateCalendarEvent(Event calendarEvent, CalendarId calendarId, UserId userId)
        {
            if (calendarEvent == null)
            {
                throw new ArgumentNullException(nameof(calendarEvent));
            }

            // The middle argument is always null here, so only the user id and calendar id shape
            // the URL.
            string requestUri = GetCalendarEventsUrl(userId, null, calendarId);
            string json = calendarEvent.ToCreateJson();
            Event newCalendarEvent = null;

            using var request = new HttpRequestMessage(HttpMethod.Post, requestUri);

            request.Content = new StringContent(json, RequestEncoding, "application/json");

            using var response = await HttpClient.SendAsync(request).ConfigureAwait(false);

            if (response.IsSuccessStatusCode)
            {
                using var stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
                var jsonObject = new JsonParser(new StreamReader(stream)).Parse();

                if (jsonObject != null)
                {
                    // The direct cast throws if the reply parses to something other than a JSON
                    // object.
                    newCalendarEvent = new Event((JsonObject)jsonObject);
                }
            }
            else
            {
                // If this returns instead of throwing, newCalendarEvent is still null and the
                // method returns null.
                await ThrowODataErrorFromResponseAsync(response, requestUri, json).ConfigureAwait(false);
            }

            return newCalendarEvent;
        }
    }
}
