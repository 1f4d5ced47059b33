/*
 * Reads a user's working hours from the mailbox settings endpoint. The public overloads turn no
 * id, or a string id, into a UserId and reach a private worker. Like the user methods, that worker
 * waits on the shared semaphoreSlim and GETs the settings, using $select to limit them to
 * workingHours. It sends failures to OnRequestError and takes the workingHours object from the
 * JSON reply before releasing the semaphore.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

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

                // For root R, IsMe gives R/me/mailboxSettings?$select=workingHours, while id abc
                // gives R/users/abc/mailboxSettings?$select=workingHours.
                if (userId.IsMe)
                {
                    url = _serviceRootUrl + "/me" + "/mailboxSettings?$select=workingHours";
                }
                else
                {
                    url = (_serviceRootUrl + "/users");

                    if (!string.IsNullOrEmpty(url) && userId.Id != null)
                    {
                        url += "/" + userId.Id + "/mailboxSettings?$select=workingHours";
                    }
                }

                var response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(continueOnCapturedContext: false);

                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
                }

                string body = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);
                // The reply wraps the settings in an outer object, so the workingHours member is
                // pulled out and handed to WorkingHours.
                return new WorkingHours(((JsonObject)new JsonParser(body).Parse()).GetObjectValue("workingHours"));
            }
            finally
            {
                semaphoreSlim.Release();
            }
        }
    }
}
