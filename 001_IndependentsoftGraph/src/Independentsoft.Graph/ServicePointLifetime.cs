using System;
using System.Net.Http;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Keeps the connections of the long-lived shared HttpClient from outliving a DNS change.
    /// </summary>
    internal static class ServicePointLifetime
    {
        internal static void Configure(SocketsHttpHandler handler)
        {
            handler.PooledConnectionLifetime = TimeSpan.FromMinutes(1);
        }
    }
}
