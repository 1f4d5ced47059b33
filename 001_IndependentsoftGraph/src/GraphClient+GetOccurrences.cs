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
		/// Returns a collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.
		/// </summary>
		/// <param name="eventSeriesMasterId">The ID of the event seriesMaster object.</param>
		/// <param name="startDateTime">The start date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T19:00:00Z.</param>
		/// <param name="endDateTime">The end date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T20:00:00Z.</param>
		/// <param name="userId">Specifies the target user.</param>
		/// <returns>A collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.</returns>
		public async Task<System.Collections.Generic.IList<Event>> GetOccurrences(string eventSeriesMasterId, DateTime startDateTime, DateTime endDateTime, UserId userId)
        {
            return await GetOccurrences(eventSeriesMasterId, startDateTime, endDateTime, userId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns a collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.
        /// </summary>
        /// <param name="eventSeriesMasterId">The ID of the event seriesMaster object.</param>
        /// <param name="startDateTime">The start date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T19:00:00Z.</param>
        /// <param name="endDateTime">The end date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T20:00:00Z.</param>
        /// <param name="userId">Specifies the target user.</param>
        /// <param name="query">The query to filter the content of the returned data.</param>
        /// <returns>A collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.</returns>
        public async Task<System.Collections.Generic.IList<Event>> GetOccurrences(string eventSeriesMasterId, DateTime startDateTime, DateTime endDateTime, UserId userId, Query query)
        {
            return await cdg(eventSeriesMasterId, startDateTime, endDateTime, userId, query).ConfigureAwait(false);
        }

		/// <summary>
		/// Returns a collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.
		/// </summary>
		/// <param name="eventSeriesMasterId">The ID of the event seriesMaster object.</param>
		/// <param name="startDateTime">The start date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T19:00:00Z.</param>
		/// <param name="endDateTime">The end date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T20:00:00Z.</param>
		/// <param name="groupId">Specifies the target group.</param>
		/// <returns>A collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.</returns>
		public async Task<System.Collections.Generic.IList<Event>> GetOccurrences(string eventSeriesMasterId, DateTime startDateTime, DateTime endDateTime, GroupId groupId)
        {
            return await GetOccurrences(eventSeriesMasterId, startDateTime, endDateTime, groupId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns a collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.
        /// </summary>
        /// <param name="eventSeriesMasterId">The ID of the event seriesMaster object.</param>
        /// <param name="startDateTime">The start date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T19:00:00Z.</param>
        /// <param name="endDateTime">The end date and time of the time range, represented in ISO 8601 format. For example, 2019-11-08T20:00:00Z.</param>
        /// <param name="groupId">Specifies the target group.</param>
        /// <param name="query">The query to filter the content of the returned data.</param>
        /// <returns>A collection of occurrences, exceptions, and single instances of the specified seriesMaster event in a user calendar view.</returns>
        public async Task<System.Collections.Generic.IList<Event>> GetOccurrences(string eventSeriesMasterId, DateTime startDateTime, DateTime endDateTime, GroupId groupId, Query query)
        {
            return await cdg(eventSeriesMasterId, startDateTime, endDateTime, groupId, query).ConfigureAwait(false);
        }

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

            string url = clf(resourceId) + "/events/" + eventSeriesMasterId + "/" + "instances" +"?startDateTime=" + startDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH':'mm':'ss.fffffffK", CultureInfo.InvariantCulture) + "&endDateTime=" + endDateTime.ToUniversalTime().ToString("yyyy-MM-ddTHH':'mm':'ss.fffffffK", CultureInfo.InvariantCulture);

            if (query != null)
            {
                url += query.ToString();
            }

            System.Collections.Generic.IList<Event> occurrences = new System.Collections.Generic.List<Event>();

            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url);

            using HttpResponseMessage responseMessage = await bzl(requestMessage).ConfigureAwait(false);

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
                await cmn(responseMessage, url, null).ConfigureAwait(false);
            }
            return occurrences;
        }
    }

}
