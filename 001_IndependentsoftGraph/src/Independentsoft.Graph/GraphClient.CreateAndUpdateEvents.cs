/*
 * Sends Graph REST requests that update calendars and events, create events and list contacts,
 * either for the signed-in account ("me") or for a given user. The public overloads only fill in
 * null defaults and pass them to one private worker per operation. Each worker builds a relative
 * path, serializes the item to JSON where a body is needed, and sends it through SendAsync. It
 * hands a non-success response, with the URL and body, to OnRequestError before reading the
 * response text into the returned object. A GraphException passes through unchanged, and any other
 * exception is wrapped in a new GraphException with an operation-specific message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Calendars Methods

        public async Task<Calendar> UpdateCalendar(Calendar calendar)
        {
            return await UpdateCalendarCore(calendar, null, null).ConfigureAwait(false);
        }

        public async Task<Calendar> UpdateCalendar(Calendar calendar, IList<string> propertyNames)
        {
            return await UpdateCalendarCore(calendar, propertyNames, null).ConfigureAwait(false);
        }

        public async Task<Calendar> UpdateCalendar(Calendar calendar, string userId)
        {
            // Wrapping the string always yields a non-null UserId, even for a null string, so the
            // core builds a path from userId.Path instead of falling back to "me".
            return await UpdateCalendarCore(calendar, null, new UserId(userId)).ConfigureAwait(false);
        }

        private async Task<Calendar> UpdateCalendarCore(Calendar calendar, IList<string> propertyNames, UserId userId)
        {
            try
            {
                // TrimStart drops leading slashes because the URL join below adds its own "/"; for
                // example a Path of "/users/u1" and Id "c1" give "users/u1/calendars/c1". The Id
                // is concatenated without escaping.
                string updateRequestPath = (userId != null ? userId.Path.TrimStart('/') : "me") + "/calendars/" + calendar.Id;
                string json = calendar.ToUpdateJson(propertyNames);

                Stream responseStream;

                // The request is a PATCH whose body is only the JSON that ToUpdateJson produced
                // for the given property names.
                HttpResponseMessage response = await SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), _serviceRootUrl + "/" + updateRequestPath) { Content = new StringContent(json, RequestEncoding, "application/json") }).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    // Nothing after this call returns early, so if OnRequestError returns without
                    // throwing, the response body is still read and parsed below.
                    await OnRequestError(response, _serviceRootUrl + "/" + updateRequestPath, json).ConfigureAwait(false);
                }

                responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                // A null stream gives a null result, and that null is passed to the Calendar
                // constructor.
                string result = responseStream != null ? await new StreamReader(responseStream).ReadToEndAsync().ConfigureAwait(false) : null;

                return new Calendar(result);
            }
            catch (GraphException)
            {
                // A GraphException, such as one raised through OnRequestError, is rethrown as is
                // so it is not wrapped twice.
                throw;
            }
            catch (Exception ex)
            {
                // Everything else is wrapped here, including transport failures and errors raised
                // while constructing the Calendar from the response.
                throw new GraphException("GraphClient update calendar error.", ex);
            }
        }

        #endregion

        #region Contacts Methods

        public async Task<IList<Contact>> GetContacts()
        {
            // Named arguments select the (UserId, Query) overload; a bare GetContacts(null, null)
            // would match both the string and the UserId two-argument overloads.
            return await GetContacts(userId: null, query: null).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(string contactFolderId)
        {
            // The cast gives the null its Query type so the call resolves to the (string, Query)
            // overload.
            return await GetContacts(contactFolderId, (Query)null).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(Query query)
        {
            return await GetContacts(userId: null, query: query).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(string contactFolderId, Query query)
        {
            // The folder segment is added only when an id is given: "F1" gives
            // "me/contactFolders/F1/contacts", and null gives "me/contacts". This path is always
            // rooted at "me".
            string requestPath = "me/" + (contactFolderId != null ? "contactFolders/" + contactFolderId + "/" : "") + "contacts";

            // The query text is appended with no separator, so whatever Query.ToString returns
            // follows "contacts" directly.
            return await GetContactsFromUrl(_serviceRootUrl + "/" + requestPath + (query != null ? query.ToString() : "")).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(UserId userId)
        {
            return await GetContacts(userId, null).ConfigureAwait(false);
        }

        public async Task<IList<Contact>> GetContacts(UserId userId, Query query)
        {
            // Example: a UserId whose Path is "/users/u1" gives "users/u1/contacts".
            string requestPath = (userId != null ? userId.Path.TrimStart('/') : "me") + "/contacts";

            return await GetContactsFromUrl(_serviceRootUrl + "/" + requestPath + (query != null ? query.ToString() : "")).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared GET worker for every contacts overload; it takes a complete URL, including any
        /// query string.
        /// </summary>
        private async Task<IList<Contact>> GetContactsFromUrl(string requestUrl)
        {
            try
            {
                Stream responseStream;

                HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, requestUrl)).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
                }

                responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                // The body is read synchronously and, unlike in the update methods, without a null
                // check on the stream.
                string result = new StreamReader(responseStream).ReadToEnd();

                // ContactCollection.Parse turns the response text into the returned list.
                return ContactCollection.Parse(result);
            }
            catch (GraphException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GraphException("GraphClient get contacts error.", ex);
            }
        }
        #endregion

        #region Events Methods

        public async Task<Event> UpdateEvent(Event eventItem)
        {
            return await UpdateEventCore(eventItem, null, null).ConfigureAwait(false);
        }

        public async Task<Event> UpdateEvent(Event eventItem, IList<string> propertyNames)
        {
            return await UpdateEventCore(eventItem, propertyNames, null).ConfigureAwait(false);
        }

        public async Task<Event> UpdateEvent(Event eventItem, string userId)
        {
            // As with calendars, a null string still produces a UserId object, so "me" is not
            // used.
            return await UpdateEventCore(eventItem, null, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Event> UpdateEvent(Event eventItem, UserId userId)
        {
            return await UpdateEventCore(eventItem, null, userId).ConfigureAwait(false);
        }

        public async Task<Event> UpdateEvent(Event eventItem, IList<string> propertyNames, UserId userId)
        {
            return await UpdateEventCore(eventItem, propertyNames, userId).ConfigureAwait(false);
        }

        private async Task<Event> UpdateEventCore(Event eventItem, IList<string> propertyNames, UserId userId)
        {
            try
            {
                // The event Id goes straight into the path, for example "me/events/e1" when no
                // user is given.
                string requestPath = (userId != null ? userId.Path.TrimStart('/') : "me") + "/events/" + eventItem.Id;
                string json = eventItem.ToUpdateJson(propertyNames);

                Stream responseStream;

                HttpResponseMessage response = await SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), _serviceRootUrl + "/" + requestPath) { Content = new StringContent(json, RequestEncoding, "application/json") }).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, _serviceRootUrl + "/" + requestPath, json).ConfigureAwait(false);
                }

                responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                // A null stream gives a null result, which is passed to the Event constructor.
                string result = responseStream != null ? new StreamReader(responseStream).ReadToEnd() : null;

                return new Event(result);
            }
            catch (GraphException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new GraphException("GraphClient update event error.", ex);
            }
        }

        public async Task<Event> CreateEvent(Event eventItem)
        {
            return await CreateEventCore(eventItem, null, null).ConfigureAwait(false);
        }

        public async Task<Event> CreateEvent(Event eventItem, string calendarId)
        {
            // A null string still produces a non-null CalendarId, so the calendars segment is
            // added using its Id.
            return await CreateEventCore(eventItem, new CalendarId(calendarId), null).ConfigureAwait(false);
        }

        public async Task<Event> CreateEvent(Event eventItem, CalendarId calendarId)
        {
            return await CreateEventCore(eventItem, calendarId, null).ConfigureAwait(false);
        }

        public async Task<Event> CreateEvent(Event eventItem, UserId userId)
        {
            return await CreateEventCore(eventItem, null, userId).ConfigureAwait(false);
        }

        public async Task<Event> CreateEvent(Event eventItem, string calendarId, string userId)
        {
            // Both strings are wrapped, so this overload always targets a user path and a calendar
            // path.
            return await CreateEventCore(eventItem, new CalendarId(calendarId), new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Event> CreateEvent(Event eventItem, CalendarId calendarId, UserId userId)
        {
            return await CreateEventCore(eventItem, calendarId, userId).ConfigureAwait(false);
        }

        private async Task<Event> CreateEventCore(Event eventItem, CalendarId calendarId, UserId userId)
        {
            try
            {
                // Segments are optional and independent: a user Path "/users/u1" with calendar
                // "c1" gives "users/u1/calendars/c1/events", and both null give "me/events".
                string requestPath = (userId != null ? userId.Path.TrimStart('/') : "me") + (calendarId != null ? "/calendars/" + calendarId.Id : "") + "/events";
                // Create serialization takes no property list, unlike ToUpdateJson.
                string json = eventItem.ToCreateJson();

                Stream responseStream;

                // A POST to the events collection creates the item. Its body is sent with
                // RequestEncoding and the "application/json" content type.
                HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/" + requestPath) { Content = new StringContent(json, RequestEncoding, "application/json") }).ConfigureAwait(false);

                if (!response.IsSuccessStatusCode)
                {
                    await OnRequestError(response, _serviceRootUrl + "/" + requestPath, json).ConfigureAwait(false);
                }

                responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

                string result = new StreamReader(responseStream).ReadToEnd();

                // The returned Event is built from the server's response text, not from the
                // eventItem that was passed in.
                return new Event(result);
            }
            catch (GraphException)
            {
                throw;
            }
            catch (Exception ex)
            {
                // Non-Graph failures, including ones while parsing the response, surface as a
                // GraphException with this message and the original as its inner exception.
                throw new GraphException("GraphClient create event error.", ex);
            }
        }
        #endregion
    }
}
