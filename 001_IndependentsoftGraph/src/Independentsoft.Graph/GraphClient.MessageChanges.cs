/*
 * Fetches mail messages and message change sets for a mailbox over HTTP as part of GraphClient.
 * GetMessagesInternal builds a request URL from the service root, the user's path, an optional
 * folder segment and query text, sends a GET, and turns each item of the response's "value" array
 * into a Message. The public GetMessageChanges overloads only normalize arguments: they turn a
 * StandardMailboxFolder into its string form and wrap a string user id in a UserId. They then pass
 * along null for a missing link, user or query. Almost all of them funnel into the private
 * four-argument overload, which hands everything to GetMessageChangesInternal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private async Task<IList<Mails.Message>> GetMessagesInternal(string folderId, Users.UserId userId, QueryOptions.Query query)
        {
            // userId must be non-null because its Path is read here. With folderId "inbox" the
            // result is root + Path + "/mailFolders/inbox/messages". With a null folderId the
            // folder segment is dropped, giving root + Path + "/messages".
            string url = _serviceRootUrl + userId.Path + (folderId != null ? "/mailFolders/" + folderId : "") + "/messages";

            if (query != null)
            {
                // The query text is appended as-is with no separator added here, so any leading
                // '?' has to come from Query.ToString().
                url += query.ToString();
            }

            IList<Mails.Message> messages = new List<Mails.Message>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        // The error handler is awaited; if it returns instead of throwing,
                        // execution falls through and the error body is parsed like a normal
                        // response.
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The cast assumes the top-level JSON is an object; any other shape throws
                        // InvalidCastException.
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                        // Only the items in this one response are collected; no further page is
                        // requested here.
                        foreach (JsonValue value in jsonObject.GetArrayValues("value"))
                        {
                            messages.Add(new Mails.Message((JsonObject)value));
                        }
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// The link is forwarded with no folder, a default-constructed UserId and no query.
        /// </summary>
        public async Task<Mails.MessageChanges> GetMessageChanges(string nextLinkOrDeltaLink)
        {
            bool isNextLink = nextLinkOrDeltaLink?.StartsWith("http", StringComparison.OrdinalIgnoreCase) == true;

            // Unlike the folder-based overloads, this path never reaches the private four-argument
            // overload.
            return await GetMessageChangesInternal(nextLinkOrDeltaLink, null, new Users.UserId(), null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder)
        {
            // These null locals let the private overload be called with the same argument layout
            // as every other overload.
            string nextLinkOrDeltaLink = null;
            Users.UserId userId = null;

            return await GetMessageChanges(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), nextLinkOrDeltaLink, userId, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userId = null;

            return await GetMessageChanges(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userId = null;

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, string userId)
        {
            string nextLinkOrDeltaLink = null;
            // A string user id is wrapped in a new UserId before forwarding, so both user id forms
            // converge on the same call.
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), nextLinkOrDeltaLink, userIdObj, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, Users.UserId userId)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), nextLinkOrDeltaLink, userId, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, string userId)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userIdObj, null).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, Users.UserId userId)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// This overload has no folder and passes null as the folder straight to
        /// GetMessageChangesInternal, bypassing the private overload.
        /// </summary>
        public async Task<Mails.MessageChanges> GetMessageChanges(Users.UserId userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            bool isNextLink = false;

            return await GetMessageChangesInternal(nextLinkOrDeltaLink, null, userId, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, string userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), nextLinkOrDeltaLink, userIdObj, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, string userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;
            Users.UserId userIdObj = new Users.UserId(userId);

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userIdObj, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, Users.UserId userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        public async Task<Mails.MessageChanges> GetMessageChanges(string folderId, Users.UserId userId, QueryOptions.Query query)
        {
            string nextLinkOrDeltaLink = null;

            return await GetMessageChanges(folderId, nextLinkOrDeltaLink, userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// This is the convergence point for the folder-based overloads. GetMessageChangesInternal
        /// takes the link first and the folder second, the reverse of this method's parameter
        /// order, so the swap on the return line is intentional.
        /// </summary>
        private async Task<Mails.MessageChanges> GetMessageChanges(string folderId, string nextLinkOrDeltaLink, Users.UserId userId, QueryOptions.Query query)
        {
            bool isNextLink = nextLinkOrDeltaLink?.StartsWith("http", StringComparison.OrdinalIgnoreCase) == true;

            return await GetMessageChangesInternal(nextLinkOrDeltaLink, folderId, userId, query).ConfigureAwait(false);
        }
    }
}
