using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents microsoft Graph API client.
	/// </summary>
	public partial class GraphClient
	{
		/// <summary>
		/// Forward the specified email message.
		/// </summary>
		/// <param name="messageId">The unique identifier of the message.</param>
		/// <param name="toRecipients">Specify who the message is sent to directly.</param>
		/// <param name="message">The message properties to update.</param>
		public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, Independentsoft.Graph.Mails.Message message)
		{
			await ForwardMessage(messageId, toRecipients, null, message).ConfigureAwait(false);
		}

		/// <summary>
		/// Forward the specified email message.
		/// </summary>
		/// <param name="messageId">The unique identifier of the message.</param>
		/// <param name="toRecipients">Specify who the message is sent to directly.</param>
		/// <param name="comment">The text of the forwarded message.</param>
		/// <param name="message">The message properties to update.</param>
		public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string comment, Independentsoft.Graph.Mails.Message message)
		{
			await ForwardMessage(messageId, toRecipients, comment, message, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Forward the specified email message.
		/// </summary>
		/// <param name="messageId">The unique identifier of the message.</param>
		/// <param name="toRecipients">Specify who the message is sent to directly.</param>
		/// <param name="userId">The user principal name.</param>
		public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, UserId userId)
		{
			await ForwardMessage(messageId, toRecipients, null, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Forward the specified email message.
		/// </summary>
		/// <param name="messageId">The unique identifier of the message.</param>
		/// <param name="toRecipients">Specify who the message is sent to directly.</param>
		/// <param name="comment">The text of the forwarded message.</param>
		/// <param name="userId">The user principal name.</param>
		public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string comment, UserId userId)
		{
			await ForwardMessage(messageId, toRecipients, comment, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Forward the specified email message.
		/// </summary>
		/// <param name="messageId">The unique identifier of the message.</param>
		/// <param name="toRecipients">Specify who the message is sent to directly.</param>
		/// <param name="message">The message properties to update.</param>
		/// <param name="userId">The user principal name.</param>
		public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, Independentsoft.Graph.Mails.Message message, UserId userId)
		{
			await ForwardMessage(messageId, toRecipients, null, message, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Forward the specified email message.
		/// </summary>
		/// <param name="messageId">The unique identifier of the message.</param>
		/// <param name="toRecipients">Specify who the message is sent to directly.</param>
		/// <param name="comment">The text of the forwarded message.</param>
		/// <param name="message">The message properties to update.</param>
		/// <param name="userId">The user principal name.</param>
		public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string comment, Independentsoft.Graph.Mails.Message message, UserId userId)
		{
			await ForwardMessageInternal(messageId, toRecipients, comment, message, userId).ConfigureAwait(false);
		}

		private async Task ForwardMessageInternal(string messageId, IList<EmailAddress> toRecipients, string comment, Independentsoft.Graph.Mails.Message message, UserId userId)
		{
			if (messageId == null)
			{
				throw new ArgumentNullException("messageId");
			}

			string url = _serviceRootUrl + userId.Path + "/messages/" + messageId + "/forward";
		
			string body = "{";

			if (message != null)
			{
				body += message.ToMessageRequestJson();
			}
			
			if (toRecipients != null && toRecipients.Count > 0)
			{
				body += JsonWriter.CreatableObjectProperty("toRecipients", "emailAddress", toRecipients);
			}
			
			if (comment != null)
			{
				body += JsonWriter.CreateStringProperty("comment", comment);
			}

			body = body.TrimEnd(',');

			body += "}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(body, RequestEncoding, "application/json");

				using (var result = await SendAsync(request).ConfigureAwait(false))
				{
					if (!result.IsSuccessStatusCode)
					{
						await OnRequestError(result, url, body).ConfigureAwait(false);
					}
				}
			}
		}

		/// <summary>
		/// Gets all channels of the specified team.
		/// </summary>
		/// <param name="teamId">The unique identifier of the team.</param>
		public async Task<IList<Channel>> GetAllChannels(string teamId)
		{
			return await GetAllChannels(teamId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets all channels of the specified team.
		/// </summary>
		/// <param name="teamId">The unique identifier of the team.</param>
		/// <param name="query">The query options</param>
		public async Task<IList<Channel>> GetAllChannels(string teamId, Independentsoft.Graph.QueryOptions.Query query)
		{
			return await GetAllChannelsInternal(teamId, query).ConfigureAwait(false);
		}

		private async Task<IList<Channel>> GetAllChannelsInternal(string teamId, Independentsoft.Graph.QueryOptions.Query query)
		{
			if (teamId == null)
			{
				throw new ArgumentNullException("teamId");
			}

			string url = _serviceRootUrl + "/teams/" + teamId + "/channels" + (query != null ? query.ToString() : "");

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (var result = await SendAsync(request).ConfigureAwait(false))
				{
					if (result.IsSuccessStatusCode)
					{
						using (Stream stream = await result.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();
							IList<Channel> channels = new List<Channel>();

							foreach (Json.Parser.JsonValue value in jsonObject.GetArrayValues("value"))
							{
								channels.Add(new Channel((Json.Parser.JsonObject)value));
							}

							return channels;
						}
					}
					else
					{
						await OnRequestError(result, url, null).ConfigureAwait(false);
						return null;
					}
				}
			}
		}
	}
}
