/*
 * Provides the many GetEvents overloads, each of which only reshapes its arguments and forwards
 * them, directly or through another overload, to the four-argument form taking a calendar id,
 * calendar group id, user id and query. String ids are wrapped in their id types, missing ids
 * become null, and a missing user becomes a parameterless UserId. Every call awaits with
 * ConfigureAwait(false), so continuations do not return to the caller's synchronization context.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(CalendarId calendarId, UserId userId)
		{
			// Group and query are passed as null, so this overload adds no query options.
			return await GetEvents(calendarId, null, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
		{
			return await GetEvents(calendarId, calendarGroupId, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(Query query)
		{
			// A parameterless UserId is the default user here, the same value the overloads at 38
			// and 48 supply when no user is given.
			return await GetEvents(new UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(UserId userId, Query query)
		{
			return await GetEvents(null, null, userId, query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(string calendarId, Query query)
		{
			// A null string stays a null CalendarId rather than being wrapped, and the call then
			// follows the same path as the CalendarId overload.
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null, query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(CalendarId calendarId, Query query)
		{
			return await GetEvents(calendarId, null, new UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(string calendarId, string calendarGroupId, Query query)
		{
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null, query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(CalendarId calendarId, CalendarGroupId calendarGroupId, Query query)
		{
			return await GetEvents(calendarId, calendarGroupId, new UserId(), query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(string calendarId, UserId userId, Query query)
		{
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null, userId, query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(CalendarId calendarId, UserId userId, Query query)
		{
			return await GetEvents(calendarId, null, userId, query).ConfigureAwait(false);
		}

		public async Task<IList<Independentsoft.Graph.Calendars.Event>> GetEvents(string calendarId, string calendarGroupId, string userId, Query query)
		{
			// Unlike the calendar and group strings, userId is wrapped even when null, so a null
			// string gives new UserId(null) rather than the parameterless default.
			return await GetEvents(calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null, new UserId(userId), query).ConfigureAwait(false);
		}
	}
}
