/*
 * Sends calendar requests for a user and turns the JSON replies into Calendar objects. The
 * overloads that take no user or a plain string wrap it in a UserId and pass it on to the UserId
 * versions. Those versions build a request URL from the user path plus any calendar id and send it
 * through SendAsync. On success they parse the response body into a Calendar. Any other status
 * goes to OnRequestError, and the method returns null unless that call throws.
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
        /// <summary>
        /// Get default calendar for a signed in user
        /// </summary>
        /// <returns>Calendar</returns>
        public async Task<Calendar> GetDefaultCalendar()
        {
            // A UserId built with no arguments is passed, so the URL used is whatever
            // CreateCalendarUriPath produces for that default instance.
            return await GetDefaultCalendar(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get default calendar for a specified user
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> GetDefaultCalendar(UserId userId)
        {
            // The check only covers the UserId reference, so a default-constructed UserId always
            // passes it.
            if (userId == null)
            {
                throw new ArgumentNullException("userId");
            }

            // This uses the single-calendar path builder, while the update below uses the plural
            // one and appends the id.
            string requestUrl = CreateCalendarUriPath(userId);

            // Stays null unless the status is a success and the parser returns a non-null object,
            // so callers must handle a null result.
            Calendar calendar = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        // The whole response body is read as one JSON value, and only a top-level
                        // object is turned into a Calendar.
                        JsonParser parser = new JsonParser(new StreamReader(stream));
                        JsonObject? responseJsonObject = (JsonObject?)parser.Parse();

                        if (responseJsonObject != null)
                        {
                            calendar = new Calendar(responseJsonObject);
                        }
                    }
                }
                else
                {
                    // RequestUri is non-null here because the request was built from the
                    // requestUrl string. The null third argument means no extra context goes with
                    // the error.
                    await OnRequestError(response, request.RequestUri!.ToString(), null).ConfigureAwait(false);
                }
            }

            return calendar;
        }

        /// <summary>
        /// Get default calendar for a specified user
        /// </summary>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar</returns>
        public Task<Calendar> GetDefaultCalendar(string userId)
        {
            // The string is wrapped before the null check runs, so a null string reaches the check
            // only as a non-null UserId. Any validation of the string itself rests with the UserId
            // constructor.
            return GetDefaultCalendar(new UserId(userId));
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <returns>Calendars</returns>
        public async Task<IList<Calendar>> GetCalendars()
        {
            // Uses the same no-argument UserId as GetDefaultCalendar() to target the default user.
            return await GetCalendars(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <param name="query">Query object</param>
        /// <returns>Calendars</returns>
        public async Task<IList<Calendar>> GetCalendars(Query query)
        {
            // The query is passed on unchanged, with the same default UserId.
            return await GetCalendars(new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Update a Calendar object's properties
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="calendar">Calendar</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> UpdateCalendar(string calendarId, Calendar calendar)
        {
            // Sends the update for the default UserId without checking the arguments here; the
            // overload below checks them.
            return await UpdateCalendar(calendarId, calendar, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Update a Calendar object's properties
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="calendar">Calendar</param>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> UpdateCalendar(string calendarId, Calendar calendar, UserId userId)
        {
            if (calendarId == null)
            {
                throw new ArgumentNullException("calendarId");
            }

            if (calendar == null)
            {
                throw new ArgumentNullException("calendar");
            }

            // The id is inserted verbatim with no escaping. For example, id "abc" yields the
            // calendars path followed by "/abc".
            string requestUrl = $"{CreateCalendarsUriPath(userId)}/{calendarId}";

            Calendar createdCalendar = null;

            // PATCH is created from its method name, and only the fields written by ToUpdateJson
            // are sent as the body.
            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUrl))
            {
                // StringContent created with an encoding already carries a Content-Type header,
                // which is why the next line can dereference it and overwrite only the media type.
                request.Content = new StringContent(calendar.ToUpdateJson(), System.Text.Encoding.UTF8);
                request.Content.Headers.ContentType!.MediaType = "application/json";
                // The charset is set to "utf-8" to match the UTF8 encoding used for the body.
                request.Content.Headers.ContentType.CharSet = "utf-8";

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject? responseJsonObject = (JsonObject?)parser.Parse();

                            if (responseJsonObject != null)
                            {
                                // The returned Calendar is rebuilt from the server's reply, not
                                // taken from the instance passed in, so it holds the values the
                                // server stored.
                                createdCalendar = new Calendar(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, request.RequestUri!.ToString(), null).ConfigureAwait(false);
                    }
                }
            }

            return createdCalendar;
        }

        /// <summary>
        /// Update a Calendar object's properties
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="calendar">Calendar</param>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar</returns>
        public Task<Calendar> UpdateCalendar(string calendarId, Calendar calendar, string userId)
        {
            // Same wrapping as the string overload of GetDefaultCalendar; the calendarId and
            // calendar null checks still run in the UserId overload.
            return UpdateCalendar(calendarId, calendar, new UserId(userId));
        }
    }
}
