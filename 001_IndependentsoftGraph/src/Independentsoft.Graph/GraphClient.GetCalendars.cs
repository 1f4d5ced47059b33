/*
 * Fetches a user's calendars from the service, optionally limited to a calendar group and filtered
 * by a query, and also exposes a single channel lookup. Each calendar overload turns string IDs
 * into typed IDs and fills in null for any group or query it does not take, then passes everything
 * to one method. That method builds the resource path, sends a GET, and turns each element of the
 * response's "value" array into a Calendar.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Teams;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<Calendar>> GetCalendars(string userId)
		{
			return await this.GetCalendars(new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<IList<Calendar>> GetCalendars(string userId, QueryOptions.Query query)
		{
			return await this.GetCalendars(new UserId(userId), query).ConfigureAwait(false);
		}

		public async Task<IList<Calendar>> GetCalendars(UserId userId)
		{
			// Null stands for "no calendar group" and "no query" in the full overload below.
			return await this.GetCalendars(null, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendar>> GetCalendars(UserId userId, QueryOptions.Query query)
		{
			return await this.GetCalendars(null, userId, query).ConfigureAwait(false);
		}

		public async Task<IList<Calendar>> GetCalendars(string calendarGroupId, string userId)
		{
			return await this.GetCalendars(new CalendarGroupId(calendarGroupId), new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<IList<Calendar>> GetCalendars(string calendarGroupId, string userId, QueryOptions.Query query)
		{
			return await this.GetCalendars(new CalendarGroupId(calendarGroupId), new UserId(userId), query).ConfigureAwait(false);
		}

		public async Task<IList<Calendar>> GetCalendars(CalendarGroupId calendarGroupId, UserId userId)
		{
			return await this.GetCalendars(calendarGroupId, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendar>> GetCalendars(CalendarGroupId calendarGroupId, UserId userId, QueryOptions.Query query)
		{
			// The last argument is always null here.
			string resource = CreateCalendarsUriPath(userId, calendarGroupId, null);

			if (query != null)
			{
				// The query text is appended to the path as it is, so its ToString must produce
				// text that is valid at the end of the path.
				resource += query.ToString();
			}

			// This list is returned empty when the request fails and OnRequestError returns
			// without throwing, or when the body parses to null.
			IList<Calendar> calendars = new List<Calendar>();

			using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, resource)) 
			using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
            {
                if (httpResponse.IsSuccessStatusCode)
                {
                    using (var stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The cast assumes the top-level JSON is an object; any other shape throws
                        // InvalidCastException.
                        var jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                        if (jsonObject != null)
                        {
                            // Each array element becomes one Calendar, kept in the order the
                            // response gives.
                            foreach (JsonValue item in jsonObject.GetArrayValues("value"))
                            {
                                Calendar calendar = new Calendar((JsonObject)item);
                                calendars.Add(calendar);
                            }
                        }
                    }
                }
                else
                {
                    await OnRequestError(httpResponse, resource, null).ConfigureAwait(false);
                }

                return calendars;
            } 
		}

		public async Task<Channel> GetChannel(string teamId, string channelId)
		{
			// GetChannelInternal does all the work; this method only passes the IDs through.
			return await this.GetChannelInternal(teamId, channelId).ConfigureAwait(false);
		}
	}
}
