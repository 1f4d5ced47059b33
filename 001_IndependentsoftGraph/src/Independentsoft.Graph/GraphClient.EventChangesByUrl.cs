/*
 * Fetches calendar data over HTTP GET: a delta query over a calendar view between two instants,
 * and a single event by id. Both methods send through SendAsync and parse a successful body as a
 * JSON object into the result type. On a non-success status they pass the response and uri to
 * OnRequestError and return null unless that call throws.
 */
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
			private async Task<EventChanges> GetEventChangesByUrl(string url, DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
			{
				// A non-null url is used unchanged, so the dates and ids are ignored. Otherwise a
				// null userId falls back to a new UserId, and both bounds are converted to UTC
				// with millisecond precision and a trailing Z.
				string uri = url ?? _serviceRootUrl + (userId ?? new UserId()).Path + (calendarGroupId != null ? calendarGroupId.Path : "") + (calendarId != null ? calendarId.Path : "") + "/CalendarView/delta?startDateTime=" + startDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture) + "&endDateTime=" + endDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH\\:mm\\:ss.fffZ", CultureInfo.InvariantCulture);

				// The query string's first character is dropped and replaced by "&" because the
				// uri already has parameters. A length of 1 or less adds nothing, and the query is
				// appended even to a supplied url.
				if (query != null && query.ToString().Length > 1)
				{
					uri += "&" + query.ToString().Substring(1);
				}

				EventChanges items = null;

				using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, uri))
				{
					using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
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
							await OnRequestError(response, uri, null).ConfigureAwait(false);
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

				// userId must be non-null here, since its Path is read directly.
				string uri = _serviceRootUrl + userId.Path + "/Events/" + id;

				Event item = null;

				using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, uri))
				{
					using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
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
							await OnRequestError(response, uri, null).ConfigureAwait(false);
						}
					}
				}
				// Stays null when the parsed JSON is null or the request failed without
				// OnRequestError throwing.
				return item;
			}
	}
}
