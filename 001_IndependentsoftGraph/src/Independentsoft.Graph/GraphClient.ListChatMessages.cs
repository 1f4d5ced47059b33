using global::System;
using global::System.Collections.Generic;
using global::System.IO;
using global::System.Net.Http;
using global::System.Threading.Tasks;
using global::Independentsoft.Json.Parser;
using global::Independentsoft.Graph.Teams;
using global::Independentsoft.Graph.Users;
using global::Independentsoft.Graph.QueryOptions;
namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// List all messages in a channel of a team.
		/// </summary>
		/// <param name="teamId">Id of a team</param>
		/// <param name="channelId">Id of a channel</param>
		/// <param name="query">Query</param>
		/// <returns>Messages</returns>
		public async Task<IList<ChatMessage>> GetChatMessagesAsync(string teamId, string channelId, Query query = null)
		{
			if(teamId == null)
			{
				throw new ArgumentNullException("teamId");
			}

			if(channelId == null)
			{
				throw new ArgumentNullException("channelId");
			}

			string uri = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages";

			if (query != null)
			{ 
				uri += query.ToString();
			}

			List<ChatMessage> messages = new List<ChatMessage>();

			while (!string.IsNullOrEmpty(uri))
			{
				string requestUri = uri;
				uri = null;

				HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri);

				try
				{
					using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
					{
						if (httpResponseMessage.IsSuccessStatusCode)
						{
							using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
							{
								JsonObject jo = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
								if (jo != null)
								{
									foreach (JsonValue value in jo.GetArrayValues("value"))
									{
										ChatMessage message = new ChatMessage((JsonObject)value);
										messages.Add(message);
									}

									uri = jo.GetStringValue("@odata.nextLink");
								}
							}
						}
						else
						{
							await OnRequestError(httpResponseMessage, requestUri, null).ConfigureAwait(false);
						}
					}
				}
				finally
				{
					request.Dispose();
				}
			}

			return messages;
		}

		/// <summary>
		/// Gets all channels of a team.
		/// </summary>
		/// <param name="teamId">Id of a team</param>
		/// <returns>Channels</returns>
		public async Task<IList<Channel>> GetChannels(string teamId)
		{
			return await GetChannels(teamId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets all channels of a team.
		/// </summary>
		/// <param name="teamId">Id of a team</param>
		/// <param name="query">Query</param>
		/// <returns>Channels</returns>
		public async Task<IList<Channel>> GetChannels(string teamId, Query query)
		{
			return await GetChannelsInternal(teamId, query).ConfigureAwait(false);
		}

		private async Task<IList<Channel>> GetChannelsInternal(string teamId, Query query)
		{
			if (teamId == null)
			{
				throw new ArgumentNullException("teamId");
			}

			string uri = _serviceRootUrl + "/teams/" + teamId + "/channels";

			if (query != null)
			{
				uri += query.ToString();
			}

			List<Channel> channels = new List<Channel>();

			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);

			try
			{
				using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jo = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jo != null)
							{
								foreach (JsonValue value in jo.GetArrayValues("value"))
								{
									Channel channel = new Channel((JsonObject)value);
									channels.Add(channel);
								}
							}
						}
					}
					else
					{
						await OnRequestError(httpResponseMessage, uri, null).ConfigureAwait(false);
					}
				}
			}
			finally
			{
				request.Dispose();
			}

			return channels;
		}

		/// <summary>
		/// Gets a chat message.
		/// </summary>
		/// <param name="chatId">Id of a chat</param>
		/// <param name="messageId">Id of a message</param>
		/// <returns>Chat message</returns>
		public async Task<ChatMessage> GetChatMessage(string chatId, string messageId)
		{
			return await GetChatMessageInternal(chatId, messageId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a chat message of a user.
		/// </summary>
		/// <param name="chatId">Id of a chat</param>
		/// <param name="messageId">Id of a message</param>
		/// <param name="userId">Id of a user</param>
		/// <returns>Chat message</returns>
		public async Task<ChatMessage> GetChatMessage(string chatId, string messageId, string userId)
		{
			return await GetChatMessageInternal(chatId, messageId, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a chat message of a user.
		/// </summary>
		/// <param name="chatId">Id of a chat</param>
		/// <param name="messageId">Id of a message</param>
		/// <param name="userId">Id of a user</param>
		/// <returns>Chat message</returns>
		public async Task<ChatMessage> GetChatMessage(string chatId, string messageId, UserId userId)
		{
			return await GetChatMessageInternal(chatId, messageId, userId).ConfigureAwait(false);
		}
	

		private async Task<ChatMessage> GetChatMessageInternal(string chatId, string messageId, UserId userId)
		{
			if (chatId == null)
			{
				throw new ArgumentNullException("chatId");
			}

			if (messageId == null)
			{
				throw new ArgumentNullException("messageId");
			}

			string uri = _serviceRootUrl + (userId != null ? userId.Path : "") + "/chats/" + chatId + "/messages/" + messageId;

			ChatMessage message = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jo = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jo != null)
							{
								message = new ChatMessage(jo);
							}
						}
					}
					else
					{
						await OnRequestError(httpResponseMessage, uri, null).ConfigureAwait(false);
					}
				}
			}

			return message;
		}
	}
}
