/*
 * Fetches a user's inbox message rules from the Graph service and adds shortcut overloads for
 * listing messages. Every GetMessageRules overload funnels into RequestMessageRules, which builds
 * the URL from the service root, the user's path and an optional query, sends a GET through
 * SendAsync, and turns each element of the JSON "value" array into a MessageRule. The GetMessages
 * overloads here only supply a default-constructed UserId or turn a standard folder into its
 * string id before handing off to other overloads.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<MessageRule>> GetMessageRules(UserId userId)
        {
            return await RequestMessageRules(userId, null).ConfigureAwait(false);
        }

        public async Task<IList<MessageRule>> GetMessageRules(string userId, QueryOptions.Query query)
        {
            return await GetMessageRules(new UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<MessageRule>> GetMessageRules(UserId userId, QueryOptions.Query query)
        {
            return await RequestMessageRules(userId, query).ConfigureAwait(false);
        }

        private async Task<IList<MessageRule>> RequestMessageRules(UserId userId, QueryOptions.Query query)
        {
            // The folder segment is fixed, so only rules on the inbox are requested, whatever
            // query is passed.
            string uri = _serviceRootUrl + userId.Path + "/mailFolders/inbox/messageRules";

            if (query != null)
            {
                // The query's string form is appended as it stands, with no separator added
                // between it and the path.
                uri += query.ToString();
            }

            IList<MessageRule> results = new List<MessageRule>();

            using (HttpRequestMessage httpRequestMessage = new(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    // On a failed status, OnRequestError is awaited; if it returns rather than
                    // throws, the caller gets the empty list.
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A null parse result casts to null and is skipped below, but a
                            // top-level value that is not an object makes the cast throw.
                            JsonObject? jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    // Each array element must be an object, or the cast throws.
                                    MessageRule messageRule = new((JsonObject)jsonValue);
                                    results.Add(messageRule);
                                }
                            }
                        }
                    }
                    else
                    {
                        await GraphClient.OnRequestError(httpResponseMessage, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return results;
        }

        public async Task<IList<Message>> GetMessages()
        {
            return await GetMessages(new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<Message>> GetMessages(QueryOptions.Query query)
        {
            return await GetMessages(new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Message>> GetMessages(StandardMailboxFolder folder)
        {
            // The enum is converted to its string id, so this goes through the folder-id overload
            // below.
            return await GetMessages(EnumStrings.StandardMailboxFolderToString(folder)).ConfigureAwait(false);
        }

        public async Task<IList<Message>> GetMessages(StandardMailboxFolder folder, QueryOptions.Query query)
        {
            return await GetMessages(EnumStrings.StandardMailboxFolderToString(folder), query).ConfigureAwait(false);
        }

        public async Task<IList<Message>> GetMessages(string folderId)
        {
            return await GetMessages(folderId, new UserId()).ConfigureAwait(false);
        }
    }
}
