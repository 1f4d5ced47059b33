/*
 * Overloads of GetCalendarView fetch events between two date-times, each converting its arguments
 * and forwarding to a fuller overload. String identifiers are wrapped in CalendarId or
 * CalendarGroupId. Missing pieces are filled in: a default-constructed UserId when no user is
 * given, null for the calendar group, and null for the query.
 */
using System;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using System.Collections.Generic;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, string calendarId, Query query = null)
  {
   // The string calendar id is wrapped in a CalendarId, and a default UserId stands in for the
   // unspecified user.
   return await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), new UserId(), query).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, UserId userId)
  {
   // A call with only the two dates and a UserId binds here rather than to the next overload,
   // because that one needs its optional query filled in.
   return await GetCalendarView(startDateTime, endDateTime, null, userId, null).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, UserId userId, Query query = null)
  {
   return await GetCalendarView(startDateTime, endDateTime, null, userId, query).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId)
  {
   // No calendar group is given, so null goes in that position next to the default UserId.
   return await GetCalendarView(startDateTime, endDateTime, calendarId, null, new UserId(), null).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, Query query = null)
  {
   return await GetCalendarView(startDateTime, endDateTime, calendarId, null, new UserId(), query).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, UserId userId)
  {
   return await GetCalendarView(startDateTime, endDateTime, calendarId, null, userId, null).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, UserId userId, Query query = null)
  {
   return await GetCalendarView(startDateTime, endDateTime, calendarId, null, userId, query).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, string calendarId, string calendarGroupId)
  {
   // Both strings are wrapped in their id types before forwarding, and null is passed as the
   // query.
   return await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(), null).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, string calendarId, string calendarGroupId, Query query = null)
  {
   return await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), new CalendarGroupId(calendarGroupId), new UserId(), query).ConfigureAwait(false);
  }
  public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, CalendarId calendarId, CalendarGroupId calendarGroupId)
  {
   // Unlike the other overloads, no query argument is passed here.
   return await GetCalendarView(startDateTime, endDateTime, calendarId, calendarGroupId, new UserId()).ConfigureAwait(false);
  }
 }
}
