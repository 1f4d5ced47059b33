using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a Microsoft Graph API client.
	/// </summary>
	public partial class GraphClient
	{
        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="message">
        /// The new value for the message object.
        /// </param>
        /// <returns> Asynchronous result of Message. </returns>
        public async Task<Message> UpdateMessage(Message message)
        {
            return await UpdateMessage(message, null, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="message">
        /// The new value for the message object.
        /// </param>
        /// <param name="selectProperties">
        /// Used to specify a subset of properties to return.
        /// </param>
        /// <returns> Asynchronous result of Message. </returns>
        public async Task<Message> UpdateMessage(Message message, IList<string> selectProperties)
        {
            return await UpdateMessage(message, selectProperties, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="message">
        /// The new value for the message object.
        /// </param>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <returns> Asynchronous result of Message. </returns>
        public async Task<Message> UpdateMessage(Message message, string userId)
        {
            return await UpdateMessage(message, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="message">
        /// The new value for the message object.
        /// </param>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <returns> Asynchronous result of Message. </returns>
        public async Task<Message> UpdateMessage(Message message, UserId userId)
        {
            return await UpdateMessage(message, null, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="message">
        /// The new value for the message object.
        /// </param>
        /// <param name="selectProperties">
        /// Used to specify a subset of properties to return.
        /// </param>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <returns> Asynchronous result of Message. </returns>
        public async Task<Message> UpdateMessage(Message message, IList<string> selectProperties, UserId userId)
        {
            return await UpdateMessageCore(message, selectProperties, userId).ConfigureAwait(false);
        }

        private async Task<Message> UpdateMessageCore(Message message, IList<string> selectProperties, UserId userId)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            else if (message.Id == null)
            {
                throw new NullReferenceException("Id");
            }

            string resourcePath = _serviceRootUrl + userId.Path + "/messages/" + message.Id;
            string json = message.ToUpdateJson(selectProperties);

            Message updatedMessage = null;

            using (var request = new HttpRequestMessage(new HttpMethod("PATCH"), resourcePath))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                updatedMessage = new Message(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, resourcePath, json).ConfigureAwait(false);
                    }
                }
            }

            return updatedMessage;
        }

        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="messageRule">
        /// The new value for the message rule object.
        /// </param>
        /// <returns> Asynchronous result of MessageRule. </returns>
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule)
        {
            return await UpdateMessageRule(messageRule, null, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="messageRule">
        /// The new value for the message rule object.
        /// </param>
        /// <param name="selectProperties">
        /// Used to specify a subset of properties to return.
        /// </param>
        /// <returns> Asynchronous result of MessageRule. </returns>
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, IList<string> selectProperties)
        {
            return await UpdateMessageRule(messageRule, selectProperties, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Updates the metadata for an item inside of work or school account mail store.
        /// </summary>
        /// <param name="messageRule">
        /// The new value for the message rule object.
        /// </param>
        /// <param name="userId">
        /// The user id.
        /// </param>
        /// <returns> Asynchronous result of MessageRule. </returns>
        public async Task<MessageRule> UpdateMessageRule(MessageRule messageRule, string userId)
        {
            return await UpdateMessageRule(messageRule, new UserId(userId)).ConfigureAwait(false);
        }
	}
}
