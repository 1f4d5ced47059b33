using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<WorkingHours> GetWorkingHours()
        {
            return await GetWorkingHours(new UserId("me")).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<WorkingHours> GetWorkingHours(string userId)
        {
            return await GetWorkingHours(new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<WorkingHours> GetWorkingHours(UserId userId)
        {
            return await GetWorkingHoursAsync(userId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<WorkingHours> GetWorkingHoursAsync(UserId userId)
        {
            await semaphoreSlim.WaitAsync().ConfigureAwait(continueOnCapturedContext: false);

            try
            {
                string url = "";

                if (userId.IsMe)
                {
                    url = userMeUrl + "/mailboxSettings?$select=workingHours";
                }
                else
                {
                    url = userUrl;

                    if (!string.IsNullOrEmpty(url) && userId.Id != null)
                    {
                        url += "/" + userId.Id + "/mailboxSettings?$select=workingHours";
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
                return bodyParser.ParseWorkingHours();
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
