/*
 * Sends reply requests for mail messages through Microsoft Graph. One overload posts directly to a
 * message's Reply endpoint under a given resource path, with no request body, and can set the
 * client's workbook session id first. The remaining overloads fill in any omitted arguments and
 * end in the four-argument form, which passes everything to ReplyToMessage. Failed responses go to
 * OnRequestError.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Example of the URI built here: message id "m1" under a resource whose Path is "/users/u"
        /// becomes the service root followed by "/users/u/messages/m1/Reply".
        /// </summary>
        public async Task ReplyTo(string messageId, ResourceId resourceId, string workbookSessionId)
        {
            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            string requestUri = _serviceRootUrl + resourceId.Path + "/messages/" + messageId + "/Reply";

            // A null session id leaves WorkbookSessionId as it was rather than clearing it.
            if (workbookSessionId != null)
            {
                WorkbookSessionId = workbookSessionId;
            }

            using (HttpRequestMessage httpWebRequest = new HttpRequestMessage(HttpMethod.Post, requestUri))
            {
                // The using blocks dispose the response and the request when this call ends, even
                // if OnRequestError throws.
                using (HttpResponseMessage response = await SendAsync(httpWebRequest).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, requestUri, null).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// When an argument is left out, the comment and message become null and the user is a new
        /// UserId, so each of these overloads reaches the four-argument form.
        /// </summary>
        public async Task ReplyTo(string messageId)
        {
            await ReplyTo(messageId, (string)null, (Independentsoft.Graph.Mails.Message)null, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task ReplyTo(string messageId, string comment)
        {
            await ReplyTo(messageId, comment, (Independentsoft.Graph.Mails.Message)null, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task ReplyTo(string messageId, Independentsoft.Graph.Mails.Message message)
        {
            await ReplyTo(messageId, (string)null, message).ConfigureAwait(false);
        }

        public async Task ReplyTo(string messageId, string comment, Independentsoft.Graph.Mails.Message message)
        {
            await ReplyTo(messageId, comment, message, new Independentsoft.Graph.Users.UserId()).ConfigureAwait(false);
        }

        public async Task ReplyTo(string messageId, Independentsoft.Graph.Users.UserId userId)
        {
            await ReplyTo(messageId, (string)null, (Independentsoft.Graph.Mails.Message)null, userId).ConfigureAwait(false);
        }

        public async Task ReplyTo(string messageId, string comment, Independentsoft.Graph.Users.UserId userId)
        {
            await ReplyTo(messageId, comment, (Independentsoft.Graph.Mails.Message)null, userId).ConfigureAwait(false);
        }

        public async Task ReplyTo(string messageId, Independentsoft.Graph.Mails.Message message, Independentsoft.Graph.Users.UserId userId)
        {
            await ReplyTo(messageId, (string)null, message, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// This is the only overload here that calls ReplyToMessage, so the request for these
        /// overloads is built there.
        /// </summary>
        public async Task ReplyTo(string messageId, string comment, Independentsoft.Graph.Mails.Message message, Independentsoft.Graph.Users.UserId userId)
        {
            await ReplyToMessage(messageId, comment, message, userId).ConfigureAwait(false);
        }

        private string workbookSessionId;

    }
}
