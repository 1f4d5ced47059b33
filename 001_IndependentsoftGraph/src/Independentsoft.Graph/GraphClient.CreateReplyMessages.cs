/*
 * Creates reply and reply-all messages for an existing mail message through the Graph service.
 * Each public overload passes null for any argument it omits and forwards to one of two private
 * builders. A builder forms the URL from the service root, the user's path (or "/me" when no user
 * is given), the message id and the createReply or createReplyAll action. It then puts the
 * optional new body and update message into a request object. executeCreateMessageRequest
 * serializes and posts that object, hands non-success responses to OnRequestError, and turns the
 * returned JSON into a Message.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using System.Net.Http;
using Independentsoft.Json.Parser;
using Message = Independentsoft.Graph.Mails.Message;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Reply-all offers six overloads; unlike the reply set it has none taking only a message
        /// id or an id plus new body.
        /// </summary>
        public async Task<Message> CreateReplyToAllMessage(string messageId, Message updateMessage)
        {
            return await createReplyToAllMessage(messageId, null, updateMessage, null);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, string newBody, Message updateMessage)
        {
            return await createReplyToAllMessage(messageId, newBody, updateMessage, null);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, UserId userId)
        {
            return await createReplyToAllMessage(messageId, null, null, userId);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, string newBody, UserId userId)
        {
            return await createReplyToAllMessage(messageId, newBody, null, userId);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, Message updateMessage, UserId userId)
        {
            return await createReplyToAllMessage(messageId, null, updateMessage, userId);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            return await createReplyToAllMessage(messageId, newBody, updateMessage, userId);
        }

        /// <summary>
        /// With userId null and messageId "abc", the URL becomes the service root followed by
        /// "/me/messages/abc/createReplyAll"; the id is appended exactly as given.
        /// </summary>
        private async Task<Message> createReplyToAllMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            string requestUrl = _serviceRootUrl;

            // A supplied UserId contributes its own Path segment in place of "/me", so the same
            // action can target another mailbox.
            if (userId != null)
            {
                requestUrl = requestUrl + userId.Path;
            }
            else
            {
                requestUrl = requestUrl + "/me";
            }

            requestUrl += "/messages/" + messageId + "/createReplyAll";

            // Both payload fields may be null; the overloads rely on the request object's
            // serialization to handle whichever parts were omitted.
            var message = new CreateReplyAllRequest();
            message.NewBody = newBody;
            message.UpdateMessage = updateMessage;

            return await executeCreateMessageRequest(requestUrl, HttpMethod.Post, message).ConfigureAwait(false);
        }

        /// <summary>
        /// The reply set has eight overloads, two more than reply-all, adding forms with just an id
        /// and with an id plus new body.
        /// </summary>
        public async Task<Mails.Message> CreateReplyToMessage(string messageId)
        {
            return await createReplyToMessage(messageId, null, null, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody)
        {
            return await createReplyToMessage(messageId, newBody, null, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, Message updateMessage)
        {
            return await createReplyToMessage(messageId, null, updateMessage, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody, Message updateMessage)
        {
            return await createReplyToMessage(messageId, newBody, updateMessage, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, UserId userId)
        {
            return await createReplyToMessage(messageId, null, null, userId);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody, UserId userId)
        {
            return await createReplyToMessage(messageId, newBody, null, userId);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, Message updateMessage, UserId userId)
        {
            return await createReplyToMessage(messageId, null, updateMessage, userId);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            return await createReplyToMessage(messageId, newBody, updateMessage, userId);
        }

        private async Task<Mails.Message> createReplyToMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            string requestUrl = _serviceRootUrl;

            if (userId != null)
            {
                requestUrl = requestUrl + userId.Path;
            }
            else
            {
                requestUrl = requestUrl + "/me";
            }

            // Differs from the reply-all builder only in this action name and the request type
            // built below.
            requestUrl += "/messages/" + messageId + "/createReply";

            var message = new CreateReplyRequest();
            message.NewBody = newBody;
            message.UpdateMessage = updateMessage;

            return await executeCreateMessageRequest(requestUrl, HttpMethod.Post, message).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared by both builders; any ICreatable works, since only its ToCreateJson output is
        /// sent.
        /// </summary>
        private async Task<Message> executeCreateMessageRequest(string requestUrl, HttpMethod method, ICreatable request)
        {
            // Serialized once up front so the identical text can be sent and also passed to the
            // error handler.
            string body = request.ToCreateJson();

            // The using blocks dispose the request and the response, including its content, once
            // the result has been parsed.
            using (HttpRequestMessage requestMessage = new HttpRequestMessage(method, requestUrl))
            {
                requestMessage.Content = new StringContent(body, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(requestMessage).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // Receives the URL and sent body for context; if it returns without
                        // throwing, the response body is still parsed below.
                        await OnRequestError(response, requestUrl, body).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The parsed root is cast to JsonObject, so the service's reply must be a
                        // JSON object or null.
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                        // A null parse result gives null rather than an empty Message.
                        return jsonObject != null ? new Message(jsonObject) : null;
                    }
                }
            }
        }
    }
}
