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
        public async Task<IList<CalendarGroup>> GetCalendarGroups(UserId userId)
        {
            var value = await GetCalendarGroups(userId, null).ConfigureAwait(false);
            return value;
        }

        public async Task<IList<CalendarGroup>> GetCalendarGroups(UserId userId, Query query)
        {
            var value = await GetCalendarGroupsCore(userId, query).ConfigureAwait(false);
            return value;
        }
        
        public async Task<Calendar> GetCalendar(string id, UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            string url = GetCalendarUrl(userId) + "/" + id;
            Calendar value = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                value = new Calendar(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await HandleErrorResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return value;
        }
        
        public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime)
        {
            var value = await GetCalendarView(startDateTime, endDateTime, null, null, new UserId(), null).ConfigureAwait(false);
            return value;
        }

        public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, Query query)
        {
            var value = await GetCalendarView(startDateTime, endDateTime, null, null, new UserId(), query).ConfigureAwait(false);
            return value;
        }

        public async Task<IList<Event>> GetCalendarView(DateTime startDateTime, DateTime endDateTime, string calendarId)
        {
            var value = await GetCalendarView(startDateTime, endDateTime, new CalendarId(calendarId), new UserId(), null).ConfigureAwait(false);
            return value;
        }
        
        private async Task<IList<CalendarGroup>> GetCalendarGroupsCore(UserId userId, Query query)
        {
            string url = GetCalendarGroupsUrl(userId);

            if (query != null)
            {
                url = url + query.ToString();
            }

            IList<CalendarGroup> calendarGroups = new List<CalendarGroup>();
            
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    CalendarGroup calendarGroup = new CalendarGroup((JsonObject)jsonValue);
                                    calendarGroups.Add(calendarGroup);
                                }
                            }
                        }
                    }
                    else
                    {
                        await HandleErrorResponse(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return calendarGroups;
        }
    }
}
