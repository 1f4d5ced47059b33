/*
 * Reads a user's mailbox settings and mail folders over HTTP GET, and forwards message lookups to
 * a fuller GetMessage overload. Each request builds its URL from _serviceRootUrl plus the UserId
 * path and sends it through SendAsync. A successful body is parsed by JsonParser into a JsonObject
 * and wrapped in model types, while a failed status goes to OnRequestError instead. When no user
 * is given, the public overloads fall back to a parameterless UserId.
 */
using System.Net.Http;
using System.Collections.Generic;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using System.IO;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<MailboxSettings> GetMailboxSettings()
        {
            // The parameterless UserId decides which user path is used; the settings and message
            // overloads that take no user share this default.
            return await GetMailboxSettings(new UserId()).ConfigureAwait(false);
        }

        public async Task<MailboxSettings> GetMailboxSettings(string email)
        {
            return await GetMailboxSettings(new UserId(email)).ConfigureAwait(false);
        }

        public async Task<MailboxSettings> GetMailboxSettings(UserId userId)
        {
            return await GetMailboxSettingsInternal(userId).ConfigureAwait(false);
        }

        private async Task<MailboxSettings> GetMailboxSettingsInternal(UserId userId)
        {
            // For example, a Path of "/users/x" yields the root followed by
            // "/users/x/mailboxSettings"; no query string is added here.
            string url = _serviceRootUrl + userId.Path + "/mailboxSettings";
            // This stays null if the parser yields null, or if the status fails and OnRequestError
            // returns.
            MailboxSettings mailboxSettings = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The body must parse to a JSON object at its root, or this cast
                            // throws.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                mailboxSettings = new MailboxSettings(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return mailboxSettings;
        }

        public async Task<IList<MailFolder>> GetMailFolders(UserId userId, Query query)
        {
            string url = _serviceRootUrl + userId.Path + "/mailFolders";

            // A null query leaves the URL bare; otherwise query.ToString() is appended unchanged,
            // so any separator must come from that string.
            if (query != null)
            {
                url += query.ToString();
            }

            // The list starts empty, so a failed request or a null parse returns an empty list
            // rather than null.
            IList<MailFolder> mailFolders = new List<MailFolder>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the array named by atj.qum(31983) is cast to
                                // JsonObject before being wrapped.
                                foreach (JsonValue value in jsonObject.GetArrayValues(atj.qum(31983)))
                                {
                                    MailFolder mailFolder = new MailFolder((JsonObject)value);
                                    mailFolders.Add(mailFolder);
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return mailFolders;
        }

        public async Task<Message> GetMessage(string messageId, Query query)
        {
            // Uses a parameterless UserId and passes the query on to the three-argument overload.
            return await GetMessage(messageId, new UserId(), query).ConfigureAwait(false);
        }

        public async Task<Message> GetMessage(string messageId)
        {
            // The cast fixes which overload the null argument binds to.
            return await GetMessage(messageId, new UserId(), (Query)null).ConfigureAwait(false);
        }
    }
}
