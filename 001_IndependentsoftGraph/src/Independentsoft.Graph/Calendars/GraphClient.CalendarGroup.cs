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
        /// Get the calendar groups in the signed in user's mailbox
        /// </summary>
        /// <returns>Calendar groups</returns>
        public async Task<IList<CalendarGroup>> GetCalendarGroups()
        {
            return await GetCalendarGroups(new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the calendar groups in a user's mailbox
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar groups</returns>
        public async Task<IList<CalendarGroup>> GetCalendarGroups(UserId userId)
        {
            string requestUrl = GetCalendarGroupsUrl(userId);

            return await GetCalendarGroups(requestUrl).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the calendar groups in a user's mailbox
        /// </summary>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar groups</returns>
        public Task<IList<CalendarGroup>> GetCalendarGroups(string userId)
        {
            return GetCalendarGroups(new UserId(userId));
        }

        /// <summary>
        /// Get the calendar groups in a user's mailbox
        /// </summary>
        /// <param name="query">Query object</param>
        /// <returns>Calendar groups</returns>
        public async Task<IList<CalendarGroup>> GetCalendarGroups(Query query)
        {
            return await GetCalendarGroups(new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the calendar groups in a user's mailbox
        /// </summary>
        /// <param name="userId">User identifier</param>
        /// <param name="query">Query object</param>
        /// <returns>Calendar groups</returns>
        public async Task<IList<CalendarGroup>> GetCalendarGroups(UserId userId, Query query)
        {
            string requestUrl = $"{GetCalendarGroupsUrl(userId)}{GetQueryString(query)}";

            return await GetCalendarGroups(requestUrl).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the calendar groups in a user's mailbox
        /// </summary>
        /// <param name="userId">User email addres</param>
        /// <param name="query">Query object</param>
        /// <returns>Calendar groups</returns>
        public Task<IList<CalendarGroup>> GetCalendarGroups(string userId, Query query)
        {
            return GetCalendarGroups(new UserId(userId), query);
        }

        private async Task<IList<CalendarGroup>> GetCalendarGroups(string requestUrl)
        {
            if (requestUrl == null)
            {
                throw new ArgumentNullException("requestUrl");
            }

            IList<CalendarGroup> groups = new List<CalendarGroup>();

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
                                        groups.Add(new CalendarGroup((JsonObject)item));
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

            return groups;
        }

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

            string requestUrl = $"{GetCalendarGroupsUrl(userId)}/{calendarGroupId}";

            CalendarGroup? calendarGroup = null;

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
                            calendarGroup = new CalendarGroup(responseJsonObject);
                        }
                    }
                }
                else
                {
                    await ProcessErrorResponse(response, requestUrl).ConfigureAwait(false);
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
        /// Create a calendar group in the signed in user's mailbox
        /// </summary>
        /// <param name="calendarGroup">Calendar group</param>
        /// <returns>Calendar group</returns>
        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup)
        {
            return await CreateCalendarGroup(calendarGroup, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Create a calendar group in a user's mailbox
        /// </summary>
        /// <param name="calendarGroup">Calendar group</param>
        /// <param name="userId">User identifier</param>
        /// <returns>Calendar group</returns>
        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup, UserId userId)
        {
            if (calendarGroup == null)
            {
                throw new ArgumentNullException("calendarGroup");
            }

            string requestUrl = GetCalendarGroupsUrl(userId);

            CalendarGroup? createdCalendarGroup = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(calendarGroup.ToJsonString(), System.Text.Encoding.UTF8);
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
                                createdCalendarGroup = new CalendarGroup(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
                    }
                }
            }

            return createdCalendarGroup;
        }

        /// <summary>
        /// Create a calendar group in a user's mailbox
        /// </summary>
        /// <param name="calendarGroup">Calendar group</param>
        /// <param name="userId">User email address</param>
        /// <returns>Calendar group</returns>
        public Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup, string userId)
        {
            return CreateCalendarGroup(calendarGroup, new UserId(userId));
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

            string requestUrl = $"{GetCalendarGroupsUrl(userId)}/{calendarGroupId}";

            CalendarGroup? createdCalendarGroup = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUrl))
            {
                request.Content = new StringContent(calendarGroup.ToJsonString(), System.Text.Encoding.UTF8);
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
                                createdCalendarGroup = new CalendarGroup(responseJsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ProcessErrorResponse(response, request.RequestUri!.ToString()).ConfigureAwait(false);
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

        /// <summary>
        /// Delete a calendar group in the mailbox for the signed in user
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        public async Task DeleteCalendarGroup(string calendarGroupId)
        {
            await DeleteCalendarGroup(calendarGroupId, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Delete a calendar group in the mailbox for a specified user
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <param name="userId">User identifier</param>
        public async Task DeleteCalendarGroup(string calendarGroupId, UserId userId)
        {
            if (calendarGroupId == null)
            {
                throw new ArgumentNullException("calendarGroupId");
            }

            string requestUrl = $"{GetCalendarGroupsUrl(userId)}/{calendarGroupId}";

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
        /// Delete a calendar group in the mailbox for a specified user
        /// </summary>
        /// <param name="calendarGroupId">Calendar group identifier</param>
        /// <param name="userId">User email address</param>
        public Task DeleteCalendarGroup(string calendarGroupId, string userId)
        {
            return DeleteCalendarGroup(calendarGroupId, new UserId(userId));
        }
    }
}
