using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    // The helpers that the calendar and event files call and that stood nowhere, each written once
    // through the one send (SendAsync) and the one error helper (OnRequestError).
    public partial class GraphClient
    {
        private const string CancelConstant = "cancel";

        private string currentWorkbookSessionId;

        private async Task DeleteAddInCalendarGroupInternal(string id, string userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            string url = CreateCalendarGroupUriPath(new UserId(userId)) + "/" + id;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        private async Task<IList<Event>> GetCalendarViewCore(DateTime start, DateTime end, CalendarId calendarId, CalendarGroupId calendarGroupId, UserId userId, Query query)
        {
            string url = _serviceRootUrl + (userId ?? new UserId()).Path + (calendarGroupId != null ? calendarGroupId.Path : "") + (calendarId != null ? calendarId.Path : "") + "/calendarView?startDateTime=" + start.ToUniversalTime().ToString("yyyy-MM-ddTHH':'mm':'ss.fffffffK", CultureInfo.InvariantCulture) + "&endDateTime=" + end.ToUniversalTime().ToString("yyyy-MM-ddTHH':'mm':'ss.fffffffK", CultureInfo.InvariantCulture);

            if (query != null && query.ToString().Length > 1)
            {
                url += "&" + query.ToString().Substring(1);
            }

            IList<Event> events = new List<Event>();

            foreach (JsonValue value in (await GetJsonObject(url).ConfigureAwait(false)).GetArrayValues("value"))
            {
                events.Add(new Event((JsonObject)value));
            }

            return events;
        }

        private async Task<EventChanges> GetEventChangesCore(string calendarId, DateTime start, DateTime end, CalendarId calendar, CalendarGroupId calendarGroupId, UserId userId, Query query)
        {
            calendar = calendar ?? (calendarId != null ? new CalendarId(calendarId) : null);

            string url = null;

            if (start == DateTime.MinValue && end == DateTime.MinValue)
            {
                url = CreateUriPath(userId, calendarGroupId, calendar) + "/delta" + (query != null ? query.ToString() : "");
            }

            return await GetEventChangesByUrl(url, start, end, calendar, calendarGroupId, userId ?? new UserId(), query).ConfigureAwait(false);
        }

        private async Task InvokeEventInvitationResponse(string eventId, bool? sendResponse, string comment, UserId userId, string action)
        {
            if (eventId == null)
            {
                throw new ArgumentNullException(nameof(eventId));
            }

            string url = CreateEventsUriPath(userId) + "/" + eventId + "/" + action;
            string json = "{";

            if (comment != null)
            {
                json += JsonWriter.StringProperty("comment", comment);
            }

            if (sendResponse != null)
            {
                json += JsonWriter.BoolProperty("sendResponse", sendResponse.Value);
            }

            json = json.TrimEnd(',') + "}";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, json).ConfigureAwait(false);
                    }
                }
            }
        }

        private string GetAcceptEventUrl(string eventId, UserId userId)
        {
            return CreateEventsUriPath(userId) + "/" + eventId + "/accept";
        }

        private string GetTentativelyAcceptEventUrl(string eventId, UserId userId)
        {
            return CreateEventsUriPath(userId) + "/" + eventId + "/tentativelyAccept";
        }

        private string GetDeclineEventUrl(string eventId, UserId userId)
        {
            return CreateEventsUriPath(userId) + "/" + eventId + "/decline";
        }

        private static string GetAcceptEventPostFormat(bool sendResponse, string newBody)
        {
            return GetDeclineEventPostFormat(sendResponse, newBody, null);
        }

        private static string GetTentativelyAcceptEventPostFormat(bool sendResponse, string newBody, TimeSlot proposedNewTime)
        {
            return GetDeclineEventPostFormat(sendResponse, newBody, proposedNewTime);
        }

        private static string GetDeclineEventPostFormat(bool sendResponse, string newBody, TimeSlot proposedNewTime)
        {
            string json = "{";

            if (newBody != null)
            {
                json += JsonWriter.StringProperty("comment", newBody);
            }

            json += JsonWriter.BoolProperty("sendResponse", sendResponse);

            if (proposedNewTime != null)
            {
                json += JsonWriter.CreatableObjectProperty("proposedNewTime", proposedNewTime);
            }

            return json.TrimEnd(',') + "}";
        }

        // Called by SnoozeReminder in Independentsoft.Graph/GraphClient.WorkbookChartPosition.cs (workbooks area, not yet built).

        // Members of other areas that the files brought in with this area call.

        private async Task<OutlookCategory> SendOutlookCategory(HttpMethod method, string url, string json)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(method, url))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, json).ConfigureAwait(false);
                    }

                    return new OutlookCategory((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Parse());
                }
            }
        }

        public async Task<SharingPermission> CreateSharingLink(string itemId, string type, ResourceId resourceId)
        {
            string url = _serviceRootUrl + (resourceId ?? new UserId()).Path + "/drive/items/" + itemId + "/createLink";
            string json = "{" + JsonWriter.StringProperty("type", type).TrimEnd(',') + "}";

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, json).ConfigureAwait(false);
                    }

                    return new SharingPermission((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Parse());
                }
            }
        }

        private async Task<Channel> GetChannelInternal(string teamId, string channelId)
        {
            string url = _serviceRootUrl + "/teams/" + teamId + "/channels/" + channelId;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }

                    return new Channel((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Parse());
                }
            }
        }

        private static string GetFlowUserId(string userId)
        {
            return userId;
        }

        private async Task<Group> RequestGroup(string id)
        {
            string url = _serviceRootUrl + "/groups/" + id;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }

                    return new Group((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(false)).Parse());
                }
            }
        }
    }
}
