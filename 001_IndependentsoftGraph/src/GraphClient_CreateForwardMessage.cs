using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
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
			return await GetCreateForwardMessageAsync(messageId, toRecipients, null, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="newBody">New body content of the message.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody)
		{
			return await GetCreateForwardMessageAsync(messageId, toRecipients, newBody, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message updateMessage)
		{
			return await GetCreateForwardMessageAsync(messageId, toRecipients, null, updateMessage, null).ConfigureAwait(false);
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
			return await GetCreateForwardMessageAsync(messageId, toRecipients, newBody, updateMessage, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, UserId userId)
		{
			return await GetCreateForwardMessageAsync(messageId, toRecipients, null, null, userId).ConfigureAwait(false);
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
			return await GetCreateForwardMessageAsync(messageId, toRecipients, newBody, null, userId).ConfigureAwait(false);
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
			return await GetCreateForwardMessageAsync(messageId, toRecipients, null, updateMessage, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Create a new Outlook Mail message as a forward draft.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message to forward.</param>
		/// <param name="toRecipients">The recipients of the forwarded message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		/// <param name="userId">User unique identifier.</param>
		public async Task<Message> CreateForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage, UserId userId)
		{
			return await GetCreateForwardMessageAsync(messageId, toRecipients, newBody, updateMessage, userId).ConfigureAwait(false);
		}

		private async Task<Message> GetCreateForwardMessageAsync(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage, UserId userId)
		{
			Request request = null;

			if (userId != null)
			{
				request = new Request("Users/" + userId + "/Messages/" + messageId.ToLowerInvariant() + "/CreateForward");
			}
			else
			{
				request = new Request("Me/Messages/" + messageId.ToLowerInvariant() + "/CreateForward");
			}

			if (newBody != null)
			{
				request.BodyWriter.WriteStartObject();
				request.BodyWriter.WriteString(Constants.Comment, newBody);
				request.BodyWriter.WriteEndObject();
				HttpBodyString = request.BodyWriter.InnerWriter.InnerStream.ToString();
			}
			else if (updateMessage != null || toRecipients != null)
			{
				Message message = new Message();

				if (updateMessage != null)
				{
					message = updateMessage;
				}

				message.ToRecipients = toRecipients;

				request.BodyWriter.WriteStartObject();
				request.BodyWriter.WriteStartObject(Constants.Message);
				message.ToJson(request.BodyWriter);
				request.BodyWriter.WriteEndObject();
				request.BodyWriter.WriteEndObject();
				HttpBodyString = request.BodyWriter.InnerWriter.InnerStream.ToString();
			}

			Response response = await GetResponseAsync(request).ConfigureAwait(false);

			if (response != null && response.Body != null)
			{
				return new Message(response.Xml);
			}

			return null;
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
			Request request = null;

			if (userId != null)
			{
				request = new Request("Users/" + userId + "/Messages/" + messageId.ToLowerInvariant() + "/ReplyAll");
			}
			else
			{
				request = new Request("Me/Messages/" + messageId.ToLowerInvariant() + "/ReplyAll");
			}

			if (newBody != null)
			{
				request.BodyWriter.WriteStartObject();
				request.BodyWriter.WriteString(Constants.Comment, newBody);
				request.BodyWriter.WriteEndObject();
				HttpBodyString = request.BodyWriter.InnerWriter.InnerStream.ToString();
			}
			else if (updateMessage != null)
			{
				request.BodyWriter.WriteStartObject();
				request.BodyWriter.WriteStartObject(Constants.Message);
				updateMessage.ToJson(request.BodyWriter);
				request.BodyWriter.WriteEndObject();
				request.BodyWriter.WriteEndObject();
				HttpBodyString = request.BodyWriter.InnerWriter.InnerStream.ToString();
			}

			Response response = await GetResponseAsync(request).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		public async Task ReplyTo(string messageId)
		{
			await GetReplyToAsync(messageId, null, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		public async Task ReplyTo(string messageId, string newBody)
		{
			await GetReplyToAsync(messageId, newBody, null, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		public async Task ReplyTo(string messageId, Message updateMessage)
		{
			await GetReplyToAsync(messageId, null, updateMessage, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>		
		public async Task ReplyTo(string messageId, string newBody, Message updateMessage)
		{
			await GetReplyToAsync(messageId, newBody, updateMessage, null).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="userId">User unique identifier.</param>		
		public async Task ReplyTo(string messageId, UserId userId)
		{
			await GetReplyToAsync(messageId, null, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="userId">User unique identifier.</param>		
		public async Task ReplyTo(string messageId, string newBody, UserId userId)
		{
			await GetReplyToAsync(messageId, newBody, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		/// <param name="userId">User unique identifier.</param>		
		public async Task ReplyTo(string messageId, Message updateMessage, UserId userId)
		{
			await GetReplyToAsync(messageId, null, updateMessage, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Reply to the sender of a message.
		/// </summary>
		/// <param name="messageId">The unique identifier of Message.</param>
		/// <param name="newBody">New body content of the message.</param>
		/// <param name="updateMessage">Contains the properties you can use to update the message when you create a draft.</param>
		/// <param name="userId">User unique identifier.</param>		
		public async Task ReplyTo(string messageId, string newBody, Message updateMessage, UserId userId)
		{
			await GetReplyToAsync(messageId, newBody, updateMessage, userId).ConfigureAwait(false);
		}

		private async Task GetReplyToAsync(string messageId, string newBody, Message updateMessage, UserId userId)
		{
			Request request = null;

			if (userId != null)
			{
				request = new Request("Users/" + userId + "/Messages/" + messageId.ToLowerInvariant() + "/Reply");
			}
			else
			{
				request = new Request("Me/Messages/" + messageId.ToLowerInvariant() + "/Reply");
			}

			if (newBody != null)
			{
				request.BodyWriter.WriteStartObject();
				request.BodyWriter.WriteString(Constants.Comment, newBody);
				request.BodyWriter.WriteEndObject();
				HttpBodyString = request.BodyWriter.InnerWriter.InnerStream.ToString();
			}
			else if (updateMessage != null)
			{
				request.BodyWriter.WriteStartObject();
				request.BodyWriter.WriteStartObject(Constants.Message);
				updateMessage.ToJson(request.BodyWriter);
				request.BodyWriter.WriteEndObject();
				request.BodyWriter.WriteEndObject();
				HttpBodyString = request.BodyWriter.InnerWriter.InnerStream.ToString();
			}

			Response response = await GetResponseAsync(request).ConfigureAwait(false);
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
	}
}
