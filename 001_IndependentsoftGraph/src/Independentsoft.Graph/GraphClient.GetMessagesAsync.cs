/*
 * Fetches a user's messages from a Graph service, optionally from one mail folder, and turns each
 * JSON item into a Message, or an EventMessage for event messages. The URL is built from the
 * client's service root, the user path, an optional folder segment and any query options. The
 * request goes through SendAsync, and an unsuccessful response goes to OnRequestError.
 */
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<IList<Message>> GetMessagesAsync(UserId userId, string folderId, Query queryOptions)
        {
            // A null folderId drops the folder segment, so the URL is just root, user path and
            // "/messages".
            string url = _serviceRootUrl + userId.Path + (folderId != null ? "/mailFolders/" + folderId : "") + "/messages";

            if (queryOptions != null)
            {
                // The query text is appended as-is, with no separator added here.
                url += queryOptions.ToString();
            }

            IList<Message> messages = new List<Message>();

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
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
                                // Only the "value" array of the parsed response is read; other
                                // members of the object are ignored.
                                foreach (JsonObject value in jsonObject.GetArrayValues("value"))
                                {
                                    
                                    string type = value.GetStringValue("@odata.type");

                                    // Items are checked against this exact type string; anything
                                    // else, including items with no type, becomes a plain Message.
                                    if (type == "#microsoft.graph.eventMessage")
                                    {
                                        EventMessage eventMessage = new EventMessage(value);

                                        messages.Add(eventMessage);
                                    }
                                    else
                                    {
                                        Message message = new Message(value);

                                        messages.Add(message);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // If OnRequestError returns instead of throwing, the method still returns
                        // the list, which is empty.
                        await OnRequestError(response, url, null).ConfigureAwait(false);
                    }
                }
            }

            return messages;
        }
    }
}
