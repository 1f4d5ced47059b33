/*
 * Creates a calendar group for a user by posting it as JSON to that user's calendarGroups path.
 * Every overload funnels into the (CalendarGroup, UserId) form. The name overloads build a
 * CalendarGroup that carries only Name, string ids are cast to UserId, and null is passed when no
 * user is given. The final overload builds the path, serializes the group, puts the request on the
 * shared authenticationResult and hands request plus body to Post, which yields the created group.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<CalendarGroup> CreateCalendarGroup(string name)
        {
            return await CreateCalendarGroup(name, (UserId)null);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(string name, string userId)
        {
            return await CreateCalendarGroup(name, (UserId)userId);
        }

        /// <summary>
        /// Only Name is set, so every other property keeps its CalendarGroup default when
        /// serialized.
        /// </summary>
        public async Task<CalendarGroup> CreateCalendarGroup(string name, UserId userId)
        {
            CalendarGroup calendarGroup = new CalendarGroup();

            calendarGroup.Name = name;
            return await CreateCalendarGroup(calendarGroup, userId);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup)
        {
            return await CreateCalendarGroup(calendarGroup, (UserId)null);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup, string userId)
        {
            return await CreateCalendarGroup(calendarGroup, (UserId)userId);
        }

        public async Task<CalendarGroup> CreateCalendarGroup(CalendarGroup calendarGroup, UserId userId)
        {
            ResourceId resourceId = new ResourceId();
            resourceId.Service = ResourceId.Services.Users;
            resourceId.Id = userId;
            // Appends the collection segment after the user id, so the request targets that user's
            // calendarGroups collection.
            resourceId += "/calendarGroups";

            string json = JsonConvert.SerializeObject(calendarGroup, Json.JsonConstructorSettings);
            StringContent content = new StringContent(json);

            HttpRequest request = new HttpRequest();
            request.AcceptHeader = "application/json";
            request.Uri = resourceId;
            authenticationResult.Request = request;

            // Any Content-Type already on the body is removed first, so that only application/json
            // is left for the POST.
            content.Headers.Remove("Content-Type");
            content.Headers.Add("Content-Type", "application/json");
            return await Post<CalendarGroup>(request, content);
        }
    }
}
