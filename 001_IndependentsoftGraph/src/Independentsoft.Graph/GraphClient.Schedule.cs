/*
 * Convenience overloads of GetSchedule fill in defaults and pass the call on to the fuller
 * overload that takes a UserId. When no interval is given, availabilityViewInterval is 30. When no
 * user id string is given, a parameterless UserId is passed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, int availabilityViewInterval)
        {
            // With no user id given, a default-constructed UserId is passed.
            return await GetSchedule(schedules, startTime, endTime, availabilityViewInterval, new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime)
        {
            // The interval defaults to 30, and the call then goes through the overload above,
            // which supplies the default UserId.
            return await GetSchedule(schedules, startTime, endTime, 30).ConfigureAwait(false);
        }

        public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, string userId)
        {
            // The given string is wrapped in a UserId, and the interval again defaults to 30.
            return await GetSchedule(schedules, startTime, endTime, 30, new UserId(userId)).ConfigureAwait(false);
        }
    }
}
