/*
 * Fetches one user, or a set of user changes, from the service with an HTTP GET and turns the JSON
 * reply into a User or UserChanges object. Each public overload passes its arguments on to a
 * private async worker. The two workers shown build the URL, send the request through
 * SendRequestAsync and parse a successful body with JsonParser. A failed status is handed to
 * CheckResponseExceptionAsync. Each worker disposes both the request and the response before
 * returning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Gets one user with the specified user id
        /// </summary>
        /// <param name="id">The unique user id</param>
        /// <returns>User object with the specified user id or null if not found</returns>
        public async Task<User> GetUser(UserId id)
        {
            return await GetUserInternalAsync(id).ConfigureAwait(false);
        }

        private async Task<User> GetUserInternalAsync(UserId id)
        {
            string url = CreateUsersUrl(id);
            // Stays null if the parser yields null, or if CheckResponseExceptionAsync returns
            // without throwing for a failed status; the caller then receives null.
            User user = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                HttpResponseMessage response = null;

                try
                {
                    response = await SendRequestAsync(request).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            // A null parse result passes this cast as null, but any other
                            // non-JsonObject top-level value, such as an array, makes the cast
                            // throw InvalidCastException.
                            JsonObject document = (JsonObject)parser.Parse();

                            if (document != null)
                            {
                                user = new User(document);
                            }
                        }
                    }
                    else
                    {
                        await CheckResponseExceptionAsync(response, url, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    // Disposing in finally frees the response even when parsing or the error check
                    // throws; the outer using separately disposes the request.
                    if (response != null)
                    {
                        response.Dispose();
                    }
                }
            }

            return user;
        }

        /// <summary>
        /// Gets all users
        /// </summary>
        /// <returns>List of User objects</returns>
        public async Task<IList<User>> GetUsers()
        {
            // The cast binds the null to the QueryOptions.Query overload, so a call with no
            // arguments means a query with no options.
            return await GetUsers((QueryOptions.Query)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets all users with the specified query options
        /// </summary>
        /// <param name="queryOptions">Inline query object</param>
        /// <returns>List of User objects</returns>
        public async Task<IList<User>> GetUsers(QueryOptions.Query queryOptions)
        {
            return await GetUsersInternalAsync(queryOptions).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets user changes
        /// </summary>
        /// <returns>UserChanges object</returns>
        public async Task<UserChanges> GetUserChanges()
        {
            return await GetUserChangesInternalAsync(null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets user changes
        /// </summary>
        /// <param name="queryOptions">Inline query object</param>
        /// <returns>UserChanges object</returns>
        public async Task<UserChanges> GetUserChanges(QueryOptions.Query queryOptions)
        {
            return await GetUserChangesInternalAsync(null, queryOptions).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets user changes
        /// </summary>
        /// <param name="token">Change tracking token</param>
        /// <returns>UserChanges object</returns>
        public async Task<UserChanges> GetUserChanges(string token)
        {
            return await GetUserChangesInternalAsync(token, null).ConfigureAwait(false);
        }

        /// <summary>
        /// At most one of the two arguments is used: a non-null token wins and queryOptions is then
        /// ignored.
        /// </summary>
        private async Task<UserChanges> GetUserChangesInternalAsync(string token, QueryOptions.Query queryOptions)
        {
            string url = "";

            if (token != null)
            {
                // The token is sent verbatim as the whole request URL, so it must already be a
                // complete address that the request and SendRequestAsync accept.
                url = token;
            }
            else
            {
                url = CreateUserChangesUrl();

                if (queryOptions != null)
                {
                    // The query string is appended as-is with no separator added here, so the text
                    // from ToString must supply its own leading characters.
                    url += queryOptions.ToString();
                }
            }

            // Stays null when the parser yields null or when a failed status does not lead to an
            // exception.
            UserChanges changes = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                HttpResponseMessage response = null;

                try
                {
                    response = await SendRequestAsync(request).ConfigureAwait(false);

                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject document = (JsonObject)parser.Parse();

                            if (document != null)
                            {
                                changes = new UserChanges(document);
                            }
                        }
                    }
                    else
                    {
                        // The URL passed here is the final one, whether it came from the token or
                        // was built from the base URL plus the query.
                        await CheckResponseExceptionAsync(response, url, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    if (response != null)
                    {
                        response.Dispose();
                    }
                }
            }

            // Callers must check for null before reading the changes.
            return changes;
        }
    }
}
