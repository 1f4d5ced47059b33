/*
 * Sends partial updates for a calendar and a Teams channel as HTTP PATCH requests, and supplies
 * convenience overloads for updating a contact. Each update method checks its input and builds the
 * resource URI. It serializes the object with ToUpdateJson(select), sends it through SendRequest
 * and parses a successful response body into a new instance. A failed response goes to
 * HandleResponse, and a null parse result leaves the return value null. The contact overloads fill
 * in a null select list or a default UserId and end at the three-argument overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Both the calendar and its Id must be non-null before any request is built.
        /// </summary>
        public async Task<Calendar> UpdateCalendar(Calendar calendar, IList<string> select, UserId user)
        {
            if (calendar == null)
            {
                throw new ArgumentNullException("calendar");
            }

            if (calendar.Id == null)
            {
                throw new NullReferenceException("The Id property cannot be null.");
            }

            // With Id "abc", the URI is the user's base URI followed by "/calendars/abc".
            var uri = GetUsersUri(user) + "/calendars/" + calendar.Id;
            // The JSON is kept in a local because HandleResponse also receives it on failure.
            var content = calendar.ToUpdateJson(select);
            Calendar result = null;

            // The using blocks dispose the request and response even when an await throws.
            using (var request = new HttpRequestMessage(new HttpMethod("PATCH"), uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // A top-level JSON value that is not an object makes this cast throw
                            // InvalidCastException. A null parse result passes the cast and leaves
                            // result null.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                result = new Calendar(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // If HandleResponse returns without throwing, the method returns null.
                        await HandleResponse(response, uri, content).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        public async Task<Channel> UpdateChannel(string teamId, Channel channel)
        {
            // A null select is passed on, the same as calling the three-argument overload with
            // null.
            return await UpdateChannel(teamId, channel, null).ConfigureAwait(false);
        }

        public async Task<Channel> UpdateChannel(string teamId, Channel channel, IList<string> select)
        {
            return await UpdateChannelInternal(teamId, channel, select).ConfigureAwait(false);
        }

        /// <summary>
        /// The teamId, the channel and channel.Id are each checked, and each throws
        /// ArgumentNullException when null.
        /// </summary>
        private async Task<Channel> UpdateChannelInternal(string teamId, Channel channel, IList<string> select)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            if (channel.Id == null)
            {
                throw new ArgumentNullException("channel.Id");
            }

            // The team ID and the channel's own Id together locate the channel. The Id is not
            // taken from the JSON body.
            var uri = GetChannelUri(teamId, channel.Id);
            var content = channel.ToUpdateJson(select);
            Channel result = null;

            using (var request = new HttpRequestMessage(new HttpMethod("PATCH"), uri))
            {
                request.Content = new StringContent(content, RequestEncoding, "application/json");
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                result = new Channel(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await HandleResponse(response, uri, content).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

        public async Task<Contact> UpdateContact(Contact contact)
        {
            // A new UserId() is passed as the default user, together with a null select.
            return await UpdateContact(contact, null, new UserId()).ConfigureAwait(false);
        }

        public async Task<Contact> UpdateContact(Contact contact, IList<string> select)
        {
            return await UpdateContact(contact, select, new UserId()).ConfigureAwait(false);
        }

        public async Task<Contact> UpdateContact(Contact contact, string userId)
        {
            // The string is wrapped in a UserId and routed through the (Contact, UserId) overload,
            // which then adds a null select.
            return await UpdateContact(contact, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<Contact> UpdateContact(Contact contact, UserId user)
        {
            // The cast gives the null a type, so it binds to the overload whose second parameter
            // is IList<string>.
            return await UpdateContact(contact, (IList<string>)null, user).ConfigureAwait(false);
        }
    }
}
