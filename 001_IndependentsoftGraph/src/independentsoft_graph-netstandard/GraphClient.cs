using System;
using System.IO;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;


namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Retrieve the properties and relationships of a channel object.
		/// </summary>
		/// <param name="teamId">Unique alphanumeric ID for the team (AAD group).</param>
		/// <param name="options">The OData guery parameters to apply to the request, which allow developers to customize the response. There are many OData quety parameters supported, but at this time, only $select and $expand are supported.</param>
		/// <returns>Collection of Channel objects.</returns>
		public async Task<IList<Channel>> GetChannels(string teamId, QueryOptions.Query options = null)
		{
			if (teamId == null)
			{
				throw new ArgumentNullException(nameof(teamId));
			}
			
			string resource = GetChannelsResource(teamId);

			if (options != null)
			{
				resource += options.ToString();
			}

			IList<Channel> channels = new List<Channel>();
			
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, resource))
			{
				using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject obj = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (obj != null)
							{
								foreach (JsonValue val in obj.GetArrayValues("value"))
								{
									Channel channel = new Channel((JsonObject)val);
									channels.Add(channel);
								}
							}
						}
					}
					else
					{
						await HandleException(response, resource, null).ConfigureAwait(false);
					}
				}
			}

			return channels;
		}

		/// <summary>
		/// Retrieve the properties and relationships of a chatMessage object.
		/// </summary>
		/// <param name="userId">Unique identifier of a user account.</param>
		/// <returns>Collection of ChatMessage objects.</returns>
		public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(string userId)
		{
			return await GetAllMessagesFromAllChats(new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Retrieve the properties and relationships of a chatMessage object.
		/// </summary>
		/// <param name="userId">Unique identifier of a user account.</param>
		/// <param name="options">The OData guery parameters to apply to the request, which allow developers to customize the response.</param>
		/// <returns>Collection of ChatMessage objects.</returns>
		public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(string userId, QueryOptions.Query options)
		{
			return await GetAllMessagesFromAllChats(new UserId(userId), options).ConfigureAwait(false);
		}

		/// <summary>
		/// Retrieve the properties and relationships of a chatMessage object.
		/// </summary>
		/// <param name="userId">Unique identifier of a user account.</param>
		/// <returns>Collection of ChatMessage objects.</returns>
		public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(UserId userId)
		{
			return await GetAllMessagesFromAllChatsInternal(userId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Retrieve the properties and relationships of a chatMessage object.
		/// </summary>
		/// <param name="userId">Unique identifier of a user account. The user identified must be a member of the team.</param>
		/// <param name="options">The OData guery parameters to apply to the request, which allow developers to customize the response. There are many OData quety parameters supported, but at this time, only $select and '$expand' (to expand replies) are supported.</param>
		/// <returns>Collection of ChatMessage objects.</returns>
		public async Task<IList<ChatMessage>> GetAllMessagesFromAllChats(UserId userId, QueryOptions.Query options)
		{
			return await GetAllMessagesFromAllChatsInternal(userId, options).ConfigureAwait(false);
		}

		private async Task<IList<ChatMessage>> GetAllMessagesFromAllChatsInternal(UserId userId, QueryOptions.Query options)
		{
			string resource = GetAllMessagesFromAllChatsResource(userId);

			if (options != null)
			{
				resource += options.ToString();
			}

			IList<ChatMessage> chatMessages = new List<ChatMessage>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, resource))
			{
				using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync() .ConfigureAwait(false))
						{
							JsonObject obj = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (obj != null)
							{
								foreach (JsonValue val in obj.GetArrayValues("value"))
								{
									ChatMessage channelMessage = new ChatMessage((JsonObject)val);
									chatMessages.Add(channelMessage);
								}
							}
						}
					}
					else
					{
						await HandleException(response, resource, null).ConfigureAwait(false);
					}
				}
			}

			return chatMessages;
		}

		/// <summary>
		/// Retrieve the properties and relationships of an attachment object.
		/// </summary>
		/// <param name="requestUrl">Endpoint resource URL encapsulated as class member. </param>
		/// <param name="resourceId">Unique identifier of a OutlookResourceId.</param>
		/// <returns>Attachment object.</returns>
		public async Task<Attachment> GetAttachment(string requestUrl, OutlookResourceId resourceId)
		{
			return await GetAttachment(requestUrl, resourceId, (ResourceId)null, (QueryOptions.Query)null).ConfigureAwait(false);
		}

		/// <summary>
		/// Retrieve the properties and relationships of an attachment object.
		/// </summary>
		/// <param name="requestUrl">Endpoint resource URL encapsulated as class member. </param>
		/// <param name="resourceId">Unique identifier of a OutlookResourceId.</param>
		/// <param name="options">The OData guery parameters to apply to the request, which allow developers to customize the response. There are many OData quety parameters supported, but at this time, only $select and $expand are supported.</param>
		/// <returns>Attachment object.</returns>
		public async Task<Attachment> GetAttachment(string requestUrl, OutlookResourceId resourceId, QueryOptions.Query options)
		{
			return await GetAttachment(requestUrl, resourceId, (ResourceId)null, options).ConfigureAwait(false);
		}
	}

}
