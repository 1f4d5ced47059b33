/*
 * Reads and updates a user's mailbox settings over HTTP. The public Get and Set overloads take a
 * string ID or a UserId, and Set can also take no ID, meaning "me". All of them lead to one
 * private method per operation, which holds the client's shared semaphore for the whole request.
 * Each private method builds the URL, adds an access token when the credential is an
 * AzureCredential, and sends the request. A failed request has its body parsed as an OData error
 * and raised through ExceptionFactory; a successful one has its body parsed back into a
 * MailboxSettings.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// There is no parameterless Get overload here, so the caller must give an ID (for example
        /// "me").
        /// </summary>
        public async Task<MailboxSettings> GetMailboxSettings(string userId)
        {
            return await GetMailboxSettings(new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<MailboxSettings> GetMailboxSettings(UserId userId)
        {
            return await GetMailboxSettingsAsync(userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<MailboxSettings> GetMailboxSettingsAsync(UserId userId)
        {
            // The semaphore is held until the finally block, so only one call holding it can use
            // the shared httpClient and its token headers at a time, and any exception still
            // releases it.
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = "";

                // "me" goes through userMeUrl. Any other ID is appended to userUrl: for ID "u1"
                // the URL becomes userUrl + "/u1/mailboxSettings".
                if (userId.IsMe)
                {
                    url = userMeUrl + "/mailboxSettings";
                }
                else
                {
                    url = userUrl;

                    // If userUrl is empty or the ID is null, nothing is appended, so the request
                    // goes to userUrl itself or to an empty URL.
                    if (!string.IsNullOrEmpty(url) && userId.Id != null)
                    {
                        url += "/" + userId.Id + "/mailboxSettings";
                    }
                }

                // The token is set on the shared client before every request, not once, so each
                // call carries the current token.
                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }

                var response = await httpClient.GetAsync(url).ConfigureAwait(continueOnCapturedContext: false);

                // Any non-success status is turned into an exception carrying the status code and
                // the OData error message. The error body is read as JSON.
                if (!response.IsSuccessStatusCode)
                {
                    ODataParser parser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                    ODataError odataError = parser.ParseError();
                    throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                // A success body is parsed with the parser's default format, not the Json format
                // named for errors.
                ODataParser bodyParser = new ODataParser(body);
                MailboxSettings mailboxSettings = bodyParser.ParseMailboxSettings();
                return mailboxSettings;
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }

        public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings mailboxSettings)
        {
            // With no ID, the settings of the signed-in user ("me") are updated.
            return await SetMailboxSettings(mailboxSettings, new UserId("me")).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings mailboxSettings, string userId)
        {
            return await SetMailboxSettings(mailboxSettings, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);

        }

        public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings mailboxSettings, UserId userId)
        {
            return await SetMailboxSettingsAsync(mailboxSettings, userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<MailboxSettings> SetMailboxSettingsAsync(MailboxSettings mailboxSettings, UserId userId)
        {
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = "";

                if (userId.IsMe)
                {
                    url = userMeUrl + "/mailboxSettings";
                }
                else
                {
                    url = userUrl;

                    if (!string.IsNullOrEmpty(url) && userId.Id != null)
                    {
                        url += "/" + userId.Id + "/mailboxSettings";
                    }
                }

                if (credential is AzureCredential)
                {
                    AddAccessToken(httpClient);
                }

                // The settings are written to JSON and sent as a UTF-8 PATCH body to the same URL
                // that Get uses.
                JsonFormatWriter writer = new JsonFormatWriter();
                string requestBody = mailboxSettings.ToJson(writer, true);

				var response = await httpClient.SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), url) { Content = new StringContent(requestBody, Encoding.UTF8, "application/json") }).ConfigureAwait(continueOnCapturedContext: false);

				// Unlike Get, only 200 OK counts as success here, so any other 2xx status also
				// goes down the error path.
				if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    ODataParser parser = new ODataParser(response.Content.ReadAsStringAsync().Result, Format.Json);
                    ODataError odataError = parser.ParseError();
                    throw ExceptionFactory.Create(response.StatusCode, odataError.Message);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                ODataParser bodyParser = new ODataParser(body);
                // The result comes from the settings the server returns in the response, not from
                // the object that was passed in.
                return bodyParser.ParseMailboxSettings();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
