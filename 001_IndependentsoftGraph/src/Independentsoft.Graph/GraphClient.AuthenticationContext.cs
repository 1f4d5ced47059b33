/*
 * Adds two private fields to the client class: an authentication context and an endpoint version
 * string.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using Independentsoft.Graph.Users;
using Newtonsoft.Json;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Starts null, because nothing in this part assigns it.
        /// </summary>
        private AuthenticationContext authenticationContext;
        private string endpointVersion = "v1.0";
    }
}
