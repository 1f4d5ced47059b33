/*
 * Fetches a user's contact folders and single contacts over HTTP GET and turns the JSON replies
 * into ContactFolder and Contact objects. The shorter public overloads supply a new Users.UserId
 * or a null query and pass on to fuller overloads. Each fetching method builds a URI, sends it
 * through SendAsync and parses the body with JsonParser. A failed status is handed to
 * ProcessStatusCode, and if that call returns, the caller gets an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Independentsoft.Json.Parser;
using Independentsoft.Graph.Contacts;

namespace Independentsoft.Graph
{

    public partial class GraphClient
    {
		public async Task<IList<Contact>> GetContacts()
		{
            return await GetContacts(new Users.UserId()).ConfigureAwait(false);
		}

        public async Task<IList<ContactFolder>> GetContactFolders(string contactFolderId, Users.UserId userId)
        {
            // A null query means GetContactFoldersInternal appends nothing to the folder URI.
            return await GetContactFolders(contactFolderId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string contactFolderId, Users.UserId userId, QueryOptions.Query query)
        {
            return await GetContactFoldersInternal(contactFolderId, userId, query).ConfigureAwait(false);
        }

        private async Task<IList<ContactFolder>> GetContactFoldersInternal(string contactFolderId, Users.UserId userId, QueryOptions.Query query)
        {
            // The query's string form is concatenated straight onto the base URI, with no
            // separator inserted between them.
            string uri = GetContactFoldersUri(userId, contactFolderId);

            if (query != null)
            {
                uri += query.ToString();
            }

            // Created before the request, so any path that parses nothing still returns an empty
            // list rather than null.
            IList<ContactFolder> folders = new List<ContactFolder>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the body's top level is a JSON object; a body that
                            // parses to another kind fails the cast, while a null result skips the
                            // loop.
                            JsonObject responseEnvelope = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (responseEnvelope != null)
                            {                    
                                // A list response wraps its items in a "value" array, and each
                                // element becomes one folder in the order the server sent them.
                                foreach(JsonObject element in responseEnvelope.GetArrayValues("value"))
                                {
                                    ContactFolder folder = new ContactFolder(element);
                                    folders.Add(folder);
                                }
                                
                            }
                        }
                    }
                    else
                    {
                        // The URI is passed along so the status handling can refer to the request
                        // that failed.
                        await ProcessStatusCode(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return folders;
        }

        public async Task<IList<Contact>> GetContacts(QueryOptions.Query query)
        {
            return await GetContacts(new Users.UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(string folderId)
        {
            return await GetContacts(folderId, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<Contact> GetContact(string contactId, Users.UserId userId)
        {
            // Only contactId is checked here; userId goes to GetContactsUri unchecked.
            if (contactId == null)
            {
                throw new ArgumentNullException("contactId");
            }

            // The id is appended after a slash exactly as given, without escaping, so its text
            // becomes part of the path.
            string uri = GetContactsUri(userId) + "/" + contactId;
            Contact contact = null;
            
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject responseEnvelope = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (responseEnvelope != null)
                            {
                                // A single-item reply is the contact itself, so the whole envelope
                                // is wrapped instead of a "value" array.
                                contact = new Contact(responseEnvelope);
                            }
                        }
                    }
                    else
                    {
                        await ProcessStatusCode(response, uri, null).ConfigureAwait(false);
                    }
                }
            }
            
            // Stays null when the body parsed to null, or when the status failed and
            // ProcessStatusCode returned.
            return contact;
        }

        public async Task<IList<Contact>> GetContacts(string folderId, QueryOptions.Query query)
        {
            return await GetContacts(folderId, new Users.UserId(), query).ConfigureAwait(false);
        }
    }
}
