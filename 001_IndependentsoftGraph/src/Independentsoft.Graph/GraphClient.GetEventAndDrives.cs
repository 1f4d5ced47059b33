using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>The event.</summary>
        /// <param name="messageId">[Required] The eventMessage.</param>
        /// <returns>An Event.</returns>
        public async Task<Event> GetEvent(EventMessageId messageId)
        {
            return await GetEvent(messageId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>The event.</summary>
        /// <param name="messageId">[Required] The eventMessage.</param>
        /// <param name="userId">[Required] The user.</param>
        /// <returns>An Event.</returns>
        public async Task<Event> GetEvent(EventMessageId messageId, string userId)
        {
            return await GetEvent(messageId, new UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>The event.</summary>
        /// <param name="id">[Required] Event identifier.</param>
        /// <returns>An Event.</returns>
        public async Task<Event> GetEvent(string id)
        {
            return await GetEvent(id, new UserId()).ConfigureAwait(false);
        }

        /// <summary>The event.</summary>
        /// <param name="id">[Required] Event identifier.</param>
        /// <param name="userId">[Required] The user.</param>
        /// <returns>An Event.</returns>
        public async Task<Event> GetEvent(string id, string userId)
        {
            return await GetEvent(id, new UserId(userId)).ConfigureAwait(false);
        }


        /// <summary>The drives.</summary>
        /// <param name="query">Query options.</param>
        /// <returns>A GetDrivesResponse.</returns>
        public async Task<GetDrivesResponse> GetDrives(Query query)
        {
            return await GetDrives(null, query).ConfigureAwait(false);
        }

        /// <summary>The drives.</summary>
        /// <param name="id">Drive resource identifier.</param>
        /// <returns>A GetDrivesResponse.</returns>
        public async Task<GetDrivesResponse> GetDrives(ResourceId id)
        {
            return await GetDrives(id, null).ConfigureAwait(false);
        }

        /// <summary>The drives.</summary>
        /// <param name="id">Drive resource identifier.</param>
        /// <param name="query">Query options.</param>
        /// <returns>A GetDrivesResponse.</returns>
        public async Task<GetDrivesResponse> GetDrives(ResourceId id, Query query)
        {
            return await GetDrivesCore(null, id, query).ConfigureAwait(false);
        }

        /// <summary>The drives.</summary>
        /// <param name="resource">A custom resource.</param>
        /// <param name="id">Drive resource identifier.</param>
        /// <param name="query">Query options.</param>
        /// <returns>A GetDrivesResponse.</returns>
        private async Task<GetDrivesResponse> GetDrivesCore(string resource, ResourceId id, Query query)
        {
            string url = resource ?? _serviceRootUrl + (id ?? new UserId()).Path + "/drives";

            if (query != null)
            {
                url += query.ToString();
            }

            GetDrivesResponse response = null;

            using (HttpRequestMessage request = new HttpRequestMessage(System.Net.Http.HttpMethod.Get, url))
            {
                using (HttpResponseMessage message = await SendAsync(request).ConfigureAwait(false))
                {
                    if (message.IsSuccessStatusCode)
                    {
                        using (Stream stream = await message.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                response = new GetDrivesResponse(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(message, url, null).ConfigureAwait(false);
                    }
                }
            }

            return response;
        }
    }
}
