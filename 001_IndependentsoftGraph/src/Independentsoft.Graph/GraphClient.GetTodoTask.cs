/*
 * Reads Microsoft Graph data for the client: it lists a team's members and fetches a to-do task.
 * The member query builds a URL, sends a GET, parses the JSON body and turns each item of its
 * "value" array into a typed member chosen by its "@odata.type". The three GetTodoTask overloads
 * each build a UserId and pass it on to GetTodoTaskInternal.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// Returns the members of the team with the given id. Query options are optional. Items
        /// with an unrecognized type are left out of the result.
        /// </summary>
        public async Task<IList<ConversationMember>> GetConversationMembersAsync(string teamId, QueryOptions.Query queryOptions)
        {
            if(teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            // For example, teamId "t1" gives the service root followed by "/teams/t1/members". The
            // id is appended without any encoding.
            string requestUrl = _serviceRootUrl + "/teams/" + teamId + "/members";

            if (queryOptions != null)
            {
                // The query text is appended exactly as queryOptions.ToString() returns it, with
                // no separator added here.
                requestUrl = requestUrl + queryOptions.ToString();
            }

            List<ConversationMember> conversationMembers = new List<ConversationMember>();

            using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws InvalidCastException if the response body's root is
                            // not a JSON object.
                            JsonObject json = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

                            if (json != null)
                            {
                                foreach (JsonValue jsonValue in json.GetArrayValues("value"))
                                {
                                    JsonObject jsonCurrentValue = (JsonObject)jsonValue;

                                    string odataType = jsonCurrentValue.GetStringValue("@odata.type");

                                    // The comparison is exact and case-sensitive, so an item whose
                                    // type matches neither string is skipped.
                                    if (odataType == "#microsoft.graph.conversationMember")
                                    {
                                        ConversationMember conversationMember = new ConversationMember(jsonCurrentValue);
                                        conversationMembers.Add(conversationMember);
                                    }
                                    else if (odataType == "#microsoft.graph.aadUserConversationMember")
                                    {
                                        AadUserConversationMember aadUserConversationMember = new AadUserConversationMember(jsonCurrentValue);
                                        // The derived member type can be stored in the base-typed
                                        // list, so callers receive one list holding both kinds.
                                        conversationMembers.Add(aadUserConversationMember);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // This branch adds nothing to the list, so if OnRequestError returns
                        // instead of throwing, the caller gets an empty list.
                        await OnRequestError(httpResponse, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return conversationMembers;
        }

        public async Task<TodoTask> GetTodoTask(string listId, string taskId)
        {
            // Passes a default-constructed UserId.
            return await GetTodoTask(listId, taskId, new UserId()).ConfigureAwait(false);
        }

        public async Task<TodoTask> GetTodoTask(string listId, string taskId, string userPrincipalName)
        {
            // Wraps the user principal name in a UserId.
            return await GetTodoTask(listId, taskId, new UserId(userPrincipalName)).ConfigureAwait(false);
        }

        public async Task<TodoTask> GetTodoTask(string listId, string taskId, UserId userId)
        {
            return await GetTodoTaskInternal(listId, taskId, userId).ConfigureAwait(false);
        }
    }
}
