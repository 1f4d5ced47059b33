/*
 * Adds GraphClient calls that read calendar delta changes inside a time window, list the instances
 * of a recurring event, and create or update Outlook categories. Public overloads normalise their
 * arguments by wrapping string ids into typed ids or passing null for absent scopes, options and
 * links, then forward to one private method per operation. The Execute methods build a URL from
 * _serviceRootUrl plus the Path of each typed id, send a GET through SendAsync and hand failed
 * status codes to OnRequestError. They then parse the response stream with JsonParser into result
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, Calendars.CalendarId calendarId, QueryOptions.Query query)
        {
            // Passes a null delta link and null group and user, so the request is scoped only by
            // the calendar id and the query options.
            return await GetEventChanges(null, start, end, calendarId, null, null, query).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, Calendars.CalendarId calendarId, Users.UserId userId)
        {
            return await GetEventChanges(null, start, end, calendarId, null, userId, null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, Calendars.CalendarId calendarId, Users.UserId userId, QueryOptions.Query query)
        {
            return await GetEventChanges(null, start, end, calendarId, null, userId, query).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, string calendarId, string calendarGroupId)
        {
            // String-id overloads all end in the six-argument string overload, which does the
            // wrapping in one place.
            return await GetEventChanges(start, end, calendarId, calendarGroupId, null, null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, string calendarId, string calendarGroupId, QueryOptions.Query query)
        {
            return await GetEventChanges(start, end, calendarId, calendarGroupId, null, query).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId)
        {
            return await GetEventChanges(null, start, end, calendarId, calendarGroupId, null, null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, string calendarId, string calendarGroupId, string userId)
        {
            return await GetEventChanges(start, end, calendarId, calendarGroupId, userId, null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, string calendarId, string calendarGroupId, string userId, QueryOptions.Query query)
        {
            // Each string is wrapped only when non-null, so a null argument drops that path
            // segment instead of producing an id built from null.
            Calendars.CalendarId calendar = calendarId != null ? new Calendars.CalendarId(calendarId) : null;
            Calendars.CalendarGroupId calendarGroup = calendarGroupId != null ? new Calendars.CalendarGroupId(calendarGroupId) : null;
            Users.UserId user = userId != null ? new Users.UserId(userId) : null;

            // The delta link is always null here; every public GetEventChanges overload shown
            // reaches the private method through this call or with a literal null.
            return await GetEventChanges(null, start, end, calendar, calendarGroup, user, query).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId, Users.UserId userId)
        {
            return await GetEventChanges(null, start, end, calendarId, calendarGroupId, userId, null).ConfigureAwait(false);
        }

        public async Task<Calendars.EventChanges> GetEventChanges(DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId, Users.UserId userId, QueryOptions.Query query)
        {
            return await GetEventChanges(null, start, end, calendarId, calendarGroupId, userId, query).ConfigureAwait(false);
        }

        private async Task<Calendars.EventChanges> GetEventChanges(string deltaLink, DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId, Users.UserId userId, QueryOptions.Query query)
        {
            // Single funnel for all GetEventChanges overloads; arguments pass through unchanged,
            // with deltaLink still first.
            return await GetEventChangesByUrl(deltaLink, start, end, calendarId, calendarGroupId, userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetOccurrences(string eventId, DateTime start, DateTime end)
        {
            // The cast selects the ResourceId overload; a bare null would match the UserId and
            // GroupId overloads as well and not compile.
            return await GetOccurrences(eventId, start, end, (ResourceId)null, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetOccurrences(string eventId, DateTime start, DateTime end, QueryOptions.Query query)
        {
            return await GetOccurrences(eventId, start, end, (ResourceId)null, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetOccurrences(string eventId, DateTime start, DateTime end, Users.UserId userId)
        {
            return await GetOccurrences(eventId, start, end, userId, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetOccurrences(string eventId, DateTime start, DateTime end, Users.UserId userId, QueryOptions.Query query)
        {
            // Casting user and group ids to ResourceId sends both scopes into one shared
            // implementation.
            return await GetOccurrences(eventId, start, end, (ResourceId)userId, query).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetOccurrences(string eventId, DateTime start, DateTime end, Groups.GroupId groupId)
        {
            return await GetOccurrences(eventId, start, end, groupId, null).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.Event>> GetOccurrences(string eventId, DateTime start, DateTime end, Groups.GroupId groupId, QueryOptions.Query query)
        {
            return await GetOccurrences(eventId, start, end, (ResourceId)groupId, query).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category)
        {
            // The cast chooses the typed overload; a bare null would also match the string
            // overload.
            return await CreateOutlookCategory(category, (Users.UserId)null).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, string userId)
        {
            // A null string becomes a null typed id rather than an id wrapping null.
            return await CreateOutlookCategory(category, userId != null ? new Users.UserId(userId) : null).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, Users.UserId userId)
        {
            // Both the public entry point and this internal step only forward; the request itself
            // is built in ExecuteCreateOutlookCategory.
            return await CreateOutlookCategoryInternal(category, userId).ConfigureAwait(false);
        }

        private async Task<OutlookCategory> CreateOutlookCategoryInternal(OutlookCategory category, Users.UserId id)
        {
            return await ExecuteCreateOutlookCategory(category, id).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> UpdateOutlookCategory(OutlookCategory category)
        {
            // Null property names and a null user go to the three-argument overload.
            return await UpdateOutlookCategory(category, null, null).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> UpdateOutlookCategory(OutlookCategory category, IList<string> propertyNames)
        {
            return await UpdateOutlookCategory(category, propertyNames, null).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> UpdateOutlookCategory(OutlookCategory category, string userId)
        {
            // Passes null property names and wraps the string as a typed user id.
            return await UpdateOutlookCategory(category, null, new Users.UserId(userId)).ConfigureAwait(false);
        }

        /// <summary>
        /// Picks one scope for a request. A group id wins over a user id: (U, G) gives G, (U, null)
        /// gives U, and (null, null) gives null.
        /// </summary>
        private static ResourceId GetResourceId(Users.UserId userId = null, Groups.GroupId groupId = null)
        {
            if (groupId != null)
            {
                return groupId;
            }

            return userId;
        }

        private async Task<Calendars.EventChanges> ExecuteGetEventChanges(string deltaLink, DateTime start, DateTime end, Calendars.CalendarId calendarId, Calendars.CalendarGroupId calendarGroupId, Users.UserId userId, QueryOptions.Query query)
        {
            // A delta link from an earlier response is sent exactly as given. The window, scope
            // and query arguments shape only the first request.
            string url = deltaLink;

            if (url == null)
            {
                // Segments go in the order user, calendar group, calendar. A null userId is
                // replaced by a default-constructed UserId for its Path. Times use the invariant
                // culture as four-digit year, month and day, a literal T, then 24-hour hours,
                // minutes and seconds. The text has no fraction or offset, so DateTime.Kind is not
                // carried into the URL.
                url = _serviceRootUrl + (userId ?? new Users.UserId()).Path + (calendarGroupId != null ? calendarGroupId.Path : "") + (calendarId != null ? calendarId.Path : "") + "/calendarView/delta?startDateTime=" + start.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "&endDateTime=" + end.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

                if (query != null)
                {
                    // The '&' separator works because the fixed part already opened the query
                    // string with '?'.
                    url += "&" + query.GetQueryString();
                }
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    // The response, its URL and a null third argument go to OnRequestError. If
                    // that call returns without throwing, the body below is still parsed.
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The root JSON value must be an object, or the cast throws
                        // InvalidCastException. EventChanges receives the whole parsed object.
                        return new Calendars.EventChanges((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
                    }
                }
            }
        }

        private async Task<IList<Calendars.Event>> ExecuteGetOccurrences(string eventId, DateTime start, DateTime end, ResourceId id, QueryOptions.Query query)
        {
            // Checked first because eventId is placed directly into the path and no request should
            // be sent without it.
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            // With no user or group scope the path falls back to "/me". Same time format as the
            // delta request.
            string url = _serviceRootUrl + (id != null ? id.Path : "/me") + "/events/" + eventId + "/instances?startDateTime=" + start.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "&endDateTime=" + end.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

            if (query != null)
            {
                url += "&" + query.GetQueryString();
            }

            // Created before the request, so a response with an empty "value" array returns an
            // empty list, not null.
            IList<Calendars.Event> events = new List<Calendars.Event>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }

                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // Only the "value" array is read and other top-level members are ignored.
                        // The foreach casts each element to JsonObject, so a non-object element
                        // throws InvalidCastException.
                        foreach (JsonObject jsonObject in ((JsonObject)new JsonParser(new StreamReader(stream)).Parse()).GetArrayValues("value"))
                        {
                            events.Add(new Calendars.Event(jsonObject));
                        }
                    }
                }
            }

            // Events keep the order in which they appear in the response array.
            return events;
        }
    }
}
