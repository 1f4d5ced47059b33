using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
			public async Task<EventChanges> GetEventChanges(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, CalendarGroupId calendarGroupId)
			{
				return await GetEventChanges(startDateTime, endDateTime, calendarId, calendarGroupId, new UserId()).ConfigureAwait(false);
			}
			public async Task<EventChanges> GetEventChanges(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
			{
				return await GetEventChanges(startDateTime, endDateTime, calendarId, calendarGroupId, userId, (Query)null).ConfigureAwait(false);
			}
			public async Task<EventChanges> GetEventChanges(DateTime startDateTime, DateTime endDateTime, string calendarId, string calendarGroupId, string userId)
			{
				return await GetEventChanges(startDateTime, endDateTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(userId), (Query)null).ConfigureAwait(false);
			}
			public async Task<EventChanges> GetEventChanges(DateTime startDateTime, DateTime endDateTime, string calendarId, string calendarGroupId, string userId, Query query)
			{
				return await GetEventChanges(startDateTime, endDateTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(userId), query).ConfigureAwait(false);
			}
			public async Task<EventChanges> GetEventChanges(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
			{
				return await GetEventChangesByUrl(null, startDateTime, endDateTime, calendarId, calendarGroupId, userId, query).ConfigureAwait(false);
			}

			private async Task<EventChanges> GetEventChangesByUrl(string url, DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
			{
				string uri = url ?? GetUserPath(userId, calendarGroupId, calendarId) + "/CalendarView/delta?startDateTime=" + startDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture) + "&endDateTime=" + endDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture);

				if (query != null && query.ToString().Length > 1)
				{
					uri += "&" + query.ToString().Substring(1);
				}

				EventChanges items = null;

				using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, uri))
				{
					using (HttpResponseMessage response = await SendMessage(message).ConfigureAwait(false))
					{
						if (response.IsSuccessStatusCode)
						{
							using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
							{
								JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

								if (jsonObject != null)
								{
									items = new EventChanges(jsonObject);
								}
							}
						}
						else
						{
							await ThrowExceptionAsync(response, uri, null).ConfigureAwait(false);
						}
					}
				}
				return items;
			}

			public async Task<Event> GetEvent(string id, UserId userId)
			{
				if (id == null)
				{
					throw new ArgumentNullException("id");
				}

				string uri = GetUserPath(userId) + "/Events/" + id;

				Event item = null;

				using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, uri))
				{
					using (HttpResponseMessage response = await SendMessage(message).ConfigureAwait(false))
					{
						if (response.IsSuccessStatusCode)
						{
							using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
							{
								JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

								if (jsonObject != null)
								{
									item = new Event(jsonObject);
								}
							}
						}
						else
						{
							await ThrowExceptionAsync(response, uri, null).ConfigureAwait(false);
						}
					}
				}
				return item;
			}
	}
}
