/*
 * Adds GraphClient methods that fetch one Outlook master category for a user and list the items
 * directly under the signed-in user's drive root. Each request method builds a URL from
 * _serviceRootUrl and sends a GET through SendAsync. On success it parses the response body with
 * JsonParser and wraps the JSON in model objects. Any other status is handed to OnRequestError.
 * The short overloads only fill in a default UserId and delegate.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Delegates with a UserId built with no arguments, so the user part of the path comes from
        /// that default.
        /// </summary>
        public async Task<OutlookCategory> GetOutlookCategory(string id)
        {
            return await GetOutlookCategory(id, new UserId()).ConfigureAwait(false);
        }

        /// <summary>
        /// Wraps the raw user id string in a UserId and reuses the main overload.
        /// </summary>
        public async Task<OutlookCategory> GetOutlookCategory(string id, string userId)
        {
            return await GetOutlookCategory(id, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<OutlookCategory> GetOutlookCategory(string id, UserId userId)
        {
            // A null id is rejected before any request is built; the exception carries no
            // parameter name.
            if (id == null)
            {
                throw new ArgumentNullException();
            }

            // The id is appended to the path exactly as given, after the user's Path segment.
            string url = _serviceRootUrl + userId.Path + "/outlook/masterCategories/" + id;
            // Stays null unless a successful response parses to a non-null object.
            OutlookCategory result = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast assumes the body's top-level value is a JSON object; any
                            // other top-level value makes the cast throw InvalidCastException.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                result = new OutlookCategory(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // If OnRequestError returns without throwing, the method falls through and
                        // returns null.
                        await OnRequestError(httpResponseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the default UserId, like the parameterless category overload.
        /// </summary>
        public async Task<IList<Reminder>> GetReminderView(DateTime startTime, DateTime endTime)
        {
            return await GetReminderView(startTime, endTime, new UserId()).ConfigureAwait(false);
        }

        public async Task<IList<DriveItem>> GetChildrenMyDrive()
        {
            // The path is fixed to /me, so this always targets the signed-in user's drive, never
            // another user's.
            string url = _serviceRootUrl + "/me/drive/root" + "/children";

            // Starts empty, so a failed request that does not throw, or a null body, yields an
            // empty list rather than null.
            IList<DriveItem> result = new List<DriveItem>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, url))
            {
                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Only the entries in this response's value array are read, and
                                // they are added in the order they appear; each entry must be a
                                // JSON object or the cast throws.
                                foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    DriveItem item = new DriveItem((JsonObject)jsonValue);
                                    result.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(httpResponseMessage, url, null).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }
    }
}
