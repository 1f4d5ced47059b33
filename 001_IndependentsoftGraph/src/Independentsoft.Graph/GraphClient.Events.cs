/*
 * Gets calendar events and the event linked to a message through Microsoft Graph over HTTP. The
 * GetEvents overloads only fill in defaults and forward: string ids become CalendarId or
 * CalendarGroupId objects, and a missing user becomes a default-constructed UserId. GetEvent
 * builds a URL from the service root, the user's path and the message id, then sends a GET
 * request. It parses a successful response body into an Event and hands failed responses to
 * OnRequestError.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// With no user given, a default-constructed UserId is passed, so its Path decides which
		/// mailbox is read.
		/// </summary>
		public async Task<IList<Event>> GetEvents()
		{
			return await GetEvents(new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<Event>> GetEvents(UserId userId)
		{
			return await GetEvents(null, null, userId).ConfigureAwait(false);
		}

		public async Task<IList<Event>> GetEvents(CalendarId calendarId)
		{
			return await GetEvents(calendarId, null, new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId)
		{
			return await GetEvents(calendarId, calendarGroupId, new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<Event>> GetEvents(string calendarId)
		{
			// A null string gives a null CalendarId rather than an id object wrapping null.
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null).ConfigureAwait(false);
		}

		public async Task<IList<Event>> GetEvents(string calendarId, UserId userId)
		{
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null, userId).ConfigureAwait(false);
		}

		public async Task<IList<Event>> GetEvents(string calendarId, string calendarGroupId)
		{
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null).ConfigureAwait(false);
		}

		public async Task<IList<Event>> GetEvents(string calendarId, string calendarGroupId, string userId)
		{
			// Unlike the calendar ids, the user id string is always wrapped in a UserId, even when
			// it is null.
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null, new UserId(userId)).ConfigureAwait(false);
		}

        public async Task<Event> GetEvent(EventMessageId eventMessageId, UserId userId)
        {
            if (eventMessageId == null)
            {
                throw new ArgumentNullException(nameof(eventMessageId));
            }

            // For message id "AAA" the URL is the service root, then userId.Path, then
            // "/messages/AAA/event".
            string fileUrl = _serviceRootUrl + userId.Path + "/messages/" + eventMessageId.Id + "/event";

            Event calendarEvent = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, fileUrl))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser jsonParser = new JsonParser(new StreamReader(stream));
                            // The body must be a JSON object; any other JSON value makes this cast
                            // throw InvalidCastException.
                            JsonObject internalJsonObject = (JsonObject)jsonParser.Parse();

                            if (internalJsonObject != null)
                            {
                                JsonObject jsonObject = internalJsonObject;
                                if (jsonObject != null)
                                {
                                    calendarEvent = new Event(jsonObject);
                                }
                            }
                        }
                    }
                    else
                    {
                        // On failure calendarEvent stays null, so if OnRequestError returns
                        // normally the caller receives null.
                        await OnRequestError(response, fileUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return calendarEvent;
        }
	}
}
