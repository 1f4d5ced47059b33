/*
 * Fetches contacts for a user, optionally scoped by a group id and query, as a list. Each public
 * overload normalizes its arguments (wrapping string ids in UserId and supplying null for omitted
 * ones) and funnels into GetContactsCore. The core builds the request URL, sends a GET, and turns
 * the "value" array of the JSON reply into Contact objects.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Sites.Lists;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Webhooks;
using File = Independentsoft.Graph.Files.File;


namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Contact>> GetContacts(string groupId, QueryOptions.Query query)
        {
            // Supplies a parameterless UserId so a group id and query can be given without naming
            // a user.
            return await GetContacts(groupId, new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(UserId userId)
        {
            return await GetContacts(userId, null).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(UserId userId, QueryOptions.Query query)
        {
            // A null group id leaves the choice of URL to GetUserContactsUrl with only the user id
            // set.
            return await GetContacts(null, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(string groupId, string userId)
        {
            return await GetContacts(groupId, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(string groupId, UserId userId)
        {
            return await GetContacts(groupId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(string groupId, string userId, QueryOptions.Query query)
        {
            return await GetContacts(groupId, new UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(string groupId, UserId userId, QueryOptions.Query query)
        {
            return await GetContactsCore(userId, groupId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Parameter order differs from the public overloads (user first, then group), so callers
        /// must not swap them.
        /// </summary>
        private async Task<IList<Contact>> GetContactsCore(UserId userId, string groupId, QueryOptions.Query query)
        {
            string url = GetUserContactsUrl(userId, groupId);

            if (query != null)
            {
                // The query is appended by string concatenation, so its string form must already
                // be a valid URL suffix.
                url += query;
            }

            List<Contact> contacts = new List<Contact>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await ProcessErrorAsync(response, url, null).ConfigureAwait(false);
                        // The empty list is returned only if ProcessErrorAsync returns instead of
                        // throwing.
                        return contacts;
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        var responseObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                        // A reply that parses to null yields an empty list rather than an error.
                        if (responseObject != null)
                        {
                            foreach (JsonValue value in responseObject.GetArrayValues("value"))
                            {
                                // Each array element is cast to JsonObject, so a non-object
                                // element would throw InvalidCastException here.
                                Contact contact = new Contact((JsonObject)value);
                                contacts.Add(contact);
                            }
                        }
                    }
                }
            }

            return contacts;
        }

        public async Task<IList<Group>> GetDeletedGroups()
        {
            // Delegates with a null argument so no query options are applied.
            return await GetDeletedGroups(null).ConfigureAwait(false);
        }
    }
}
