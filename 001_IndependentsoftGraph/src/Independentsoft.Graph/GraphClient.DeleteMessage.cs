/*
 * Deletes mail messages, inbox message rules and online meetings through HTTP DELETE requests.
 * Each operation has three public overloads: the no-user and string-id forms wrap their argument
 * in a UserId and forward to the UserId form, which calls a private core method. The core method
 * rejects a null item id, builds the URL from _serviceRootUrl, the UserId's Path and the id, and
 * sends it through SendAsync. Any non-success response goes to OnRequestError.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Uses a default-constructed UserId, so the URL's user segment is whatever that instance's
        /// Path yields.
        /// </summary>
        public async Task DeleteMessage(string messageId)
        {
            await DeleteMessage(messageId, new UserId()).ConfigureAwait(false);
        }
        public async Task DeleteMessage(string messageId, string userId)
        {
            await DeleteMessage(messageId, new UserId(userId)).ConfigureAwait(false);
        }
        public async Task DeleteMessage(string messageId, UserId userId)
        {
            await DeleteMessageCore(messageId, userId).ConfigureAwait(false);
        }
        private async Task DeleteMessageCore(string messageId, UserId userId)
        {
            // Null is rejected before any request is built, but an empty string is not and would
            // produce a URL ending in /messages/.
            if (messageId == null)
            {
                throw new ArgumentNullException(nameof(messageId));
            }

            // The id is inserted as given, without escaping: root R, Path P and id abc give R,
            // then P, then /messages/abc.
            string url = $"{_serviceRootUrl}{userId.Path}/messages/{messageId}";


            using HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Delete, url);
            using HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false);

            // On success nothing is read from the body, and the response is disposed when the
            // method returns.
            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                await OnRequestError(httpResponseMessage, url, null).ConfigureAwait(false);
            }
        }

        public async Task DeleteMessageRule(string ruleId)
        {
            await DeleteMessageRule(ruleId, new UserId()).ConfigureAwait(false);
        }

        public async Task DeleteMessageRule(string ruleId, string userId)
        {
            await DeleteMessageRule(ruleId, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteMessageRule(string ruleId, UserId userId)
        {
            await DeleteMessageRuleCore(ruleId, userId).ConfigureAwait(false);
        }

        private async Task DeleteMessageRuleCore(string ruleId, UserId userId)
        {
            if (ruleId == null)
            {
                throw new ArgumentNullException(nameof(ruleId));
            }

            // Rules are addressed under the inbox folder, so only inbox rules can be deleted here.
            string url = $"{_serviceRootUrl}{userId.Path}/mailFolders/inbox/messageRules/{ruleId}";

            using HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Delete, url);
            using HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false);

            if (!httpResponseMessage.IsSuccessStatusCode)
            {
                await OnRequestError(httpResponseMessage, url, null).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Follows the same overload chain as messages and rules.
        /// </summary>
        public async Task DeleteOnlineMeeting(string onlineMeetingId)
        {
            await DeleteOnlineMeeting(onlineMeetingId, new UserId()).ConfigureAwait(false);
        }

        public async Task DeleteOnlineMeeting(string onlineMeetingId, string userId)
        {
            await DeleteOnlineMeeting(onlineMeetingId, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteOnlineMeeting(string onlineMeetingId, UserId userId)
        {
            await DeleteOnlineMeetingCore(onlineMeetingId, userId).ConfigureAwait(false);
        }
    }
}
