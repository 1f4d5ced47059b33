using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using System.Linq;
using System.Runtime.CompilerServices;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Teams;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Copies a message to a folder within the mailbox, as specified by well-known name.
		/// </summary>
		/// <param name="messageId">The unique identifier for the message to be copied.</param>
		/// <param name="destination">Standard mailbox folder name.</param>
		/// <returns>The copy of the message.</returns>
		public async Task<Message> CopyMessage(string messageId, StandardMailboxFolder destination)
		{
			return await CopyMessage(messageId, destination, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Copies a message to a folder within the mailbox, as specified by well-known name.
		/// </summary>
		/// <param name="messageId">The unique identifier for the message to be copied.</param>
		/// <param name="destination">Standard mailbox folder name.</param>
		/// <param name="userId">User principal name (UPN) or unique object ID of the user.</param>
		/// <returns>The copy of the message.</returns>
		public async Task<Message> CopyMessage(string messageId, StandardMailboxFolder destination, string userId)
		{
			return await CopyMessage(messageId, destination, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Copies a message to a folder within the mailbox, as specified by well-known name.
		/// </summary>
		/// <param name="messageId">The unique identifier for the message to be copied.</param>
		/// <param name="destination">Standard mailbox folder name.</param>
		/// <param name="userId">The unique identifier of the user.</param>
		/// <returns>The copy of the message.</returns>
		public async Task<Message> CopyMessage(string messageId, StandardMailboxFolder destination, UserId userId)
		{
			return await CopyMessage(messageId, EnumStrings.StandardMailboxFolderToString(destination), userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Copies a message to a folder within the mailbox, as specified by well-known name.
		/// </summary>
		/// <param name="messageId">The unique identifier for the message to be copied.</param>
		/// <param name="destinationId">The unique identifier for the destination folder. Destination can also be one of these well-known folder names: drafts (not supported to be specified as a destination), junkemail, deleteditems, archive, inbox, sentitems.</param>
		/// <returns>The copy of the message.</returns>
		public async Task<Message> CopyMessage(string messageId, string destinationId)
		{
			return await CopyMessage(messageId, destinationId, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Copies a message to a folder within the mailbox, as specified by well-known name.
		/// </summary>
		/// <param name="messageId">The unique identifier for the message to be copied.</param>
		/// <param name="destinationId">The unique identifier for the destination folder. Destination can also be one of these well-known folder names: drafts (not supported to be specified as a destination), junkemail, deleteditems, archive, inbox, sentitems.</param>
		/// <param name="userId">User principal name (UPN) or unique object ID of the user.</param>
		/// <returns>The copy of the message.</returns>
		public async Task<Message> CopyMessage(string messageId, string destinationId, string userId)
		{
			return await CopyMessage(messageId, destinationId, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Copies a message to a folder within the mailbox, as specified by well-known name.
		/// </summary>
		/// <param name="messageId">The unique identifier for the message to be copied.</param>
		/// <param name="destinationId">The unique identifier for the destination folder. Destination can also be one of these well-known folder names: drafts (not supported to be specified as a destination), junkemail, deleteditems, archive, inbox, sentitems.</param>
		/// <param name="userId">The unique identifier of the user.</param>
		/// <returns>The copy of the message.</returns>
		public async Task<Message> CopyMessage(string messageId, string destinationId, UserId userId)
		{
			return await CopyMessageInternal(messageId, destinationId, userId).ConfigureAwait(false);
		}

		private async Task<Message> CopyMessageInternal(string messageId, string destinationId, UserId userId)
		{
			if (messageId == null)
			{
				throw new ArgumentNullException("messageId");
			}

			if (destinationId == null)
			{
				throw new ArgumentNullException("destinationId");
			}

			string requestUrl = _serviceRootUrl + userId.Path + "/messages/" + messageId + "/copy";
			string data = "{" + JsonWriter.CreateStringProperty("destinationId", destinationId).TrimEnd(',') + "}";

			Message result = null;

			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, requestUrl))
			{
				httpRequestMessage.Content = new StringContent(data, RequestEncoding, "application/json");

				using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
				{
					if (!httpResponseMessage.IsSuccessStatusCode)
					{
						await OnRequestError(httpResponseMessage, requestUrl, data).ConfigureAwait(false);
					}

					using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

						if (jsonObject != null)
						{
							result = new Message(jsonObject);
						}
					}
				}
			}

			return result;
		}
	}
}
