/*
 * Overloads for creating a calendar or a calendar group that only reshape their arguments. String
 * ids become CalendarId, CalendarGroupId or UserId objects, and the arguments are reordered. Each
 * call is then handed to another overload, ending at one that takes the user id first.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Users;
using static Independentsoft.Graph.Calendars.Calendar;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId, UserId userId)
        {
            // The cast gives the null a type, so the call binds to the four-argument overload
            // below that takes a CalendarGroupId.
            return await CreateCalendar(calendar, calendarId, (CalendarGroupId)null, userId).ConfigureAwait(false);
        }

        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
        {
            // Only the argument order changes here: user, group, calendar id, then the calendar.
            return await CreateCalendar(userId, calendarGroupId, calendarId, calendar).ConfigureAwait(false);
        }

        public async Task<Calendar> CreateCalendar(Calendar calendar, string calendarId)
        {
            // A null calendarId is passed on as null instead of being wrapped in a CalendarId.
            return await CreateCalendar(calendar, calendarId != null ? new CalendarId(calendarId) : null).ConfigureAwait(false);
        }

        public async Task<Calendar> CreateCalendar(Calendar calendar, string calendarId, string calendarGroupId)
        {
            return await CreateCalendar(calendar, calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null).ConfigureAwait(false);
        }

        public async Task<Calendar> CreateCalendar(Calendar calendar, string calendarId, string calendarGroupId, string userId)
        {
            // Null group and calendar ids are passed on as null, but userId is always wrapped,
            // even when it is null.
            return await CreateCalendar(new UserId(userId), calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null, calendarId != null ? new CalendarId(calendarId) : null, calendar).ConfigureAwait(false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(string name)
        {
            // With no user given, a UserId built with no argument is used.
            return await CreateCalendarGroup(name, new UserId()).ConfigureAwait(false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(string name, string userId)
        {
            return await CreateCalendarGroup(name, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(string name, UserId userId)
        {
            // The name is wrapped in a new CalendarGroup, so the group-based overloads handle both
            // kinds of input.
            return await CreateCalendarGroup(new CalendarGroup(name), userId).ConfigureAwait(false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup group)
        {
            return await CreateCalendarGroup(group, new UserId()).ConfigureAwait(false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup group, string userId)
        {
            return await CreateCalendarGroup(group, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup group, UserId userId)
        {
            // Only the argument order changes: the user comes first, then the group.
            return await CreateCalendarGroup(userId, group).ConfigureAwait(false);
        }
    }
}
