/*
 * Public overloads for reading events, calendars and calendar groups, and for deleting calendar
 * groups, all forwarding to private worker methods on this partial class. Each overload wraps
 * plain string ids in the matching id types and passes null for any argument it does not take.
 * Every call awaits with ConfigureAwait(false), so the rest of the call does not resume on the
 * caller's synchronization context.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region Events

		/// <summary>
		/// With no calendar, group or user id, all three arguments to GetEventsInternal are null.
		/// </summary>
		public async Task<IList<Calendars.Event>> GetEvents()
		{
			return await GetEventsInternal(null, null, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Users.UserId userId)
		{
			return await GetEventsInternal(null, null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// The string is wrapped in a CalendarId without any check here, so a null string still
		/// reaches GetEventsInternal as a CalendarId instance, not as null.
		/// </summary>
		public async Task<IList<Calendars.Event>> GetEvents(string calendarId)
		{
			return await GetEventsInternal(new Calendars.CalendarId(calendarId), null, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Calendars.CalendarId calendarId)
		{
			return await GetEventsInternal(calendarId, null, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(string calendarId, string calendarGroupId)
		{
			return await GetEventsInternal(new Calendars.CalendarId(calendarId), new Calendars.CalendarGroupId(calendarGroupId), null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Event>> GetEvents(Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId)
		{
			return await GetEventsInternal(calendarId, calendarGroupId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// The three strings are read in the order calendar, group, user, matching the order of
		/// GetEventsInternal's parameters.
		/// </summary>
		public async Task<IList<Calendars.Event>> GetEvents(string calendarId, string calendarGroupId, string userId)
		{
			return await GetEventsInternal(new Calendars.CalendarId(calendarId), new Calendars.CalendarGroupId(calendarGroupId), new Users.UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// This mixes a string calendar id with a typed UserId and sets the group argument to null.
		/// </summary>
		public async Task<IList<Calendars.Event>> GetEvents(string calendarId, Users.UserId userId)
		{
			return await GetEventsInternal(new Calendars.CalendarId(calendarId), null, userId).ConfigureAwait(false);
		}
		#endregion

		#region Calendars

		/// <summary>
		/// GetCalendarsInternal takes group, user and query in that order; unlike
		/// GetEventsInternal, its first argument is the group, and it takes no calendar id.
		/// </summary>
		public async Task<IList<Calendars.Calendar>> GetCalendars()
		{
			return await GetCalendarsInternal(null, null, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Calendar>> GetCalendars(QueryOptions.Query query)
		{
			return await GetCalendarsInternal(null, null, query).ConfigureAwait(false);
		}

		/// <summary>
		/// A single string is read as a user id; the two-string overload below reads its first
		/// string as a group id instead.
		/// </summary>
		public async Task<IList<Calendars.Calendar>> GetCalendars(string userId)
		{
			return await GetCalendarsInternal(null, new Users.UserId(userId), null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Calendar>> GetCalendars(string userId, QueryOptions.Query query)
		{
			return await GetCalendarsInternal(null, new Users.UserId(userId), query).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Calendar>> GetCalendars(Users.UserId userId)
		{
			return await GetCalendarsInternal(null, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Calendar>> GetCalendars(Users.UserId userId, QueryOptions.Query query)
		{
			return await GetCalendarsInternal(null, userId, query).ConfigureAwait(false);
		}

		/// <summary>
		/// The group id comes first and the user id second, so GetCalendars("a", "b") means group
		/// "a" of user "b".
		/// </summary>
		public async Task<IList<Calendars.Calendar>> GetCalendars(string calendarGroupId, string userId)
		{
			return await GetCalendarsInternal(new Calendars.CalendarGroupId(calendarGroupId), new Users.UserId(userId), null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Calendar>> GetCalendars(string calendarGroupId, string userId, QueryOptions.Query query)
		{
			return await GetCalendarsInternal(new Calendars.CalendarGroupId(calendarGroupId), new Users.UserId(userId), query).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Calendar>> GetCalendars(Calendars.CalendarGroupId calendarGroupId, Users.UserId userId)
		{
			return await GetCalendarsInternal(calendarGroupId, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Calendars.Calendar>> GetCalendars(Calendars.CalendarGroupId calendarGroupId, Users.UserId userId, QueryOptions.Query query)
		{
			return await GetCalendarsInternal(calendarGroupId, userId, query).ConfigureAwait(false);
		}
		#endregion

		#region CalendarGroups

		/// <summary>
		/// GetCalendarGroupInternal takes the group id as a plain string, not wrapped in
		/// CalendarGroupId as the event and calendar overloads do.
		/// </summary>
		public async Task<Calendars.CalendarGroup> GetCalendarGroup(string calendarGroupId)
		{
			return await GetCalendarGroupInternal(calendarGroupId, null).ConfigureAwait(false);
		}

		public async Task<Calendars.CalendarGroup> GetCalendarGroup(string calendarGroupId, string userId)
		{
			return await GetCalendarGroupInternal(calendarGroupId, new Users.UserId(userId)).ConfigureAwait(false);
		}

		public async Task<Calendars.CalendarGroup> GetCalendarGroup(string calendarGroupId, Users.UserId userId)
		{
			return await GetCalendarGroupInternal(calendarGroupId, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Every delete overload takes a user id; there is none that takes only the group id.
		/// </summary>
		public async Task DeleteCalendarGroup(string calendarGroupId, string userId)
		{
			await DeleteCalendarGroupInternal(calendarGroupId, new Users.UserId(userId)).ConfigureAwait(false);
		}

		public async Task DeleteCalendarGroup(string calendarGroupId, Users.UserId userId)
		{
			await DeleteCalendarGroupInternal(calendarGroupId, userId).ConfigureAwait(false);
		}
		#endregion
	}
}
