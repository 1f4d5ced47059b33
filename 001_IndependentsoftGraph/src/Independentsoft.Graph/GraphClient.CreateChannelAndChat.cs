/*
 * Creates calendar groups, calendars, team channels and chats by sending POST requests to the
 * service. Each method builds a URL and serializes the item with its ToCreateJson. It then sends
 * the request through the shared SendAsync and, on a success status, parses the response body into
 * a new instance of the same type. On a failed status the response goes to OnRequestError, and if
 * that call returns, the method yields null. The public channel and chat methods only forward to
 * their private Core counterparts.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Posts the group to the path from CreateCalendarGroupUriPath for the given user and
		/// returns the object built from the service's reply, not the instance passed in.
		/// </summary>
		public async Task<CalendarGroup> CreateCalendarGroup(UserId user, CalendarGroup calendarGroup)
		{
			if (calendarGroup is null)
			{
				throw new ArgumentNullException("calendarGroup");
			}

			string url = CreateCalendarGroupUriPath(user);
			string json = calendarGroup.ToCreateJson();
			CalendarGroup newCalendarGroup = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				// RequestEncoding is the client-wide encoding used for every JSON request body in
				// this file.
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The parsed root is cast to JsonObject, so a reply whose root is some
							// other JSON value ends in an InvalidCastException, while a null parse
							// result leaves the returned group null.
							Json.Parser.JsonObject responseJsonObject = (Json.Parser.JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseJsonObject is object)
							{
								newCalendarGroup = new CalendarGroup(responseJsonObject);
							}
						}
					}
					else
					{
						// Here null is passed where the other methods pass the serialized request
						// body.
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return newCalendarGroup;
		}

		/// <summary>
		/// The user, group and calendar ids only shape the URL through CreateCalendarsUriPath; only
		/// calendar is checked for null before serializing.
		/// </summary>
		public async Task<Calendar> CreateCalendar(UserId user, CalendarGroupId calendarGroupId, CalendarId calendarId, Calendar calendar)
		{
			if (calendar is null)
			{
				throw new ArgumentNullException("calendar");
			}

			string url = CreateCalendarsUriPath(user, calendarGroupId, calendarId);
			string json = calendar.ToCreateJson();
			Calendar newCalendar = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Json.Parser.JsonObject responseJsonObject = (Json.Parser.JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseJsonObject is object)
							{
								newCalendar = new Calendar(responseJsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, url, json).ConfigureAwait(false);
					}
				}
			}

			return newCalendar;
		}

		public async Task<Channel> CreateChannel(string teamId, Channel channel)
		{
			// As with every await in this file, ConfigureAwait(false) lets the continuation run
			// without the caller's synchronization context.
			return await CreateChannelCore(teamId, channel).ConfigureAwait(false);
		}

		private async Task<Channel> CreateChannelCore(string teamId, Channel channel)
		{
			if (teamId is null)
			{
				throw new ArgumentNullException("teamId");
			}

			if (channel is null)
			{
				throw new ArgumentNullException("channel");
			}

			// The team id is concatenated into the path as given, so a team id of "abc" yields
			// _serviceRootUrl + "/teams/abc/channels".
			string url = _serviceRootUrl + "/teams/" + teamId + "/channels";
			string json = channel.ToCreateJson();
			Channel newChannel = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Json.Parser.JsonObject responseJsonObject = (Json.Parser.JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseJsonObject is object)
							{
								newChannel = new Channel(responseJsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, url, json).ConfigureAwait(false);
					}
				}
			}

			return newChannel;
		}

		public async Task<Chat> CreateChat(Chat chat)
		{
			return await CreateChatCore(chat).ConfigureAwait(false);
		}

		private async Task<Chat> CreateChatCore(Chat chat)
		{
			// Chats are posted to a single collection under the service root, with no user or team
			// segment in the path.
			string url = _serviceRootUrl + "/chats";
			string json = chat.ToCreateJson();
			Chat newChat = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Json.Parser.JsonObject responseJsonObject = (Json.Parser.JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseJsonObject is object)
							{
								// The returned chat is built from the service's reply, so values
								// the service fills in appear here and not on the chat passed in.
								newChat = new Chat(responseJsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, url, json).ConfigureAwait(false);
					}
				}
			}

			return newChat;
		}
	}
}
