/*
 * Fetches channel chat messages over HTTP GET, either a single message by team, channel and
 * message id, or all messages in a channel. The single-message overloads forward to one private
 * worker. Both paths check the ids, build the URL from _serviceRootUrl, send it through SendAsync
 * and parse the JSON body into ChatMessage objects. The list method requests pages one after
 * another, following @odata.nextLink and gathering every page into one list. Failed responses are
 * passed to OnRequestError.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections;
using System.Net.Http;
using System.Web;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.QueryOptions;



namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		public async System.Threading.Tasks.Task<ChatMessage> GetChatMessageAsync(string teamId, string channelId, string chatMessageId)
		{
			return await GetChatMessageInternalAsync(teamId, channelId, chatMessageId, null).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<ChatMessage> GetChatMessageAsync(string teamId, string channelId, string chatMessageId, string userId)
		{
			return await GetChatMessageInternalAsync(teamId, channelId, chatMessageId, new UserId(userId)).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<ChatMessage> GetChatMessageAsync(string teamId, string channelId, string chatMessageId, UserId userId)
		{
			return await GetChatMessageInternalAsync(teamId, channelId, chatMessageId, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Shared by the three single-message overloads. A null id throws before any request is
		/// sent.
		/// </summary>
		private async System.Threading.Tasks.Task<ChatMessage> GetChatMessageInternalAsync(string teamId, string channelId, string chatMessageId, UserId userId)
		{
			if (teamId == null)
			{
				throw new ArgumentNullException("teamId");
			}

			if (channelId == null)
			{
				throw new ArgumentNullException("channelId");
			}

			if (chatMessageId == null)
			{
				throw new ArgumentNullException("chatMessageId");
			}

			// Ids are appended verbatim, so team T1, channel C1 and message M1 give
			// {root}/teams/T1/channels/C1/messages/M1.
			string uri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages/" + chatMessageId;

			ChatMessage chatMessage = null;

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (responseMessage.IsSuccessStatusCode)
					{
						using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The cast expects the body to be a JSON object. A different top-level
							// value makes the cast throw.
							JsonObject rootElement = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

							if (rootElement != null)
							{
								chatMessage = new ChatMessage(rootElement);
							}
						}
					}
					else
					{
						// If OnRequestError returns instead of throwing, chatMessage stays null
						// and null is returned.
						await OnRequestError(responseMessage, uri, null).ConfigureAwait(false);
					}
				}
			}

			return chatMessage;
		}

		public async System.Threading.Tasks.Task<IList<ChatMessage>> GetChatMessagesAsync(string chatId)
		{
			return await GetChatMessages(chatId, (UserId)null, null).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<IList<ChatMessage>> GetChatMessagesAsync(string chatId, Query query)
		{
			return await GetChatMessages(chatId, (UserId)null, query).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<IList<ChatMessage>> GetChatMessagesAsync(string teamId, string channelId)
		{
			 return await GetChatMessagesAsync(teamId, channelId, null, null).ConfigureAwait(false);
		}

		public async System.Threading.Tasks.Task<IList<ChatMessage>> GetChatMessagesAsync(string teamId, string channelId, UserId userId, Query query)
		{
			if (teamId == null)
			{
				throw new ArgumentNullException("teamId");
			}

			if (channelId == null)
			{
				throw new ArgumentNullException("channelId");
			}


			string uri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages";

			if (query != null)
			{
				// The query text follows '/messages' directly, with no separator added here.
				uri += query.ToString();
			}

			IList<ChatMessage> items = new List<ChatMessage>();

			while (!string.IsNullOrEmpty(uri))
			{
				// uri is cleared before the request, so the loop ends unless this response
				// supplies a next link. An error response or a null body therefore stops paging.
				string requestUri = uri;
				uri = null;

				using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
				{
					using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
					{
						if (responseMessage.IsSuccessStatusCode)
						{
							using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
							{
								JsonObject rootElement = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

								if (rootElement != null)
								{
									// Each entry of the "value" array becomes one ChatMessage,
									// added in page order.
									foreach (JsonValue value in rootElement.GetArrayValues("value"))
									{
										ChatMessage chatMessage = new ChatMessage((JsonObject)value);
										items.Add(chatMessage);
									}

									// The next link becomes the next request URL. For example, a
									// first page of 20 items with a link and a second page of 5
									// items without one give 25 items after two requests.
									uri = rootElement.GetStringValue("@odata.nextLink");
								}
							}
						}
						else
						{
							await OnRequestError(responseMessage, requestUri, null).ConfigureAwait(false);
						}
					}
				}
			}

			// If OnRequestError returns, items from pages read before the failure are still
			// returned.
			return items;
		}
	}
}
