using System;
using System.Runtime.CompilerServices;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using System.Globalization;
using System.Collections.Generic;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Groups;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns a collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a resource calendar view.
        /// </summary>
        /// <param name="eventSeriesMasterId">The ID of the event seriesMaster object.</param>
        /// <param name="startDateTime">The start date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T19:00:00Z.</param>
        /// <param name="endDateTime">The end date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T20:00:00Z.</param>
        /// <param name="resourceId">Specifies the target resource.</param>
        /// <param name="query">The query to filter the content of the returned data.</param>
        /// <returns>A collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a resource calendar view.</returns>
        public async Task<System.Collections.Generic.IList<Event>> GetOccurrences(string eventSeriesMasterId, DateTime startDateTime, DateTime endDateTime, ResourceId resourceId, Query query)
        {
            if (eventSeriesMasterId == null)
            {
                throw new ArgumentNullException("eventSeriesMasterId");
            }

            string url = _serviceRootUrl + (resourceId ?? new UserId()).Path + "/events/" + eventSeriesMasterId + "/" + "instances" +"?startDateTime=" + startDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH':'mm':'ss.fffffffK", CultureInfo.InvariantCulture) + "&endDateTime=" + endDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH':'mm':'ss.fffffffK", CultureInfo.InvariantCulture);

            if (query != null)
            {
                url += "&" + query.GetQueryString();
            }

            System.Collections.Generic.IList<Event> occurrences = new System.Collections.Generic.List<Event>();

            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url);

            using HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false);

            if (responseMessage.IsSuccessStatusCode)
            {
                using System.IO.Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                JsonObject json = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();
                
                if (json != null)
                {
                    foreach (JsonValue value in json.GetArrayValues("value"))
                    {
                        Event occurrence = new Event((JsonObject)value);
                        occurrences.Add(occurrence);
                    }
                }
            }
            else
            {
                await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
            }
            return occurrences;
        }
    }

}
