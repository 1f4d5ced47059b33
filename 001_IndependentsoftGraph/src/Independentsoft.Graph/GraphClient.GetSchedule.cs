/*
 * Asks the calendar service for the free/busy schedules of a list of mailboxes over a time window
 * and turns the reply into ScheduleInformation objects. Every public GetSchedule overload fills in
 * defaults and funnels into GetScheduleInternal, which checks its inputs, hand-builds a JSON body,
 * POSTs it to the user's calendar/getSchedule path and parses the "value" array of the response.
 * CreateSharingLink sits here as a short overload that passes null for its third argument.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Uses an availability view interval of 30 when the caller gives none.
        /// </summary>
        public async Task<IList<Calendars.ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, UserId userId)
        {
            return await GetSchedule(schedules, startTime, endTime, 30, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps the plain user id string in a UserId so it can supply the request path.
        /// </summary>
        public async Task<IList<Calendars.ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, int availabilityViewInterval, string userId)
        {
            return await GetSchedule(schedules, startTime, endTime, availabilityViewInterval, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<IList<Calendars.ScheduleInformation>> GetSchedule(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, int availabilityViewInterval, UserId userId)
        {
            return await GetScheduleInternal(schedules, startTime, endTime, availabilityViewInterval, userId).ConfigureAwait(false);
        }

        private async Task<IList<Calendars.ScheduleInformation>> GetScheduleInternal(IList<string> schedules, DateTimeTimeZone startTime, DateTimeTimeZone endTime, int availabilityViewInterval, UserId userId)
        {
            // An empty list is rejected the same way as null, with ArgumentNullException.
            if (schedules == null || schedules.Count == 0)
            {
                throw new ArgumentNullException("schedules");
            }

            if (startTime == null)
            {
                throw new ArgumentNullException("startTime");
            }

            if (endTime == null)
            {
                throw new ArgumentNullException("endTime");
            }

            // The URL is the service root plus the user's path, for example root + userPath +
            // "/calendar/getSchedule".
            string url = _serviceRootUrl + userId.Path + "/calendar/getSchedule";

            string parameters = "{";
            parameters += JsonWriter.StringListProperty("schedules", schedules);
            parameters += JsonWriter.CreatableObjectProperty("startTime", startTime);
            parameters += JsonWriter.CreatableObjectProperty("endTime", endTime);

            // A zero or negative interval leaves the property out of the body entirely.
            if (availabilityViewInterval > 0)
            {
                parameters += JsonWriter.IntProperty("availabilityViewInterval", availabilityViewInterval);
            }

            // Strips any trailing commas left after the last property, so the closing brace yields
            // a well-formed JSON object.
            parameters = parameters.TrimEnd(new char[] { ',' });
            parameters += "}";

            // Created before the request so that a null parse result or a failed request still
            // gives back an empty list.
            List<Calendars.ScheduleInformation> scheduleInformations = new List<Calendars.ScheduleInformation>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, url))
            {
                httpRequest.Content = new StringContent(parameters, RequestEncoding, "application/json");
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The whole response body is parsed into a single JsonObject.
                            JsonObject value = (JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (value != null)
                            {
                                // Each element of the response's "value" array becomes one
                                // ScheduleInformation, kept in reply order.
                                foreach (JsonObject item in value.GetArrayValues("value"))
                                {
                                    Calendars.ScheduleInformation item2 = new Calendars.ScheduleInformation(item);
                                    scheduleInformations.Add(item2);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Receives the URL and the JSON body so the error can be reported with the
                        // request that caused it. If this returns without throwing, the empty list
                        // is returned.
                        await OnRequestError(httpResponse,url,parameters).ConfigureAwait(false);
                    }
                }
            }

            return scheduleInformations;
        }

        /// <summary>
        /// Passes null as the third argument to the three-argument overload.
        /// </summary>
        public async Task<SharingPermission> CreateSharingLink(string itemId, string type)
        {
            return await CreateSharingLink(itemId, type, null).ConfigureAwait(false);
        }

    }
}
