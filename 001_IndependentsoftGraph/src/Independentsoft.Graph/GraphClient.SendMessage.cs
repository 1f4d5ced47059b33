/*
 * Sends messages in two ways. A Teams chat message is posted as JSON to the chat's messages
 * collection, and the parsed reply is returned. The mail overloads fill in defaults and funnel
 * into one full overload: a message id goes to SendDraftMessage, and a Message goes through
 * SendNewMessage to SendMail. A missing user id becomes a default-constructed UserId, and
 * saveToSentItems defaults to true.
 */
using System;
using System.IO;
using System.Net.Http;
using Independentsoft.Json.Parser;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;


#pragma warning disable CA1028
#pragma warning disable CA1062

namespace  Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Null is returned in two cases: when the reply body parses to null, and when
		/// OnRequestError handles a failed status without throwing.
		/// </summary>
		public async Task<ChatMessage> SendMessage(String chatId, ChatMessage message)
		{
			if(chatId == null)
			{
				throw new ArgumentNullException(nameof(chatId));
			}

			if(message == null)
			{
				throw new ArgumentNullException(nameof(message));
			}

			// For example, chatId "abc" yields the service root followed by "/chats/abc/messages".
			String requestUrl = _serviceRootUrl + "/chats/" + chatId + "/messages";
            String requestContent = message.ToCreateJson();

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                // The same requestContent string is kept so that OnRequestError can report exactly
                // what was sent.
                requestMessage.Content = new StringContent(requestContent, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // If Parse returns null, the cast yields null. If it returns a
                            // non-object JSON value, the cast throws InvalidCastException.
                            JsonObject value = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();
                            if (value != null)
                            {
                                return new ChatMessage(value);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, requestUrl, requestContent).ConfigureAwait(false);
                    }
                }
            }

            return null;
		}

		/// <summary>
		/// This sends an existing draft by its id for a default-constructed UserId.
		/// </summary>
		public async Task SendMessage(String messageId)
		{
			await SendMessage(messageId, new UserId()).ConfigureAwait(false);
		}

		public async Task SendMessage(String messageId, String userId)
		{
			await SendMessage(messageId, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task SendMessage(String messageId, UserId userId)
		{
			await SendDraftMessage(messageId, userId).ConfigureAwait(false);
		}

		public async Task SendMessage(Message message)
		{
			await SendMessage(message, true).ConfigureAwait(false);
		}

		/// <summary>
		/// When saveToSentItems is false, it is forwarded unchanged to SendMail.
		/// </summary>
		public async Task SendMessage(Message message, bool saveToSentItems)
		{
			await SendMessage(message, saveToSentItems, new UserId()).ConfigureAwait(false);
		}

		public async Task SendMessage(Message message, String userId)
		{
			await SendMessage(message, true, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task SendMessage(Message message, bool saveToSentItems, String userId)
		{
			await SendMessage(message, saveToSentItems, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task SendMessage(Message message, UserId userId)
		{
			await SendMessage(message, true, userId).ConfigureAwait(false);
		}

		public async Task SendMessage(Message message, bool saveToSentItems, UserId userId)
		{
			await SendNewMessage(message, saveToSentItems, userId).ConfigureAwait(false);
		}

		private async Task SendNewMessage(Message message, bool saveToSentItems, UserId userId)
		{
			await SendMail(message, saveToSentItems, userId).ConfigureAwait(false);
		}
	}
}
