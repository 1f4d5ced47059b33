/*
 * Reads a user's contact changes from the contacts delta endpoint and lists contact folders
 * through a chain of overloads. GetContactChanges sends one GET, parses the JSON body into a
 * ContactChanges object on success, and passes failed responses to ProcessErrorAsync. Each
 * GetContactFolders overload fills in defaults (a new UserId, a null link or a null query) and
 * forwards the call. Every chain ends at the overload that takes a link, a UserId and a Query.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;

using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Authentication;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Conversations;
using Independentsoft.Graph.Calendars;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<ContactChanges> GetContactChanges(string url, Query query)
		{
			// A non-null url is sent as given, so a link taken from an earlier delta response can
			// be followed directly.
			string requestPath = url;			
			
			if(requestPath == null )
            {
				requestPath = GetUserPath() + "/contacts/delta";
			}
            ContactChanges result = null;
            // The query is appended only when the path was built here. When the caller supplies a
            // url, the query is ignored.
            if (query != null && url == null)
            {
				requestPath += query.ToString();
			}
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestPath))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject parser = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							// If parsing yields null, result stays null and the method returns
							// null.
							if (parser != null)
							{
								result = new ContactChanges(parser);
							}
						}						
					}
					else
					{
						// A non-success status builds no ContactChanges, so the method returns
						// null unless ProcessErrorAsync throws.
						await ProcessErrorAsync(response, requestPath, null).ConfigureAwait(false);
                    }
				}					
			}

			return result;
		}
		
        public async Task<IList<ContactFolder>> GetContactFolders()
        {
            // These four overloads pass a UserId made with no argument in place of a caller-given
            // user.
            return await this.GetContactFolders(new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string nextLink)
        {
            return await this.GetContactFolders(nextLink, new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(Query query)
        {
            return await this.GetContactFolders(new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string nextLink, Query query)
        {
            return await this.GetContactFolders(nextLink, new UserId(), query).ConfigureAwait(false);
        }



        public async Task<IList<ContactFolder>> GetContactFolders(UserId userId)
        {
			return await this.GetContactFolders(userId, (Query)null).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(UserId userId, Query query)
        {
            return await this.GetContactFolders((string)null, userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// A string user id is wrapped in a UserId so both id forms take the same path.
        /// </summary>
        public async Task<IList<ContactFolder>> GetContactFolders(string nextLink, string userId)
        {
            return await this.GetContactFolders(nextLink, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string nextLink, string userId, Query query)
        {
            return await this.GetContactFolders(nextLink, new UserId(userId), query).ConfigureAwait(false);
        }

        public async Task<IList<ContactFolder>> GetContactFolders(string nextLink, UserId userId)
        {
            // Completes the chain: the call (link, userId) becomes (link, userId, null).
            return await this.GetContactFolders(nextLink, userId, null).ConfigureAwait(false);
        }
    }
}
