using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json;
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents GraphClient.
    /// </summary>
    public partial class GraphClient
    {
        private async Task SendDraftMessage(string messageId, Users.UserId user)
        {
            if (messageId == null)
            {
                throw new ArgumentNullException("messageId");
            }

            string uri = _serviceRootUrl + (user ?? new UserId()).Path + "/messages/" + messageId + "/send";

            using (var request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the specified message.
        /// </summary>
        /// <param name="message">The message to send.</param>
        /// <param name="saveToSentItems">Whether the message is saved in Sent Items.</param>
        /// <param name="user">Optional parameters.</param>
        public async Task SendMail(Message message, bool saveToSentItems, Users.UserId user = null)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            string saveToSentItemsValue = saveToSentItems ? "true" : "false";

            string uri = _serviceRootUrl + (user ?? new UserId()).Path + "/sendMail";
            string content = "{\"message\":" + message.ToCreateJson() + ",\"saveToSentItems\":" + saveToSentItemsValue + "}";

            using (var request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(httpResponseMessage, uri, content).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the specified MIME message. You can send mail without needing to first create a message in the mailbox.
        /// </summary>
        /// <param name="mimeMessage">Mime Message</param>
        public async Task SendMimeMessage(string mimeMessage)
        {
            await SendMimeMessage(mimeMessage, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the specified MIME message from the specified user.
        /// </summary>
        /// <param name="mimeMessage">Mime Message</param>
        /// <param name="sendFromUser">Sender.</param>
        public async Task SendMimeMessage(string mimeMessage, string sendFromUser)
        {
            await SendMimeMessage(mimeMessage, new UserId(sendFromUser)).ConfigureAwait(false);
        }

        /// <summary>
        /// Sends the specified MIME message. You can send mail without needing to first create a message in the mailbox.
        /// </summary>
        /// <param name="mimeMessage">Mime Message</param>
        /// <param name="user">Optional parameters.</param>
        public async Task SendMimeMessage(string mimeMessage, Users.UserId user = null)
        {
            if (mimeMessage == null)
            {
                throw new ArgumentNullException("mimeMessage");
            }

            string uri = _serviceRootUrl + (user ?? new UserId()).Path + "/sendMail";
            string content = Convert.ToBase64String(Encoding.UTF8.GetBytes(mimeMessage));

            using (var request = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "text/plain");

                using (HttpResponseMessage httpResponseMessage = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!httpResponseMessage.IsSuccessStatusCode)
                    {
                        await OnRequestError(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }
        }
    }
}
