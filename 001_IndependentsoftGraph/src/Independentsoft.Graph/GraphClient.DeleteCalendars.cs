/*
 * Deletes Outlook calendars and calendar groups by sending HTTP DELETE requests. Most public
 * overloads turn a missing or string user id into a Users.UserId and forward it to a private
 * helper. That helper rejects a null id, builds the URL from a per-user base path plus the id,
 * sends the request, and hands any non-success response to OnRequestError. The resourceId overload
 * does the same work inline, with an extra path segment.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// The URL inserts resourceId.Path between the user's calendars path and the id; only id
        /// and resourceId are null-checked, not userId.
        /// </summary>
        public async Task DeleteCalendar(string id, OutlookResourceId resourceId, Users.UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            if (resourceId == null)
            {
                throw new ArgumentNullException(nameof(resourceId));
            }

            // For example, base "B", resourceId.Path "R" and id "42" give "B/R/42".
            string url = CreateCalendarsUriPath(userId) + "/" + resourceId.Path + "/" + id;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                // Both using blocks dispose the request and the response even when OnRequestError
                // throws.
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (!httpResponse.IsSuccessStatusCode)
                    {
                        // The URL is passed along for error reporting; whether this throws is
                        // decided inside OnRequestError.
                        await OnRequestError(httpResponse, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// A parameterless UserId is sent, so the user segment is whatever CreateCalendarsUriPath
        /// builds for it.
        /// </summary>
        public async Task DeleteCalendar(string id)
        {
            await DeleteCalendar(id, new Users.UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// The string is wrapped without its own null check.
        /// </summary>
        public async Task DeleteCalendar(string id, string userId)
        {
            await DeleteCalendar(id, new Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteCalendar(string id, Users.UserId userId)
        {
            await DeleteCalendarInternal(id, userId).ConfigureAwait(false);
        }

        public async Task DeleteCalendarGroup(string id)
        {
            await DeleteCalendarGroup(id, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task DeleteCalendarGroup(string id, string userId)
        {
            await DeleteCalendarGroup(id, new Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteCalendarGroup(string id, Users.UserId userId)
        {
            await DeleteCalendarGroupInternal(id, userId).ConfigureAwait(false);
        }

        private async Task DeleteCalendarGroupInternal(string id, Users.UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            // Unlike the resource overload, the id follows the group base path directly.
            string url = CreateCalendarGroupUriPath(userId) + "/" + id;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (!httpResponse.IsSuccessStatusCode)
                    {
                        await OnRequestError(httpResponse, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        private async Task DeleteCalendarInternal(string id, Users.UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException(nameof(id));
            }

            // This is the same scheme as the resource overload, minus the resourceId.Path segment.
            string url = CreateCalendarsUriPath(userId) + "/" + id;

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (!httpResponse.IsSuccessStatusCode)
                    {
                        await OnRequestError(httpResponse, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other string overloads, this one forwards userId as a raw string, not wrapped
        /// in a Users.UserId.
        /// </summary>
        public async Task DeleteAddInCalendarGroup(string id, string userId)
        {
            await DeleteAddInCalendarGroupInternal(id, userId).ConfigureAwait(false);
        }
    }
}
