using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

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
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = userUrl;

                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }
                else
                {
                    if (string.IsNullOrEmpty(userUrl))
                    {
                        throw new ArgumentException("The user URL is required.", nameof(userUrl));
                    }
                }

                JsonFormatWriter writer = new JsonFormatWriter();

                StringContent content = new StringContent(user.ToJson(writer, true));
				content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
				var response = await httpClient.PostAsync(url, content).ConfigureAwait(continueOnCapturedContext: false);

                if (response.StatusCode != System.Net.HttpStatusCode.Created)
                {
                    ODataParser parser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                    ODataError odataError = parser.ParseError();
                    throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                ODataParser bodyParser = new ODataParser(body);
                return bodyParser.ParseUser();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task UpdateUser(User user)
        {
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
                string url = userUrl;

                if (string.IsNullOrEmpty(user.Id))
                {
                    throw new ArgumentException("The ID is required to update a user.");
                }

                url += "/" + user.Id;

                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }

                JsonFormatWriter writer = new JsonFormatWriter();

                var response = await httpClient.SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = new StringContent(user.ToJson(writer, true, propertyNames), Encoding.UTF8, "application/json") }).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    ODataParser parser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                    ODataError odataError = parser.ParseError();
                    throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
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
                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }

                string url = userUrl;

                if (!string.IsNullOrEmpty(url) && userId.Id != null)
                {
                    url += "/" + userId.Id;              
                }
                else
                {
                    throw new ArgumentException("user ID is required");
                }

                var response = await httpClient.DeleteAsync(url).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    ODataParser parser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                    ODataError odataError = parser.ParseError();
                    throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
                }
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<User> GetUser()
        {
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
					url = userMeUrl;
				}
                else
                {
                    url = userUrl;

                    if (!string.IsNullOrEmpty(userUrl) && userId.Id != null)
                    {
                        url += "/" + userId.Id;
                    }
                }

                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }

                var response = await httpClient.GetAsync(url).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    ODataParser parser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                    ODataError odataError = parser.ParseError();
                    throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                ODataParser bodyParser = new ODataParser(body);
                User user = bodyParser.ParseUser();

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
                string url = userUrl;
                if (query != null)
                {
                    url += query.ToString();
                }

                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }

                IList<User> result = new List<User>();
                while (true)
                {
                    var response = await httpClient.GetAsync(url).ConfigureAwait(continueOnCapturedContext: false);

                    if (!response.IsSuccessStatusCode)
                    {
                        ODataParser odataParser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                        ODataError odataError = odataParser.ParseError();
                        throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
                    }

                    string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                    ODataParser bodyParser = new ODataParser(body);
                    ODataCollection<User> collection = bodyParser.ParseUsers();

                    foreach (User item in collection.Items)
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
            return await QueryAsync<UserChanges>(query: null, queryType: QueryType.User, userId: null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<UserChanges> GetUserChanges(string nextLinkOrDeltaLink)
        {
            if (string.IsNullOrEmpty(nextLinkOrDeltaLink))
            {
                throw new ArgumentException("The next link or delta link is required.", nameof(nextLinkOrDeltaLink));
            }

            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }

                var response = await httpClient.GetAsync(nextLinkOrDeltaLink).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    ODataParser parser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                    ODataError odataError = parser.ParseError();
                    throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                ODataParser bodyParser = new ODataParser(body);
                UserChanges collection = bodyParser.ParseUserChanges();

                return collection;

            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<UserChanges> GetUserChanges(Query query)
        {
            return await QueryAsync<UserChanges>(query, queryType: QueryType.User, userId: null).ConfigureAwait(continueOnCapturedContext: false);
        }
    }
}
