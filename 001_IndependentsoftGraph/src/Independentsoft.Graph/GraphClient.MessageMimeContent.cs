/*
 * Fetches one mail message as a parsed object, or its raw MIME text, by HTTP GET on a URI built
 * from _serviceRootUrl, UserId.Path and the message id, with shorter overloads for MIME content
 * and message rules. Each full request method builds the URI, sends it through SendAsync, reads
 * the body stream on success and passes any other status to OnRequestError. The request and the
 * response are each released in their own finally block. The shorter overloads only wrap a string
 * or a parameterless UserId and pass it to a fuller overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;


namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns null when the status is not a success and OnRequestError returns normally, or
        /// when the parser yields null.
        /// </summary>
        public async Task<Message> GetMessage(string id, UserId userId, Independentsoft.Graph.QueryOptions.Query query)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // With id "ABC" the URI ends in "/messages/ABC"; id is concatenated as given, not
            // escaped.
            string uri = _serviceRootUrl + userId.Path + "/messages" + "/" + id;

            if (query != null)
            {
                // The query text is appended verbatim, so any leading separator must come from
                // Query.ToString().
                uri += query.ToString();
            }

            // Stays null unless a success response parses into a JSON object.
            Message message = null;

            HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri);
            try
            {
                HttpResponseMessage response = await SendAsync(httpRequestMessage).ConfigureAwait(false);
                try
                {
                    if (response.IsSuccessStatusCode == true)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // An explicit cast, so a null parse result passes through to the check
                            // below, while a JSON root that is not an object makes the cast throw.
                            JsonObject jsonObject = ((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
                            if (jsonObject != null)
                            {
                                message = new Message(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // No message is built on this path, so unless OnRequestError throws, the
                        // method returns null.
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    if (response != null)
                    {
                        response.Dispose();
                    }
                }
            }
            finally
            {
                if (httpRequestMessage != null)
                {
                    httpRequestMessage.Dispose();
                }
            }

            return message;
        }

        public async Task<string> GetMessageMimeContent(string id)
        {
            // Uses a parameterless UserId, so the user segment is whatever UserId.Path gives by
            // default.
            return await GetMessageMimeContent(id, new UserId()).ConfigureAwait(false);
        }

        public async Task<string> GetMessageMimeContent(string id, string userId)
        {
            return await GetMessageMimeContent(id, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<string> GetMessageMimeContent(string id, UserId userId)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            // Appending "/$value" asks Microsoft Graph for the message's raw MIME body instead of
            // its JSON form.
            string uri = _serviceRootUrl + userId.Path + "/messages" + "/" + id + "/$value";

            HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, uri);
            try
            {
                HttpResponseMessage response = await SendAsync(httpRequestMessage).ConfigureAwait(false);
                try
                {
                    if (response.IsSuccessStatusCode == true)
                    {
                        using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // The text is read fully before the finally blocks dispose the
                                // response and request.
                                return reader.ReadToEnd();
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
                finally
                {
                    if (response != null)
                    {
                        response.Dispose();
                    }
                }
            }
            finally
            {
                if (httpRequestMessage != null)
                {
                    httpRequestMessage.Dispose();
                }
            }

            // Reached only after a non-success status, once OnRequestError completes without
            // throwing.
            return null;
        }

        public async Task<IList<MessageRule>> GetMessageRules()
        {
            // A null query means no query text is added to the request URI.
            return await GetMessageRules(new UserId(), null).ConfigureAwait(false);
        }

        public async Task<IList<MessageRule>> GetMessageRules(Independentsoft.Graph.QueryOptions.Query query)
        {
            return await GetMessageRules(new UserId(), query).ConfigureAwait(false);
        }

        public async Task<IList<MessageRule>> GetMessageRules(string userId)
        {
            // Wraps the string in a UserId and forwards it with no query.
            return await GetMessageRules(new UserId(userId)).ConfigureAwait(false);
        }
    }
}
