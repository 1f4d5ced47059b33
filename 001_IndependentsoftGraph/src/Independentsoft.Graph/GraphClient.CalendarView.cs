/*
 * Public calendar-view and event-change queries, offered as many overloads that each fill omitted
 * arguments with null and forward to a more general overload. String identifiers are wrapped into
 * CalendarId, CalendarGroupId or UserId objects only when non-null, so a null string stays null
 * downstream. All calendar-view calls end at the six-argument overload taking typed ids and a
 * query, which delegates to GetCalendarViewCore. Each await uses ConfigureAwait(false), so
 * continuations do not return to the caller's synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, QueryOptions.Query query)
        {
            // The cast to CalendarId is needed because a bare null would match both the string and
            // the typed six-argument overloads. With the cast, the call goes straight to the typed
            // overload.
            return await GetCalendarView(start, end, (Calendars.CalendarId)null, null, null, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, string calendarId)
        {
            // The string calendarId selects the string six-argument overload below, which converts
            // it to a CalendarId.
            return await GetCalendarView(start, end, calendarId, null, null, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, QueryOptions.Query query)
        {
            return await GetCalendarView(start, end, calendarId, null, null, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Users.UserId userId)
        {
            // Because userId is a UserId, only the typed six-argument overload fits, so the
            // leading nulls bind to CalendarId and CalendarGroupId.
            return await GetCalendarView(start, end, null, null, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Users.UserId userId, QueryOptions.Query query)
        {
            return await GetCalendarView(start, end, null, null, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Calendars.CalendarId calendarId)
        {
            // The Query cast matters because three four-argument overloads take a CalendarId
            // followed by a reference type (Query, UserId, CalendarGroupId). A bare null would be
            // ambiguous.
            return await GetCalendarView(start, end, calendarId, (QueryOptions.Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Calendars.CalendarId calendarId, QueryOptions.Query query)
        {
            return await GetCalendarView(start, end, calendarId, null, null, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Calendars.CalendarId calendarId, Users.UserId userId)
        {
            // With a typed calendarId, this five-argument call binds to the typed overload taking
            // CalendarGroupId and UserId, which then adds a null query.
            return await GetCalendarView(start, end, calendarId, null, userId).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Calendars.CalendarId calendarId, Users.UserId userId, QueryOptions.Query query)
        {
            return await GetCalendarView(start, end, calendarId, null, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId)
        {
            return await GetCalendarView(start, end, calendarId, calendarGroupId, null, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId, QueryOptions.Query query)
        {
            return await GetCalendarView(start, end, calendarId, calendarGroupId, null, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId)
        {
            // This binds to the typed five-argument overload with a null userId, which in turn
            // passes a null query.
            return await GetCalendarView(start, end, calendarId, calendarGroupId, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId, string userId)
        {
            return await GetCalendarView(start, end, calendarId, calendarGroupId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, string calendarId, string calendarGroupId, string userId, QueryOptions.Query query)
        {
            // Each string is wrapped only when non-null. For example, ("abc", null, null) becomes
            // new CalendarId("abc") with null group and user, so GetCalendarViewCore receives the
            // same shape as from the typed overloads.
            return await GetCalendarView(start, end, calendarId != null ? new Calendars.CalendarId(calendarId) : null, calendarGroupId != null ? new Calendars.CalendarGroupId(calendarGroupId) : null, userId != null ? new Users.UserId(userId) : null, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId, Users.UserId userId)
        {
            return await GetCalendarView(start, end, calendarId, calendarGroupId, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetCalendarView(DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId, Users.UserId userId, QueryOptions.Query query)
        {
            // Every calendar-view overload reaches this call, so GetCalendarViewCore is the single
            // place where the request is built.
            return await GetCalendarViewCore(start, end, calendarId, calendarGroupId, userId, query).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(string nextLinkOrDeltaLink)
        {
            // The link string is forwarded with DateTime.MinValue as both bounds and null for the
            // remaining four arguments. The caller supplies no date range on this path.
            return await GetEventChanges(nextLinkOrDeltaLink, DateTime.MinValue, DateTime.MinValue, null, null, null, null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end)
        {
            // Both casts steer the call to the overload taking a CalendarId and a Query. A bare
            // null calendar id would be ambiguous with the string overload below.
            return await GetEventChanges(start, end, (Calendars.CalendarId)null, (QueryOptions.Query)null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, QueryOptions.Query query)
        {
            return await GetEventChanges(start, end, (Calendars.CalendarId)null, query).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, string calendarId)
        {
            return await GetEventChanges(start, end, calendarId, (QueryOptions.Query)null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, string calendarId, QueryOptions.Query query)
        {
            // A null string stays null rather than becoming an empty CalendarId, matching the
            // wrapping rule of the calendar-view overloads.
            return await GetEventChanges(start, end, calendarId != null ? new Calendars.CalendarId(calendarId) : null, query).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, Calendars.CalendarId calendarId)
        {
            return await GetEventChanges(start, end, calendarId, (QueryOptions.Query)null).ConfigureAwait(false);
        }
    }
}
