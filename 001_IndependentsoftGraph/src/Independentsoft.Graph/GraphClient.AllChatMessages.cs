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
			string resource = _serviceRootUrl + userId.Path + "/chats/getAllMessages";

			if (options != null)
			{
				resource += options.ToString();
			}

			IList<ChatMessage> chatMessages = new List<ChatMessage>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, resource))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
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
						await OnRequestError(response, resource, null).ConfigureAwait(false);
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
	}

}
