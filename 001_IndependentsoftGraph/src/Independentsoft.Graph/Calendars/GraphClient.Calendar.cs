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
            return await GetDefaultCalendar(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get default calendar for a specified user
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> GetDefaultCalendar(UserId userId)
        {
            if (userId == null)
            {
                throw new ArgumentNullException("userId");
            }

            string requestUrl = GetCalendarUrl(userId);

            Calendar calendar = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            using (HttpResponseMessage response = await RequestAsync(request).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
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
                    await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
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
            return GetDefaultCalendar(new UserId(userId));
        }

        /// <summary>
        /// Get a particular calendar (by user and calendar ID)
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> GetCalendar(string calendarId)
        {
            return await GetCalendar(calendarId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a particular calendar (by user and calendar ID)
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> GetCalendar(string calendarId, UserId userId)
        {
            if (calendarId == null)
            {
                throw new ArgumentNullException("calendarId");
            }

            string requestUrl = $"{GetCalendarsUrl(userId)}/{calendarId}";

            Calendar calendar = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            using (HttpResponseMessage response = await RequestAsync(request).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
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
                    await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
                }
            }

            return calendar;
        }

        /// <summary>
        /// Get a particular calendar (by user and calendar ID)
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar</returns>
        public Task<Calendar> GetCalendar(string calendarId, string userId)
        {
            return GetCalendar(calendarId, new UserId(userId));
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <returns>Calendars</returns>
        public async Task<IList<Calendar>> GetCalendars()
        {
            return await GetCalendars(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendars</returns>
        public async Task<IList<Calendar>> GetCalendars(UserId userId)
        {
            string requestUrl = GetCalendarsUrl(userId);

            return await GetCalendars(requestUrl).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <param name="userId">User email address</param>
        /// <returns>Calendars</returns>
        public Task<IList<Calendar>> GetCalendars(string userId)
        {
            return GetCalendars(new UserId(userId));
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <param name="query">Query object</param>
        /// <returns>Calendars</returns>
        public async Task<IList<Calendar>> GetCalendars(Query query)
        {
            return await GetCalendars(new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <param name="query">Query object</param>
        /// <returns>Calendars</returns>
        public async Task<IList<Calendar>> GetCalendars(UserId userId, Query query)
        {
            string requestUrl = $"{GetCalendarsUrl(userId)}{GetQueryString(query)}";

            return await GetCalendars(requestUrl).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the user's calendars
        /// </summary>
        /// <param name="userId">User email address</param>
        /// <param name="query">Query object</param>
        /// <returns>Calendars</returns>
        public Task<IList<Calendar>> GetCalendars(string userId, Query query)
        {
            return GetCalendars(new UserId(userId), query);
        }

        private async Task<IList<Calendar>> GetCalendars(string requestUrl)
        {
            if (requestUrl == null)
            {
                throw new ArgumentNullException("requestUrl");
            }

            IList<Calendar> calendars = new List<Calendar>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            using (HttpResponseMessage response = await RequestAsync(request).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonParser parser = new JsonParser(new StreamReader(stream));
                        JsonObject? responseJsonObject = (JsonObject?)parser.Parse();

                        if (responseJsonObject != null)
                        {
                            IJsonValue? jsonValue = responseJsonObject.Get("value");

                            if (jsonValue != null && jsonValue is IJsonCollection)
                            {
                                IJsonCollection jsonCollection = (IJsonCollection)jsonValue;

                                foreach (IJsonValue item in jsonCollection)
                                {
                                    if (item is JsonObject)
                                    {
                                        calendars.Add(new Calendar((JsonObject)item));
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
                }
            }

            return calendars;
        }

        /// <summary>
        /// Create a calendar for the signed in user
        /// </summary>
        /// <param name="calendar">Calendar</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> CreateCalendar(Calendar calendar)
        {
            return await CreateCalendar(calendar, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a calendar for a specified user
        /// </summary>
        /// <param name="calendar">Calendar</param>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> CreateCalendar(Calendar calendar, UserId userId)
        {
            if (calendar == null)
            {
                throw new ArgumentNullException("calendar");
            }

            string requestUrl = GetCalendarsUrl(userId);

            Calendar createdCalendar = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(calendar.ToJsonString(), System.Text.Encoding.UTF8);
                request.Content.Headers.ContentType!.MediaType = "application/json";
                request.Content.Headers.ContentType.CharSet = "utf-8";

                using (HttpResponseMessage response = await RequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject? responseJsonObject = (JsonObject?)parser.Parse();

                            if (responseJsonObject != null)
                            {
                                createdCalendar = new Calendar(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
                    }
                }
            }

            return createdCalendar;
        }

        /// <summary>
        /// Create a calendar for a specified user
        /// </summary>
        /// <param name="calendar">Calendar</param>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar</returns>
        public Task<Calendar> CreateCalendar(Calendar calendar, string userId)
        {
            return CreateCalendar(calendar, new UserId(userId));
        }

        /// <summary>
        /// Update a Calendar object's properties
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="calendar">Calendar</param>
        /// <returns>Calendar</returns>
        public async Task<Calendar> UpdateCalendar(string calendarId, Calendar calendar)
        {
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

            string requestUrl = $"{GetCalendarsUrl(userId)}/{calendarId}";

            Calendar createdCalendar = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUrl))
            {
                request.Content = new StringContent(calendar.ToJsonString(), System.Text.Encoding.UTF8);
                request.Content.Headers.ContentType!.MediaType = "application/json";
                request.Content.Headers.ContentType.CharSet = "utf-8";

                using (HttpResponseMessage response = await RequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonParser parser = new JsonParser(new StreamReader(stream));
                            JsonObject? responseJsonObject = (JsonObject?)parser.Parse();

                            if (responseJsonObject != null)
                            {
                                createdCalendar = new Calendar(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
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
            return UpdateCalendar(calendarId, calendar, new UserId(userId));
        }

        /// <summary>
        /// Delete a calendar from the signed in user's mailbox
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        public async Task DeleteCalendar(string calendarId)
        {
            await DeleteCalendar(calendarId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a calendar from a specified user's mailbox
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="userId">User identifier</param>
        public async Task DeleteCalendar(string calendarId, UserId userId)
        {
            if (calendarId == null)
            {
                throw new ArgumentNullException("calendarId");
            }

            string requestUrl = $"{GetCalendarsUrl(userId)}/{calendarId}";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, requestUrl))
            using (HttpResponseMessage response = await RequestAsync(request).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Delete a calendar from a specified user's mailbox
        /// </summary>
        /// <param name="calendarId">Calendar identifier</param>
        /// <param name="userId">User email address</param>
        public Task DeleteCalendar(string calendarId, string userId)
        {
            return DeleteCalendar(calendarId, new UserId(userId));
        }
    }
}
