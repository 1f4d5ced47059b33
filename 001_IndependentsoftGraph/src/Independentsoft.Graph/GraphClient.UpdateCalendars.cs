/*
 * Updates a user's calendar or calendar group by sending a PATCH request to the Graph service and
 * turning the JSON reply into a new object. The public overloads fill in defaults, such as a null
 * select list or a default-constructed UserId, and all pass to one private method per type. Each
 * private method checks the object and its Id, builds the URL from _serviceRootUrl, userId.Path
 * and the Id, serializes the object with ToUpdateJson, and sends it through SendAsync. A
 * successful body is parsed into a fresh object, and a failed response is handed to
 * OnRequestError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Calendars have no overload without a UserId, so the caller always names the user; the
        /// select list is passed on as null.
        /// </summary>
        public async Task<Calendar> UpdateCalendar(Calendar calendar, UserId userId)
        {
            return await UpdateCalendar(calendar, null, userId).ConfigureAwait(false);
        }
        
        public async Task<Calendar> UpdateCalendar(Calendar calendar, IList<string> selects, UserId userId)
        {
            return await UpdateCalendarInternal(calendar, selects, userId).ConfigureAwait(false);
        }
        
        private async Task<Calendar> UpdateCalendarInternal(Calendar calendar, IList<string> selects, UserId userId)
        {
            if (calendar == null)
            {
                throw new ArgumentNullException("calendar");
            }
        
            // The Id is concatenated into the URL, so a null Id would give a URL ending in
            // "/calendars/" and address no single calendar.
            if (calendar.Id == null)
            {
                throw new ArgumentNullException("calendar.Id");
            }
        
            // For an Id of "AAA", the URL is the service root, then userId.Path, then
            // "/calendars/AAA".
            string resultUri = _serviceRootUrl + userId.Path + "/calendars/" + calendar.Id;  
            // The selects list goes to ToUpdateJson, so it shapes the request body and does not
            // appear in the URL.
            string json = calendar.ToUpdateJson(selects);
        
            Calendar result = null;
        
            // PATCH changes only the properties present in the JSON body, and the using blocks
            // dispose the request, the response and the stream even when an exception is thrown.
            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), resultUri))
            {
                request.Content = (new StringContent(json, RequestEncoding, "application/json"));
        
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws InvalidCastException if the parser returns anything
                            // other than a JsonObject; a null parse result is let through and
                            // leaves result null.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)(new Independentsoft.Json.Parser.JsonParser(new StreamReader(contentStream)).Parse());

                            if (jsonObject != null)
                            {
                                result = new Calendar(jsonObject);
                            }  
                        }
                    }
                    else
                    {
                        // The URL and the sent JSON are passed along with the response; if
                        // OnRequestError returns without throwing, this method returns null.
                        await OnRequestError(response, resultUri, json).ConfigureAwait(false);
                    }
                }
            }
                          
            return result; 
        }  
            
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup)
        {
            // Uses a default-constructed UserId, and the select list is passed on as null.
            return await UpdateCalendarGroup(calendarGroup, null, new UserId()).ConfigureAwait(false);
        }
        
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, IList<string> selects)
        {
            return await UpdateCalendarGroup(calendarGroup, selects, new UserId()).ConfigureAwait(false);
        }
        
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, string userId)
        {
            // The string is wrapped in a UserId and then goes through the UserId overload, which
            // passes a null select list.
            return await UpdateCalendarGroup(calendarGroup, new UserId(userId)).ConfigureAwait(false);
        }
        
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, UserId userId)
        {
            return await UpdateCalendarGroup(calendarGroup, null, userId).ConfigureAwait(false);
        }
        
        public async Task<CalendarGroup> UpdateCalendarGroup(CalendarGroup calendarGroup, IList<string> selects, UserId userId)
        {
            return await UpdateCalendarGroupInternal(calendarGroup, selects, userId).ConfigureAwait(false);
        }
        
        private async Task<CalendarGroup> UpdateCalendarGroupInternal(CalendarGroup calendarGroup, IList<string> selects, UserId userId)
        {
            if (calendarGroup == null)
            {
                throw new ArgumentNullException("calendarGroup");
            }
        
            if (calendarGroup.Id == null)
            {
                throw new ArgumentNullException("calendarGroup.Id");
            }
        
            // Same layout as the calendar URL, but under "/calendarGroups/" followed by the
            // group's Id.
            string resultUri = _serviceRootUrl + userId.Path + "/calendarGroups/" + calendarGroup.Id;  
            string json = calendarGroup.ToUpdateJson(selects);
        
            CalendarGroup result = null;
        
            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), resultUri))
            {
                request.Content = (new StringContent(json, RequestEncoding, "application/json"));
        
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (System.IO.Stream contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)(new Independentsoft.Json.Parser.JsonParser(new StreamReader(contentStream)).Parse());

                            if (jsonObject != null)
                            {
                                result = new CalendarGroup(jsonObject);
                            }  
                        }
                    }
                    else
                    {
                        await OnRequestError(response, resultUri, json).ConfigureAwait(false);
                    }
                }
            }
                          
            // Null here means either a failed request whose error handler returned, or a null
            // parse result.
            return result; 
        }  
    }
}
