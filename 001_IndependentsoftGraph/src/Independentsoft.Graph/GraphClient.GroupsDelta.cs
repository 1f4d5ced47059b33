/*
 * Fetches group changes from the groups delta endpoint and wraps the parsed JSON reply in a
 * GroupChanges object. The three shorter overloads pass null for whichever of the delta token or
 * query is missing. They forward to the two-argument version, which builds the URI, sends the
 * request and parses the body.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Groups;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<GroupChanges> GetGroupsDeltaAsync()
        {
            return await GetGroupsDeltaAsync(null, null).ConfigureAwait(false);
        }

        public async Task<GroupChanges> GetGroupsDeltaAsync(string deltaToken)
        {
            return await GetGroupsDeltaAsync(deltaToken, null).ConfigureAwait(false);
        }
        
        public async Task<GroupChanges> GetGroupsDeltaAsync(QueryOptions.Query query)
        {
            return await GetGroupsDeltaAsync(null, query).ConfigureAwait(false);
        }
        
        public async Task<GroupChanges> GetGroupsDeltaAsync(string deltaToken, QueryOptions.Query query)
        {
            // A non-null delta token becomes the entire request URI in place of the service root
            // and "/groups/delta" path.
            string requestUri = deltaToken ?? _serviceRootUrl + "/groups/delta";
                        
            // The query is applied only when there is no token. For example,
            // GetGroupsDeltaAsync(token, query) requests the token unchanged and ignores the
            // query.
            if (deltaToken == null)
            {
                if (query != null)
                {
                    requestUri = requestUri + query.ToString();
                }
            }

            // The result stays null if the request fails and OnRequestError returns, or if the
            // body parses to null.
            GroupChanges groupChanges = null;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The explicit cast throws InvalidCastException if the top-level JSON
                            // value is not an object.
                            Json.Parser.JsonObject result = (Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (result != null)
                            {
                                groupChanges = new GroupChanges(result);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return groupChanges;
        }
    }
}
