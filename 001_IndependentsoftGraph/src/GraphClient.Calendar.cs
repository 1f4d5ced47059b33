using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Independentsoft.Json.Writer;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Room>> GetRooms(string place, QueryOptions.Query query)
        {
            string requestUri = GetPlaceRoomsUri(place);

            if (query != null)
            {
                requestUri += query.ToString();
            }

            IList<Room> rooms = new List<Room>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                using (HttpResponseMessage httpResponse = await GetResponseAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonNode = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonNode != null)
                            {
                                foreach (JsonValue value in jsonNode.GetArrayValues("value"))
                                {
                                    Room room = new Room((JsonObject)value);
                                    rooms.Add(room);
                                }
                            }
                        }
                    }
                    else
                    {
                        await HandleErrorAsync(httpResponse, requestUri, null).ConfigureAwait(false);
                    }
                }
            }

            return rooms;
        }

        public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, int availabilityViewInterval)
        {
            return await GetSchedule(schedules, startTime, endTime, availabilityViewInterval, new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime)
        {
            return await GetSchedule(schedules, startTime, endTime, 30).ConfigureAwait(false);
        }

        public async Task<IList<ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, string userId)
        {
            return await GetSchedule(schedules, startTime, endTime, 30, new UserId(userId)).ConfigureAwait(false);
        }
    }
}
