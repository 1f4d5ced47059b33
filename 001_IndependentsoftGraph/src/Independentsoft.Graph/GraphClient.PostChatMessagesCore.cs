/*
 * Sends chat messages to Microsoft Graph by HTTP POST: one method posts into a team channel, one
 * posts a reply under an existing channel message, and one posts into a chat. Each follows the
 * same steps: reject null arguments, build the URL from _serviceRootUrl and the ids, serialize the
 * message with ToCreateJson, send it through SendAsync, then either parse the response JSON into a
 * new ChatMessage or hand the response, URL and request body to OnRequestError. The returned value
 * is null unless a successful response parses to a non-null object.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		/// <summary>
		/// Posts to {root}/teams/{teamId}/channels/{channelId}/messages; for teamId "t1" and
		/// channelId "c1" the path ends in /teams/t1/channels/c1/messages. Ids are concatenated
		/// exactly as given.
		/// </summary>
		private async Task<ChatMessage> CreateChatMessageCoreAsync(string teamId, string channelId, ChatMessage chatMessage)
		{
			if (teamId == null)
			{
				throw new ArgumentNullException("teamId");
			}

			if (channelId == null)
			{
				throw new ArgumentNullException("channelId");
			}

			if (chatMessage == null)
			{
                throw new ArgumentNullException("chatMessage");
			}

            string url = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages";
            string json = chatMessage.ToCreateJson();

            ChatMessage result = null;

			// The using blocks dispose the request and response only after the body has been read,
			// so the returned ChatMessage is built before disposal.
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream inputStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The parsed root is cast to JsonObject, so a response whose top-level
                            // JSON is not an object throws InvalidCastException rather than
                            // returning null.
                            JsonObject jsonResult = (JsonObject)(new JsonParser(new StreamReader(inputStream)).Parse());

                            if (jsonResult != null)
                            {
                                result = new ChatMessage(jsonResult);
                            }
                        }
                    }
                    else
                    {
                        // The request body is passed along with the URL for error reporting; if
                        // OnRequestError returns without throwing, the method falls through and
                        // returns null.
                        await OnRequestError(response, url, json).ConfigureAwait(false);
                    }
                }
			}

            return result;
		}

		/// <summary>
		/// Posts a reply under messageId to
		/// {root}/teams/{teamId}/channels/{channelId}/messages/{messageId}/replies; all four
		/// arguments are checked for null before any request is built.
		/// </summary>
		private async Task<ChatMessage> ReplyChatMessageCoreAsync(string teamId, string channelId, string messageId, ChatMessage replyChatMessage)
		{
			if (teamId == null)
			{
				throw new ArgumentNullException("teamId");
			}

			if (channelId == null)
			{
				throw new ArgumentNullException("channelId");
			}

			if (messageId == null)
			{
				throw new ArgumentNullException("messageId");
			}

			if (replyChatMessage == null)
			{
                throw new ArgumentNullException("replyChatMessage");
			}

            string url = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId + "/messages/" + messageId + "/replies";
            string json = replyChatMessage.ToCreateJson();

            ChatMessage result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream inputStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonResult = (JsonObject)(new JsonParser(new StreamReader(inputStream)).Parse());

                            if (jsonResult != null)
                            {
                                result = new ChatMessage(jsonResult);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, json).ConfigureAwait(false);
                    }
                }
			}

            return result;
		}
    

		/// <summary>
		/// Chat variant: the URL is {root}/chats/{chatId}/messages, with no team or channel
		/// segment, and both public CreateChatMessageAsync overloads reach it.
		/// </summary>
		private async Task<ChatMessage> CreateChatMessageCoreAsync(string chatId, ChatMessage chatMessage)
		{
			if (chatId == null)
			{
				throw new ArgumentNullException("chatId");
			}

			if (chatMessage == null)
			{
                throw new ArgumentNullException("chatMessage");
			}

            string url = _serviceRootUrl + "/chats/" + chatId + "/messages";
            string json = chatMessage.ToCreateJson();

            ChatMessage result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream inputStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonResult = (JsonObject)(new JsonParser(new StreamReader(inputStream)).Parse());

                            if (jsonResult != null)
                            {
                                result = new ChatMessage(jsonResult);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, json).ConfigureAwait(false);
                    }
                }
			}

            return result;
		}
    }
}
