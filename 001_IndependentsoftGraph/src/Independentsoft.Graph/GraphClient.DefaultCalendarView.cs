/*
 * Gives a short overload that gets the events between two times by forwarding to the fuller
 * GetCalendarView overload and returning its result unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime)
        {
            // Passes null for the other options and a new UserId; ConfigureAwait(false) lets the
            // continuation run without going back to the caller's synchronization context.
            var value = await GetCalendarView(startDateTime, endDateTime, null, null, new UserId(), null).ConfigureAwait(false);
            return value;
        }
    }
}
