using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Newtonsoft.Json;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Version 1

        #region CalendarView

        #region DeclineEvent

        /// <summary>
        /// Asynchronously declines an event in the signed-in user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="sendResponse">Indicate whether to send the event decline response to the organizer</param>
        /// <param name="proposedNewTime">The new start and end times that are proposed by the attendee in the response. Optional.</param>
        /// <param name="userId">Specify to decline an event in a different user's calendar. Optional.</param>
        /// <returns></returns>
        public async Task DeclineEvent(string eventId, bool sendResponse, TimeSlot proposedNewTime, UserId userId)
        {
            await DeclineEvent(eventId, sendResponse, "", proposedNewTime, userId);
        }

        /// <summary>
        /// Asynchronously declines an event in the signed-in user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="sendResponse">Indicate whether to send the event decline response to the organizer</param>
        /// <param name="newBody">The response message to be included with the event decline response. Optional.</param>
        /// <param name="proposedNewTime">The new start and end times that are proposed by the attendee in the response. Optional.</param>
        /// <returns></returns>
        public async Task DeclineEvent(string eventId, bool sendResponse, string newBody, TimeSlot proposedNewTime)
        {
            await DeclineEvent(eventId, sendResponse, newBody, proposedNewTime, null);
        }

        /// <summary>
        /// Asynchronously declines an event in the signed-in user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="sendResponse">Indicate whether to send the event decline response to the organizer</param>
        /// <param name="newBody">The response message to be included with the event decline response. Optional.</param>
        /// <param name="proposedNewTime">The new start and end times that are proposed by the attendee in the response. Optional.</param>
        /// <param name="userId">Specify to decline an event in a different user's calendar. Optional.</param>
        /// <returns></returns>
        public async Task DeclineEvent(string eventId, bool sendResponse, string newBody, TimeSlot proposedNewTime, UserId userId)
        {
            await DeclineEventCore(eventId, sendResponse, newBody, proposedNewTime, userId);
        }

        private async Task DeclineEventCore(string eventId, bool sendResponse, string newBody, TimeSlot proposedNewTime, UserId userId)
        {
            var body = new
            {
                comment = newBody,
                sendResponse = sendResponse,
                proposedNewTime = proposedNewTime
            };

            List<QueryOption> options = new List<QueryOption>();

            string apiVersion = "v1.0";
            string baseUri = GlobalSettings.BaseUri + apiVersion + "/";

            if(userId != null)
            {
                baseUri += "users/" + userId.ToString() + "/";
                options.Add(new QueryOption("userId", userId.ToString()));
            }
            else
            {
                baseUri += "me/";
            }

            baseUri += "events/" + eventId + "/decline";

            int retryCount = 0;
            bool refreshToken = GlobalSettings.AutomaticToken;

            while(true)
            {
                string uri = QueryOption.AddQueryOptions(baseUri, options);

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(uri));

                string jsonString = JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore }); ;
                request.Content = new StringContent(jsonString, Encoding.UTF8, "application/json");
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GlobalSettings.Token);

                HttpResponseMessage httpResponseMessage = await GlobalSettings.HttpClient.SendAsync(request);

                if(httpResponseMessage.StatusCode == HttpStatusCode.OK || httpResponseMessage.StatusCode == HttpStatusCode.Accepted)
                {
                    break;
                }
                else if(httpResponseMessage.StatusCode == HttpStatusCode.ServiceUnavailable || httpResponseMessage.StatusCode == HttpStatusCode.InternalServerError || httpResponseMessage.StatusCode == HttpStatusCode.BadGateway)
                {
                    if(retryCount < GlobalSettings.RetryCount)
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                        retryCount++;
                        continue;
                    }
                }
                else if((int)httpResponseMessage.StatusCode == 429) //tooo many requests
                {
                    if(httpResponseMessage.Headers.RetryAfter != null && httpResponseMessage.Headers.RetryAfter.Delta.HasValue)
                    {
                        double delay = httpResponseMessage.Headers.RetryAfter.Delta.Value.TotalMilliseconds;
                        await Task.Delay((int)delay);
                    }
                    else
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                    }

                    continue;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                {
                    string refreshTokenValue = Authentication.GetRefreshTokenCookieValue(httpResponseMessage);

                    if (refreshToken && !String.IsNullOrEmpty(refreshTokenValue))
                    {
                        AuthorizationResult result = Authentication.GetAccessToken(refreshTokenValue);

                        if (result.ErrorCode != HttpStatusCode.OK)
                        {
                            throw new GraphException(result.ErrorCode.ToString(), result.ErrorMessage);
                        }

                        GlobalSettings.Token = result.AccessToken;
                        refreshToken = false;
                        continue;
                    }
                }

                string responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                dynamic deserializedObject = JsonConvert.DeserializeObject<object>(responseString, new Json.DictionaryConverter());

                if (deserializedObject["error"] != null)
                {
                    GraphError error = JsonConvert.DeserializeObject<GraphError>(deserializedObject["error"].ToString());
                    throw new GraphException(error.Code, error.Message);
                }
                else
                {
                    throw new GraphException(httpResponseMessage.StatusCode.ToString(), responseString);
                }
            }
        }

        #endregion

        #region DismissReminder

        /// <summary>
        /// Asynchronously dismissesa reminder for an event in a user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <returns></returns>
        public async Task DismissReminder(string eventId)
        {
            await DismissReminder(eventId, (UserId)null);
        }

        /// <summary>
        /// Asynchronously dismissesa reminder for an event in a user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="userId">Specify to dismiss a reminder for an event in a different user's calendar. Optional.</param>
        /// <returns></returns>
        public async Task DismissReminder(string eventId, string userId)
        {
            await DismissReminder(eventId, new UserId(userId));
        }

        /// <summary>
        /// Asynchronously dismissesa reminder for an event in a user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="userId">Specify to dismiss a reminder for an event in a different user's calendar. Optional.</param>
        /// <returns></returns>
        public async Task DismissReminder(string eventId, UserId userId)
        {
            await DismissReminderCore(eventId, userId);
        }

        private async Task DismissReminderCore(string eventId, UserId userId)
        {
            List<QueryOption> options = new List<QueryOption>();

            string apiVersion = "v1.0";
            string baseUri = GlobalSettings.BaseUri + apiVersion + "/";

            if (userId != null)
            {
                baseUri += "users/" + userId.ToString() + "/";
                options.Add(new QueryOption("userId", userId.ToString()));
            }
            else
            {
                baseUri += "me/";
            }

            baseUri += "events/" + eventId + "/dismissReminder";

            int retryCount = 0;
            bool refreshToken = GlobalSettings.AutomaticToken;

            while (true)
            {
                string uri = QueryOption.AddQueryOptions(baseUri, options);

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(uri));

                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GlobalSettings.Token);

                HttpResponseMessage httpResponseMessage = await GlobalSettings.HttpClient.SendAsync(request);

                if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
                {
                    break;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.ServiceUnavailable || httpResponseMessage.StatusCode == HttpStatusCode.InternalServerError || httpResponseMessage.StatusCode == HttpStatusCode.BadGateway)
                {
                    if (retryCount < GlobalSettings.RetryCount)
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                        retryCount++;
                        continue;
                    }
                }
                else if ((int)httpResponseMessage.StatusCode == 429) //tooo many requests
                {
                    if (httpResponseMessage.Headers.RetryAfter != null && httpResponseMessage.Headers.RetryAfter.Delta.HasValue)
                    {
                        double delay = httpResponseMessage.Headers.RetryAfter.Delta.Value.TotalMilliseconds;
                        await Task.Delay((int)delay);
                    }
                    else
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                    }

                    continue;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                {
                    string refreshTokenValue = Authentication.GetRefreshTokenCookieValue(httpResponseMessage);

                    if (refreshToken && !String.IsNullOrEmpty(refreshTokenValue))
                    {
                        AuthorizationResult result = Authentication.GetAccessToken(refreshTokenValue);

                        if (result.ErrorCode != HttpStatusCode.OK)
                        {
                            throw new GraphException(result.ErrorCode.ToString(), result.ErrorMessage);
                        }

                        GlobalSettings.Token = result.AccessToken;
                        refreshToken = false;
                        continue;
                    }
                }

                string responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                dynamic deserializedObject = JsonConvert.DeserializeObject<object>(responseString, new Json.DictionaryConverter());

                if (deserializedObject["error"] != null)
                {
                    GraphError error = JsonConvert.DeserializeObject<GraphError>(deserializedObject["error"].ToString());
                    throw new GraphException(error.Code, error.Message);
                }
                else
                {
                    throw new GraphException(httpResponseMessage.StatusCode.ToString(), responseString);
                }
            }
        }

        #endregion

        #region SnoozeReminder

        /// <summary>
        /// Asynchronously snoozes a reminder for an event in a user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="newReminderTime">The new data and time or the event reminder</param>
        /// <returns></returns>
        public async Task SnoozeReminder(string eventId, DateTimeTimeZone newReminderTime)
        {
            await SnoozeReminder(eventId, newReminderTime, (UserId)null);
        }

        /// <summary>
        /// Asynchronously snoozes a reminder for an event in a user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="newReminderTime">The new data and time or the event reminder</param>
        /// <param name="userId">Specify to snooze an event in a different user's calendar. Optional.</param>
        /// <returns></returns>
        public async Task SnoozeReminder(string eventId, DateTimeTimeZone newReminderTime, string userId)
        {
            await SnoozeReminder(eventId, newReminderTime, new UserId(userId));
        }

        /// <summary>
        /// Asynchronously snoozes a reminder for an event in a user's calendar
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="newReminderTime">The new data and time or the event reminder</param>
        /// <param name="userId">Specify to snooze an event in a different user's calendar. Optional.</param>
        /// <returns></returns>
        public async Task SnoozeReminder(string eventId, DateTimeTimeZone newReminderTime, UserId userId)
        {
            await SnoozeReminderCore(eventId, newReminderTime, userId);
        }

        private async Task SnoozeReminderCore(string eventId, DateTimeTimeZone newReminderTime, UserId userId)
        {
            List<QueryOption> options = new List<QueryOption>();

            string apiVersion = "v1.0";
            string baseUri = GlobalSettings.BaseUri + apiVersion + "/";

            if (userId != null)
            {
                baseUri += "users/" + userId.ToString() + "/";
                options.Add(new QueryOption("userId", userId.ToString()));
            }
            else
            {
                baseUri += "me/";
            }

            baseUri += "events/" + eventId + "/snoozeReminder";

            int retryCount = 0;
            bool refreshToken = GlobalSettings.AutomaticToken;

            while (true)
            {
                string uri = QueryOption.AddQueryOptions(baseUri, options);

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(uri));

                var body = new
                {
                    newReminderTime = newReminderTime
                };
                string jsonString = JsonConvert.SerializeObject(body, Formatting.Indented, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore }); ;
                request.Content = new StringContent(jsonString, Encoding.UTF8, "application/json");

                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GlobalSettings.Token);

                HttpResponseMessage httpResponseMessage = await GlobalSettings.HttpClient.SendAsync(request);

                if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
                {
                    break;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.ServiceUnavailable || httpResponseMessage.StatusCode == HttpStatusCode.InternalServerError || httpResponseMessage.StatusCode == HttpStatusCode.BadGateway)
                {
                    if (retryCount < GlobalSettings.RetryCount)
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                        retryCount++;
                        continue;
                    }
                }
                else if ((int)httpResponseMessage.StatusCode == 429) //tooo many requests
                {
                    if (httpResponseMessage.Headers.RetryAfter != null && httpResponseMessage.Headers.RetryAfter.Delta.HasValue)
                    {
                        double delay = httpResponseMessage.Headers.RetryAfter.Delta.Value.TotalMilliseconds;
                        await Task.Delay((int)delay);
                    }
                    else
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                    }

                    continue;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                {
                    string refreshTokenValue = Authentication.GetRefreshTokenCookieValue(httpResponseMessage);

                    if (refreshToken && !String.IsNullOrEmpty(refreshTokenValue))
                    {
                        AuthorizationResult result = Authentication.GetAccessToken(refreshTokenValue);

                        if (result.ErrorCode != HttpStatusCode.OK)
                        {
                            throw new GraphException(result.ErrorCode.ToString(), result.ErrorMessage);
                        }

                        GlobalSettings.Token = result.AccessToken;
                        refreshToken = false;
                        continue;
                    }
                }

                string responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                dynamic deserializedObject = JsonConvert.DeserializeObject<object>(responseString, new Json.DictionaryConverter());

                if (deserializedObject["error"] != null)
                {
                    GraphError error = JsonConvert.DeserializeObject<GraphError>(deserializedObject["error"].ToString());
                    throw new GraphException(error.Code, error.Message);
                }
                else
                {
                    throw new GraphException(httpResponseMessage.StatusCode.ToString(), responseString);
                }
            }
        }

        #endregion

        #region DeleteEvent

        /// <summary>
        /// Asynchronously deletes a specific event
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <returns></returns>
        public async Task DeleteEvent(string eventId)
        {
            await DeleteEvent(eventId, (UserId)null);
        }

        /// <summary>
        /// Asynchronously deletes a specific event
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="userId">Specify the id of the user in the delegated permissions scenario or the email of the user in the application permissions scenario</param>
        /// <returns></returns>
        public async Task DeleteEvent(string eventId, string userId)
        {
            await DeleteEvent(eventId, new UserId(userId));
        }

        /// <summary>
        /// Asynchronously deletes a specific event
        /// </summary>
        /// <param name="eventId">Unique identifier of the event</param>
        /// <param name="userId">Specify the id of the user in the delegated permissions scenario or the email of the user in the application permissions scenario</param>
        /// <returns></returns>
        public async Task DeleteEvent(string eventId, UserId userId)
        {
            await DeleteEventCore(eventId, userId);
        }

        private async Task DeleteEventCore(string eventId, UserId userId)
        {
            List<QueryOption> options = new List<QueryOption>();

            string apiVersion = "v1.0";
            string baseUri = GlobalSettings.BaseUri + apiVersion + "/";

            if (userId != null)
            {
                baseUri += "users/" + userId.ToString() + "/";
                options.Add(new QueryOption("userId", userId.ToString()));
            }
            else
            {
                baseUri += "me/";
            }

            baseUri += "events/" + eventId;

            int retryCount = 0;
            bool refreshToken = GlobalSettings.AutomaticToken;

            while (true)
            {
                string uri = QueryOption.AddQueryOptions(baseUri, options);

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, new Uri(uri));

                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GlobalSettings.Token);

                HttpResponseMessage httpResponseMessage = await GlobalSettings.HttpClient.SendAsync(request);

                if (httpResponseMessage.StatusCode == HttpStatusCode.OK || httpResponseMessage.StatusCode == HttpStatusCode.NoContent)
                {
                    break;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.ServiceUnavailable || httpResponseMessage.StatusCode == HttpStatusCode.InternalServerError || httpResponseMessage.StatusCode == HttpStatusCode.BadGateway)
                {
                    if (retryCount < GlobalSettings.RetryCount)
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                        retryCount++;
                        continue;
                    }
                }
                else if ((int)httpResponseMessage.StatusCode == 429) //too many requests
                {
                    if (httpResponseMessage.Headers.RetryAfter != null && httpResponseMessage.Headers.RetryAfter.Delta.HasValue)
                    {
                        double delay = httpResponseMessage.Headers.RetryAfter.Delta.Value.TotalMilliseconds;
                        await Task.Delay((int)delay);
                    }
                    else
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                    }

                    continue;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                {
                    string refreshTokenValue = Authentication.GetRefreshTokenCookieValue(httpResponseMessage);

                    if (refreshToken && !String.IsNullOrEmpty(refreshTokenValue))
                    {
                        AuthorizationResult result = Authentication.GetAccessToken(refreshTokenValue);

                        if (result.ErrorCode != HttpStatusCode.OK)
                        {
                            throw new GraphException(result.ErrorCode.ToString(), result.ErrorMessage);
                        }

                        GlobalSettings.Token = result.AccessToken;
                        refreshToken = false;
                        continue;
                    }
                }

                string responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                dynamic deserializedObject = JsonConvert.DeserializeObject<object>(responseString, new Json.DictionaryConverter());

                if (deserializedObject["error"] != null)
                {
                    GraphError error = JsonConvert.DeserializeObject<GraphError>(deserializedObject["error"].ToString());
                    throw new GraphException(error.Code, error.Message);
                }
                else
                {
                    throw new GraphException(httpResponseMessage.StatusCode.ToString(), responseString);
                }
            }
        }

        #endregion

        #endregion

        #region Calendars

        /// <summary>
        /// Create a new calendar for the signed-in user.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <returns>The created calendar object</returns>
        public async Task<Calendar> CreateCalendar(Calendar calendar)
        {
            return await CreateCalendar(calendar, (CalendarId)null);
        }

        /// <summary>
        /// Create a new calendar in the signed-in user's specified calendar.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <returns></returns>
        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId)
        {
            return await CreateCalendar(calendar, calendarId, (CalendarGroupId)null);
        }

        /// <summary>
        /// Create a new calendar in the signed-in user's specified calendar.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId, CalendarGroupId calendarGroupId)
        {
            return await CreateCalendar(calendar, calendarId, calendarGroupId, (UserId)null);
        }

        /// <summary>
        /// Create a new calendar for a different user.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="userid">The user identifier of user from whoom the calendar to create</param>
        public async Task<Calendar> CreateCalendar(Calendar calendar, UserId userid)
        {
            return await CreateCalendar(calendar, (CalendarId)null, userid);
        }

        /// <summary>
        /// Create a new calendar in a different user's specified calendar.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <param name="userid">The user identifier of user from whoom the calendar to create</param>
        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId, UserId userid)
        {
            return await CreateCalendar(calendar, calendarId, (CalendarGroupId)null, userid);
        }

        /// <summary>
        /// Create a new calendar in a different user's specified calendar.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <param name="userId">The user identifier of user from whoom the calendar to create</param>
        public async Task<Calendar> CreateCalendar(Calendar calendar, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
        {
            return await CreateCalendarCore(calendar, calendarId, calendarGroupId, userId);
        }

        /// <summary>
        /// Create a new calendar in the signed-in user's specified calendar.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        public async Task<Calendar> CreateCalendar(Calendar calendar, string calendarId)
        {
            return await CreateCalendar(calendar, (CalendarId)calendarId);
        }

        /// <summary>
        /// Create a new calendar in the signed-in user's specified calendar.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <param name="calendarGroupId">Unique identifier of the calendar group</param>
        public async Task<Calendar> CreateCalendar(Calendar calendar, string calendarId, string calendarGroupId)
        {
            return await CreateCalendar(calendar, (CalendarId)calendarId, (CalendarGroupId)calendarGroupId);
        }

        /// <summary>
        /// Create a new calendar in a different user's specified calendar.
        /// </summary>
        /// <param name="calendar">The calendar to create</param>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <param name="calendarGroupId">Unique identifier of the calendar group</param>
        /// <param name="userId">The user identifier of user from whoom the calendar to create</param>
        public async Task<Calendar> CreateCalendar(Calendar calendar, string calendarId, string calendarGroupId, string userId)
        {
            return await CreateCalendar(calendar, (CalendarId)calendarId, (CalendarGroupId)calendarGroupId, new UserId(userId));
        }

        private async Task<Calendar> CreateCalendarCore(Calendar calendar, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId)
        {
            List<QueryOption> options = new List<QueryOption>();

            string apiVersion = "v1.0";
            string baseUri = GlobalSettings.BaseUri + apiVersion + "/";

            if (calendarGroupId != null)
            {
                if (calendarId != null)
                {
                    if(userId != null)
                    {
                        baseUri += string.Format("users/{0}/calendarGroups/{1}/calendars/{2}/calendars", userId, calendarGroupId, calendarId);
                        options.Add(new QueryOption("userId", userId.ToString()));
                    }
                    else
                    {
                        baseUri += string.Format("me/calendarGroups/{0}/calendars/{1}/calendars", calendarGroupId, calendarId);
                    }

                    options.Add(new QueryOption("$select", "id,name,changeKey,color,isDefaultCalendar,canShare,canViewPrivateItems,canEdit,owner"));
                    options.Add(new QueryOption("calendarId", calendarId.ToString()));
                }
                else
                {
                    if (userId != null)
                    {
                        baseUri += string.Format("users/{0}/calendarGroups/{1}/calendars", userId, calendarGroupId);
                        options.Add(new QueryOption("userId", userId.ToString()));
                    }
                    else
                    {
                        baseUri += string.Format("me/calendarGroups/{0}/calendars", calendarGroupId);
                    }

                    options.Add(new QueryOption("$select", "id,name,changeKey,color,isDefaultCalendar,canShare,canViewPrivateItems,canEdit,owner"));
                }
            }
            else
            {
                if (calendarId != null)
                {
                    if (userId != null)
                    {
                        baseUri += string.Format("users/{0}/calendars/{1}/calendars", userId, calendarId);
                        options.Add(new QueryOption("userId", userId.ToString()));
                    }
                    else
                    {
                        baseUri += string.Format("me/calendars/{0}/calendars", calendarId);
                    }

                    options.Add(new QueryOption("$select", "id,name,changeKey,color,isDefaultCalendar,canShare,canViewPrivateItems,canEdit,owner"));
                }
                else
                {
                    if (userId != null)
                    {
                        baseUri += string.Format("users/{0}/calendars", userId);
                        options.Add(new QueryOption("userId", userId.ToString()));
                    }
                    else
                    {
                        baseUri += "me/calendars";
                    }

                    options.Add(new QueryOption("$select", "id,name,changeKey,color,isDefaultCalendar,canShare,canViewPrivateItems,canEdit,owner"));
                }
            }

            int retryCount = 0;
            bool refreshToken = GlobalSettings.AutomaticToken;

            while (true)
            {
                string uri = QueryOption.AddQueryOptions(baseUri, options);

                HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(uri));

                string jsonString = JsonConvert.SerializeObject(calendar, Formatting.Indented, new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore }); ;
                request.Content = new StringContent(jsonString, Encoding.UTF8, "application/json");
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", GlobalSettings.Token);

                HttpResponseMessage httpResponseMessage = await GlobalSettings.HttpClient.SendAsync(request);

                if (httpResponseMessage.StatusCode == HttpStatusCode.OK || httpResponseMessage.StatusCode == HttpStatusCode.Created)
                {
                    string responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    return JsonConvert.DeserializeObject<Calendar>(responseString);
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.ServiceUnavailable || httpResponseMessage.StatusCode == HttpStatusCode.InternalServerError || httpResponseMessage.StatusCode == HttpStatusCode.BadGateway)
                {
                    if (retryCount < GlobalSettings.RetryCount)
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                        retryCount++;
                        continue;
                    }
                }
                else if ((int)httpResponseMessage.StatusCode == 429) //tooo many requests
                {
                    if (httpResponseMessage.Headers.RetryAfter != null && httpResponseMessage.Headers.RetryAfter.Delta.HasValue)
                    {
                        double delay = httpResponseMessage.Headers.RetryAfter.Delta.Value.TotalMilliseconds;
                        await Task.Delay((int)delay);
                    }
                    else
                    {
                        await Task.Delay(GlobalSettings.RetryDelay);
                    }

                    continue;
                }
                else if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                {
                    string refreshTokenValue = Authentication.GetRefreshTokenCookieValue(httpResponseMessage);

                    if (refreshToken && !String.IsNullOrEmpty(refreshTokenValue))
                    {
                        AuthorizationResult result = Authentication.GetAccessToken(refreshTokenValue);

                        if (result.ErrorCode != HttpStatusCode.OK)
                        {
                            throw new GraphException(result.ErrorCode.ToString(), result.ErrorMessage);
                        }

                        GlobalSettings.Token = result.AccessToken;
                        refreshToken = false;
                        continue;
                    }
                }

                string errorResponseString = await httpResponseMessage.Content.ReadAsStringAsync();

                dynamic deserializedObject = JsonConvert.DeserializeObject<object>(errorResponseString, new Json.DictionaryConverter());

                if (deserializedObject["error"] != null)
                {
                    GraphError error = JsonConvert.DeserializeObject<GraphError>(deserializedObject["error"].ToString());
                    throw new GraphException(error.Code, error.Message);
                }
                else
                {
                    throw new GraphException(httpResponseMessage.StatusCode.ToString(), errorResponseString);
                }
            }
        }

        #endregion

        #region DeleteCalendar

        /// <summary>
        /// Asynchronously deletes a specific calendar
        /// </summary>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <returns></returns>
        public async Task DeleteCalendar(string calendarId)
        {
            await DeleteCalendar(calendarId, (UserId)null);
        }

        /// <summary>
        /// Asynchronously deletes a specific calendar
        /// </summary>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <param name="userId">Specify the id of the user in the delegated permissions scenario or the email of the user in the application permissions scenario</param>
        /// <returns></returns>
        public async Task DeleteCalendar(string calendarId, string userId)
        {
            await DeleteCalendar(calendarId, new UserId(userId));
        }

        /// <summary>
        /// Asynchronously deletes a specific calendar
        /// </summary>
        /// <param name="calendarId">Unique identifier of the calendar</param>
        /// <param name="userId">Specify the id of the user in the delegated permissions scenario or the email of the user in the application permissions scenario</param>
        /// <returns></returns>
        public async Task DeleteCalendar(string calendarId, UserId userId)
        {
            await DeleteCalendarCore(calendarId, userId);
        }

        #endregion

        #endregion
    }
}
