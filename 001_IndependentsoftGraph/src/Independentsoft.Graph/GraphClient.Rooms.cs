/*
 * Fetches room lists and rooms from directory paths under _serviceRootUrl with plain GET requests,
 * and turns each JSON reply into RoomList or Room objects. Every public method ends in one of
 * three request routines. GetRoomList reads a single object, while GetRoomListsInternal and
 * GetRoomsInternal read the "value" array of a collection reply. All three send through SendAsync
 * and pass any non-success response to OnRequestError, then return whatever they built. So a
 * failed request that does not throw yields null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Calendars;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns one room list by address, or null when the reply parses to no object or the
        /// request fails without OnRequestError throwing.
        /// </summary>
        public async Task<RoomList> GetRoomList(string roomListAddress)
        {
            // Only null is rejected here; an empty address still builds a URI ending in
            // "/roomLists/", unlike GetRoomsInternal, which treats empty as absent.
            if (roomListAddress == null)
            {
                throw new ArgumentNullException("roomListAddress");
            }

            string uri = _serviceRootUrl + "/directory/roomLists/" + roomListAddress;

            RoomList roomList = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The whole response body is parsed as one JSON value and cast to an
                            // object before the stream is closed at the end of the using block.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                roomList = new RoomList(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Nothing is assigned on this path, so roomList stays null unless
                        // OnRequestError throws.
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return roomList;
        }

        public async Task<IList<RoomList>> GetRoomLists()
        {
            return await GetRoomListsInternal().ConfigureAwait(false);
        }

        /// <summary>
        /// Starts from an empty list, so the caller gets an empty collection rather than null when
        /// the reply has no object or the request fails.
        /// </summary>
        private async Task<IList<RoomList>> GetRoomListsInternal()
        {
            string uri = _serviceRootUrl + "/directory/roomLists";

            IList<RoomList> roomLists = new List<RoomList>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each element of the "value" array becomes one RoomList, in reply
                                // order; only items in this single response are read, and no
                                // further request is made.
                                foreach (JsonObject jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    RoomList roomList = new RoomList(jsonValue);
                                    roomLists.Add(roomList);
                                }
                            }
                        }
                    }
                    else
                    {
                        // roomLists stays empty on this path unless OnRequestError throws.
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return roomLists;
        }

        public async Task<IList<Room>> GetRooms()
        {
            return await GetRooms(null, null).ConfigureAwait(false);
        }

        public async Task<IList<Room>> GetRooms(string roomListAddress)
        {
            return await GetRooms(roomListAddress, null).ConfigureAwait(false);
        }

        public async Task<IList<Room>> GetRooms(Query query)
        {
            return await GetRooms(null, query).ConfigureAwait(false);
        }

        /// <summary>
        /// All overloads land here; a null address selects the directory-wide rooms path, and a
        /// null query adds nothing to the URI.
        /// </summary>
        public async Task<IList<Room>> GetRooms(string roomListAddress, Query query)
        {
            return await GetRoomsInternal(roomListAddress, query).ConfigureAwait(false);
        }

        private async Task<IList<Room>> GetRoomsInternal(string roomListAddress, Query query)
        {
            string uri = _serviceRootUrl;

            // Null and empty addresses pick "/directory/rooms"; an address X gives
            // ".../directory/roomLists/X/rooms".
            if (!String.IsNullOrEmpty(roomListAddress))
            {
                uri = uri + "/directory/roomLists/" + roomListAddress + "/rooms";
            }
            else
            {
                uri = uri + "/directory/rooms";
            }

            // The query text is appended only when the query holds at least one filter criterion;
            // a query with no filter criteria leaves the URI unchanged.
            if (query != null && query.GetFilterCriteriaCollection().Count > 0)
            {
                uri = uri + query.ToString();
            }

            IList<Room> rooms = new List<Room>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                // Each "value" element becomes one Room in reply order, read from
                                // this single response only.
                                foreach (JsonObject jsonValue in jsonObject.GetArrayValues("value"))
                                {
                                    Room room = new Room(jsonValue);
                                    rooms.Add(room);
                                }
                            }
                        }
                    }
                    else
                    {
                        // rooms stays empty on this path unless OnRequestError throws.
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return rooms;
        }
    }
}
