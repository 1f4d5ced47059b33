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
        /// Get a particular calendar group for the signed in user
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <returns>Calendar group</returns>
        public async Task<CalendarGroup> GetCalendarGroup(string calendarGroupId)
        {
            return await GetCalendarGroup(calendarGroupId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get a particular calendar group for a specified user
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar group</returns>
        public async Task<CalendarGroup> GetCalendarGroup(string calendarGroupId, UserId userId)
        {
            if (calendarGroupId == null)
            {
                throw new ArgumentNullException("calendarGroupId");
            }

            string requestUrl = $"{CreateCalendarGroupUriPath(userId)}/{calendarGroupId}";

            CalendarGroup? calendarGroup = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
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
                            calendarGroup = new CalendarGroup(responseJsonObject);
                        }
                    }
                }
                else
                {
                    await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
                }
            }
            return calendarGroup;
        }

        /// <summary>
        /// Get a particular calendar group for a specified user
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar group</returns>
        public Task<CalendarGroup> GetCalendarGroup(string calendarGroupId, string userId)
        {
            return GetCalendarGroup(calendarGroupId, new UserId(userId));
        }

        /// <summary>
        /// Update the properties of a calendar group object
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <param name="calendarGroup">Calendar group</param>
        /// <returns>Calendar group</returns>
        public async Task<CalendarGroup> UpdateCalendarGroup(string calendarGroupId, CalendarGroup calendarGroup)
        {
            return await UpdateCalendarGroup(calendarGroupId, calendarGroup, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Update the properties of a calendar group object
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <param name="calendarGroup">Calendar group</param>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar group</returns>
        public async Task<CalendarGroup> UpdateCalendarGroup(string calendarGroupId, CalendarGroup calendarGroup, UserId userId)
        {
            if (calendarGroupId == null)
            {
                throw new ArgumentNullException("calendarGroupId");
            }

            if (calendarGroup == null)
            {
                throw new ArgumentNullException("calendarGroup");
            }

            string requestUrl = $"{CreateCalendarGroupUriPath(userId)}/{calendarGroupId}";

            CalendarGroup? createdCalendarGroup = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUrl))
            {
                request.Content = new StringContent(calendarGroup.ToUpdateJson(), System.Text.Encoding.UTF8);
                request.Content.Headers.ContentType!.MediaType = "application/json";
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
                                createdCalendarGroup = new CalendarGroup(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, request.RequestUri!.ToString(), null).ConfigureAwait(false);
                    }
                }
            }

            return createdCalendarGroup;
        }

        /// <summary>
        /// Update the properties of a calendar group object
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <param name="calendarGroup">Calendar group</param>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar group</returns>
        public Task<CalendarGroup> UpdateCalendarGroup(string calendarGroupId, CalendarGroup calendarGroup, string userId)
        {
            return UpdateCalendarGroup(calendarGroupId, calendarGroup, new UserId(userId));
        }
    }
}
