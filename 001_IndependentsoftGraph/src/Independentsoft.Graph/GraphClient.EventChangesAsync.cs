/*
 * Overloads of GetEventChangesAsync that normalise their arguments and forward them to
 * GetEventChanges or GetEventChangesCore. A string identifier becomes a CalendarId or
 * CalendarGroupId only when it is non-null; a null string stays null rather than becoming an
 * object. Overloads without a user argument pass a freshly constructed UserId, and overloads
 * without a query pass null. Each one awaits the inner call with ConfigureAwait(false), so its
 * continuation does not resume on a captured synchronization context.
 */
using System;
using System.Security.Cryptography;
using System.Security.Authentication;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// This is the only overload without a date range. It calls GetEventChangesCore directly,
		/// with DateTime.MinValue for both dates, and passes calendarId through as a raw, unwrapped
		/// string.
		/// </summary>
		public async Task<EventChanges> GetEventChangesAsync(string calendarId)
		{
			return await GetEventChangesCore(calendarId, DateTime.MinValue, DateTime.MinValue, null, null, new UserId(), null).ConfigureAwait(false);
		}

		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate)
		{
			// The typed null casts state which parameter types the nulls take when the compiler
			// chooses among the GetEventChanges overloads.
			return await GetEventChanges(startDate, endDate, (CalendarId)null, (CalendarGroupId)null, new UserId(), (Query)null).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, Query query)
		{
			return await GetEventChanges(startDate, endDate, (CalendarId)null, (CalendarGroupId)null, new UserId(), query).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, string calendarId)
		{
			// This call passes five arguments and has no calendar group slot, so it binds to a
			// different GetEventChanges overload than the six-argument calls. For example,
			// calendarId "abc" becomes new CalendarId("abc"), while null stays null.
			return await GetEventChanges(startDate, endDate, calendarId != null ? new CalendarId(calendarId) : null, new UserId(), (Query)null).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, string calendarId, Query query)
		{
			return await GetEventChanges(startDate, endDate, calendarId != null ? new CalendarId(calendarId) : null, new UserId(), query).ConfigureAwait(false);
		}

		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, string calendarId, string calendarGroupId)
		{
			// Both ids are wrapped independently, so either one may be null while the other is
			// set.
			return await GetEventChanges(startDate, endDate, calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null, new UserId(), (Query)null).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, string calendarId, string calendarGroupId, Query query)
		{
			return await GetEventChanges(startDate, endDate, calendarId != null ? new CalendarId(calendarId) : null, calendarGroupId != null ? new CalendarGroupId(calendarGroupId) : null, new UserId(), query).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, CalendarId calendarId)
		{
			return await GetEventChanges(startDate, endDate, calendarId, (CalendarGroupId)null, new UserId(), (Query)null).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, CalendarId calendarId, Query query)
		{
			return await GetEventChanges(startDate, endDate, calendarId, (CalendarGroupId)null, new UserId(), query).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, CalendarId calendarId, UserId userId)
		{
			// Only this overload and the next let the caller choose the user; every earlier
			// overload sends new UserId().
			return await GetEventChanges(startDate, endDate, calendarId, (CalendarGroupId)null, userId, (Query)null).ConfigureAwait(false);
		}
	
		public async Task<EventChanges> GetEventChangesAsync(DateTime startDate, DateTime endDate, CalendarId calendarId, UserId userId, Query query)
		{
			return await GetEventChanges(startDate, endDate, calendarId, (CalendarGroupId)null, userId, query).ConfigureAwait(false);
		}
	}

}
