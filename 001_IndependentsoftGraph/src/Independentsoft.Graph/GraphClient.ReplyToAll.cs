using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph

{
	public partial class GraphClient
	{
		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients)
		{
			return await CreateForwardMessageInternal(messageId, toRecipients, null, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="newBody">New body content of the message.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody)
		{
			return await CreateForwardMessageInternal(messageId, toRecipients, newBody, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message updateMessage)
		{
			return await CreateForwardMessageInternal(messageId, toRecipients, null, updateMessage, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage)
		{
			return await CreateForwardMessageInternal(messageId, toRecipients, newBody, updateMessage, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, UserId userId)
		{
			return await CreateForwardMessageInternal(messageId, toRecipients, null, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, UserId userId)
		{
			return await CreateForwardMessageInternal(messageId, toRecipients, newBody, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message updateMessage, UserId userId)
		{
			return await CreateForwardMessageInternal(messageId, toRecipients, null, updateMessage, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		public async Task ReplyToAll(string messageId)
		{
			await ReplyToAllAsync(messageId, null, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		public async Task ReplyToAll(string messageId, string newBody)
		{
			await ReplyToAllAsync(messageId, newBody, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		public async Task ReplyToAll(string messageId, Message updateMessage)
		{
			await ReplyToAllAsync(messageId, null, updateMessage, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		public async Task ReplyToAll(string messageId, string newBody, Message updateMessage)
		{
			await ReplyToAllAsync(messageId, newBody, updateMessage, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task ReplyToAll(string messageId, UserId userId)
		{
			await ReplyToAllAsync(messageId, null, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task ReplyToAll(string messageId, string newBody, UserId userId)
		{
			await ReplyToAllAsync(messageId, newBody, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task ReplyToAll(string messageId, Message updateMessage, UserId userId)
		{
			await ReplyToAllAsync(messageId, null, updateMessage, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to all recipients of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task ReplyToAll(string messageId, string newBody, Message updateMessage, UserId userId)
		{
			await ReplyToAllAsync(messageId, newBody, updateMessage, userId).ConfigureAwait(false);
		}

		private async Task ReplyToAllAsync(string messageId, string newBody, Message updateMessage, UserId userId)
		{
			string requestUrl = null;

			if (userId != null)
			{
				requestUrl = _serviceRootUrl + userId.Path + "/messages/" + messageId + "/replyAll";
			}
			else
			{
				requestUrl = _serviceRootUrl + "/me/messages/" + messageId + "/replyAll";
			}

			string body = "{";

			if (newBody != null)
			{
				body += JsonWriter.CreateStringProperty("comment", newBody);
			}

			if (updateMessage != null)
			{
				body += JsonWriter.CreatableProperty("message", updateMessage);
			}

			body = body.TrimEnd(',') + "}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
			{
				request.Content = new StringContent(body, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, requestUrl, body).ConfigureAwait(false);
					}
				}
			}
		}

		private async Task ReplyToMessage(string messageId, string newBody, Message updateMessage, UserId userId)
		{
			string requestUrl = null;

			if (userId != null)
			{
				requestUrl = _serviceRootUrl + userId.Path + "/messages/" + messageId + "/reply";
			}
			else
			{
				requestUrl = _serviceRootUrl + "/me/messages/" + messageId + "/reply";
			}

			string body = "{";

			if (newBody != null)
			{
				body += JsonWriter.CreateStringProperty("comment", newBody);
			}

			if (updateMessage != null)
			{
				body += JsonWriter.CreatableProperty("message", updateMessage);
			}

			body = body.TrimEnd(',') + "}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
			{
				request.Content = new StringContent(body, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, requestUrl, body).ConfigureAwait(false);
					}
				}
			}
		}

		/// <summary>
		/// Create a new Outlook Mail message for reply all.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		public async Task<Message> CreateReplyToAllMessage(string messageId)
		{
			return await GetCreateReplyToAllMessageAsync(messageId, null, null, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message for reply all.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		public async Task<Message> CreateReplyToAllMessage(string messageId, string newBody)
		{
			return await GetCreateReplyToAllMessageAsync(messageId, newBody, null, null, null).ConfigureAwait(false);
		}

		private async Task<Message> GetCreateReplyToAllMessageAsync(string messageId, string newBody, Message updateMessage, IList<EmailAddress> toRecipients, UserId userId)
		{
			Message message = updateMessage;

			if (toRecipients != null)
			{
				message = message ?? new Message();

				foreach (EmailAddress toRecipient in toRecipients)
				{
					message.ToRecipients.Add(toRecipient);
				}
			}

			return await createReplyToAllMessage(messageId, newBody, message, userId).ConfigureAwait(false);
		}
	}
}
