/*
 * Exposes overloads that create a reply draft for an existing message, and also one
 * CreateSharingLink overload that passes a null ResourceId. Each reply overload fills in missing
 * arguments (null comment, null message, a new UserId) and forwards until the four-argument public
 * overload hands off to the private core. The core builds a POST URL from the impersonated user's
 * messages URL, the message id and the reply action, and assembles a body from the optional
 * message and comment. It then sends the request and turns a successful JSON response into a
 * Message. On a failure status it awaits OnRequestError and, if that returns, yields null.
 */
using System;
using System.IO;
using System.Net.Http;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId)
        {
            // A fresh UserId is passed when the caller gives none, so every path supplies a
            // non-null UserId to GetMessagesUrl.
            return await this.CreateReplyToMessage(messageId, null, (Mails.Message)null, new Independentsoft.Graph.Users.UserId())
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId, string comment)
        {
            return await this.CreateReplyToMessage(messageId, comment, (Mails.Message)null, new Independentsoft.Graph.Users.UserId())
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId, Mails.Message message)
        {
            // Goes through the three-argument overload, which adds the default UserId.
            return await this.CreateReplyToMessage(messageId, null, message)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId, string comment, Mails.Message message) { 
            return await this.CreateReplyToMessage(messageId, comment, message, new Independentsoft.Graph.Users.UserId())
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId, UserId impersonatedUserId)
        {
            return await this.CreateReplyToMessage(messageId, null, (Mails.Message)null, impersonatedUserId)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId, string comment, UserId impersonatedUserId)
        {
            return await this.CreateReplyToMessage(messageId, comment, (Mails.Message)null, impersonatedUserId)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId, Mails.Message message, UserId impersonatedUserId)
        {
            return await this.CreateReplyToMessage(messageId, null, message, impersonatedUserId)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        /// <summary>
        /// Every public reply overload ends up here, and this one only forwards to the core.
        /// </summary>
        public async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessage(string messageId, string comment, Mails.Message message, UserId impersonatedUserId)
        {
            return await this.CreateReplyToMessageCore(messageId, comment, message, impersonatedUserId)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        public async System.Threading.Tasks.Task<Files.SharingPermission> CreateSharingLink(SharingLink link, string itemId)
        {
            // Delegates to the three-argument overload with a null ResourceId.
            return await this.CreateSharingLink(link, itemId, (ResourceId)null)
                .ConfigureAwait(continueOnCapturedContext: false);
        }

        private async System.Threading.Tasks.Task<Mails.Message> CreateReplyToMessageCore(string messageId, string comment, Mails.Message message, UserId impersonatedUserId)
        {
            // Only messageId is checked; comment and message are optional and are simply left out
            // of the body when null.
            if (messageId == null)
            {
                throw new System.ArgumentNullException(Strings.messageId);
            }

            // The URL segments are concatenated in a fixed order: user messages URL, email
            // controller, message id, reply action.
            string empty = string.Concat(GetMessagesUrl(impersonatedUserId), Strings.controllerEmail, messageId, Strings.createReply);
            string empty2 = Strings.emptyString;
            // The message fragment is appended before the comment fragment, so with both present
            // the body keeps that order.
            if (message != null)
            {
                empty2 += asv.pps(Strings.message, message);
            }

            if (comment != null)
            {
                empty2 += asv.ppu(Strings.comment, comment);
            }

            // TrimEnd removes every trailing comma so the last fragment does not leave one before
            // the closing token. With both arguments null, the body is just the empty string
            // followed by the closing token.
            empty2 = empty2.TrimEnd(',');
            empty2 += Strings.colonClosingBracket;
            Mails.Message result = null;
            // Disposed in the finally block, so the request is released even if sending or parsing
            // throws.
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, empty);
            try
            {
                request.Content = new StringContent(empty2, RequestEncoding, Strings.odataMetadataMinimal);
                HttpResponseMessage res = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
                using HttpResponseMessage response = res;
                if (response.IsSuccessStatusCode)
                {
                    using Stream sr = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false);
                    // The cast throws if the top-level JSON value is not an object.
                    Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(sr)).Parse();
                    // A null parse result leaves result null instead of building an empty Message.
                    if (jsonObject != null)
                    {
                        result = new Mails.Message(jsonObject);
                    }
                }
                else
                {
                    // The error handler receives the URL and the body so the failed request can be
                    // reported.
                    await GraphClient.OnRequestError(response, empty, empty2).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            finally
            {
                ((System.IDisposable)request)?.Dispose();
            }

            // Null here means a non-success status that OnRequestError did not turn into an
            // exception, or a successful response that parsed to null.
            return result;
        }
    }
}
