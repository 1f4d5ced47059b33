/*
 * Wraps the user endpoints of a REST service rooted at _serviceRootUrl: create, update, delete,
 * fetch one, list all and read delta changes. Public overloads normalize their arguments (a string
 * id becomes a UserId, a missing option becomes null) and hand off to a private worker. Each
 * worker waits on the shared semaphoreSlim, builds the URL, sends the request through SendAsync,
 * passes non-success responses to OnRequestError, parses any JSON body with JsonParser, and
 * releases the semaphore in a finally block. Because of that semaphore, calls on one client run
 * one at a time, and a multi-page listing holds up every other call until its last page arrives.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<User> CreateUser(User user)
        {
            return await CreateUserAsync(user).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<User> CreateUserAsync(User user)
        {
            // Acquired before the try so that the finally only releases a slot this call actually
            // holds; the other request methods here wait on the same semaphore.
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = (_serviceRootUrl + "/users");

                // StringContent defaults to a text/plain media type; the header is replaced on the
                // next line so the body is sent as application/json.
                StringContent content = new StringContent(user.ToCreateJson());
				content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
				var response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = content }).ConfigureAwait(continueOnCapturedContext: false);

                // Only 201 Created counts as success here; any other status, including 200, is
                // handed to OnRequestError.
                if (response.StatusCode != System.Net.HttpStatusCode.Created)
                {
                    await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                // The body is cast to a JSON object describing the created user; the cast throws
                // if the parser returns any other JSON type.
                return new User((JsonObject)new JsonParser(body).Parse());
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task UpdateUser(User user)
        {
            // The named argument passes null for propertyNames; what ToUpdateJson writes in that
            // case is decided inside User.
            await UpdateUser(user, propertyNames: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task UpdateUser(User user, IList<string> propertyNames)
        {
            await UpdateUserAsync(user, propertyNames).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task UpdateUserAsync(User user, IList<string> propertyNames)
        {
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = (_serviceRootUrl + "/users");

                // Checked after the semaphore is taken but inside the try, so the finally still
                // releases it when this throws.
                if (string.IsNullOrEmpty(user.Id))
                {
                    throw new ArgumentException("The ID is required to update a user.");
                }

                // For root R and id abc the target becomes R/users/abc, sent as PATCH.
                url += "/" + user.Id;

                var response = await SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = new StringContent(user.ToUpdateJson(propertyNames), Encoding.UTF8, "application/json") }).ConfigureAwait(continueOnCapturedContext: false);

                // Any 2xx status is accepted, and no response body is read.
                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task DeleteUser(string userId)
        {
            await DeleteUserAsync(new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task DeleteUserAsync(UserId userId)
        {
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = (_serviceRootUrl + "/users");

                // The concatenated URL is never null or empty, so only a null Id reaches the
                // exception; it is thrown inside the try, so the semaphore is still released.
                if (!string.IsNullOrEmpty(url) && userId.Id != null)
                {
                    url += "/" + userId.Id;              
                }
                else
                {
                    throw new ArgumentException("user ID is required");
                }

                var response = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, url)).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
                }
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<User> GetUser()
        {
            // The literal "me" goes into UserId; GetUserAsync checks IsMe and builds R/me instead
            // of R/users/{id}.
            return await GetUser(new UserId("me")).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<User> GetUser(string userId)
        {
            return await GetUser(new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<User> GetUser(UserId userId)
        {
            return await GetUserAsync(userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<User> GetUserAsync(UserId userId)
        {
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = "";

                if (userId.IsMe)
                {
					url = _serviceRootUrl + "/me";
				}
                else
                {
                    url = (_serviceRootUrl + "/users");

                    // As in delete, the emptiness test on the concatenation always passes, so the
                    // Id is appended whenever it is non-null.
                    if (!string.IsNullOrEmpty((_serviceRootUrl + "/users")) && userId.Id != null)
                    {
                        url += "/" + userId.Id;
                    }
                }

                var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                User user = new User((JsonObject)new JsonParser(body).Parse());

				return user;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<IList<User>> GetUsers()
        {
            return await GetUsers(query: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<IList<User>> GetUsers(Query query)
        {
            return await GetUsersAsync(query).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<IList<User>> GetUsersAsync(Query query)
        {
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = (_serviceRootUrl + "/users");
                // The query text is appended with no separator added here, so it has to carry its
                // own leading delimiter.
                if (query != null)
                {
                    url += query.ToString();
                }

                IList<User> result = new List<User>();
                // Follows paging: each response's NextLink replaces url verbatim, so the query
                // only shapes the first request, and the loop ends on the first page whose
                // NextLink is null or empty. With three pages, three GETs are sent, the users are
                // appended in page order, and the semaphore stays held the whole time.
                while (true)
                {
                    var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(continueOnCapturedContext: false);

                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
                    }

                    string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                    // List pages are parsed with UserChanges, reusing its Users and NextLink
                    // accessors.
                    UserChanges collection = new UserChanges((JsonObject)new JsonParser(body).Parse());

                    foreach (User item in collection.Users)
                    {
                        result.Add(item);
                    }

                    if (!string.IsNullOrEmpty(collection.NextLink))
                    {
                        url = collection.NextLink;
                        continue;
                    }

                    break;
                }

                return result;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<UserChanges> GetUserChanges()
        {
            // The named argument selects the Query overload, which builds R/users/delta; a plain
            // positional null would be ambiguous between the string and Query overloads.
            return await GetUserChanges(query: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<UserChanges> GetUserChanges(string nextLinkOrDeltaLink)
        {
            // Validated before the semaphore is taken, so a bad argument never touches it.
            if (string.IsNullOrEmpty(nextLinkOrDeltaLink))
            {
                throw new ArgumentException("The next link or delta link is required.", nameof(nextLinkOrDeltaLink));
            }

            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                // The link is used unchanged as an absolute URL; one call fetches one page, and
                // the caller continues with the NextLink of the returned collection.
                var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, nextLinkOrDeltaLink)).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, nextLinkOrDeltaLink, null).ConfigureAwait(continueOnCapturedContext: false);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                UserChanges collection = new UserChanges((JsonObject)new JsonParser(body).Parse());

                return collection;

            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<UserChanges> GetUserChanges(Query query)
        {
            // Builds the first delta URL, R/users/delta followed by any query text, and delegates
            // to the string overload, which takes the semaphore itself; this method does not take
            // it, so it never waits on itself.
            return await GetUserChanges(_serviceRootUrl + "/users/delta" + (query != null ? query.ToString() : "")).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
