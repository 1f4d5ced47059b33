using Independentsoft.Graph.Applications;
using Independentsoft.Graph.Batch;
using Independentsoft.Graph.Channels;
using Independentsoft.Graph.Devices;
using Independentsoft.Graph.Drives;
using Independentsoft.Graph.Education;
using Independentsoft.Graph.Lists;
using Independentsoft.Graph.Photos;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Subscriptions;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Users.People;
using Independentsoft.Graph.Users.Tasks;
using Independentsoft.Graph.Users.Tasks.AttachmentSessions;
using Independentsoft.Graph.Users.Tasks.Attachments;
using Independentsoft.Graph.Users.Tasks.Extensions;
using Independentsoft.Graph.Users.Tasks.LinkedResources;
using Independentsoft.Graph.Users.Tasks.MultiValueExtendedProperties;
using Independentsoft.Graph.Users.Tasks.SingleValueExtendedProperties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task DeleteGroup(string id)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            string url = GetGroupsUrl() + "/" + id;
            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await ThrowServiceExceptionAsync(response, url, null).ConfigureAwait(false);
                    }
                }
            }
        }

        public async Task DeleteTeam(string teamId)
        {
            await DeleteGroup(teamId).ConfigureAwait(false);
        }

        public async Task DeleteChannel(string teamId, string channelId)
        {
            await DeleteChannelInternal(teamId, channelId).ConfigureAwait(false);
        }

        private async Task DeleteChannelInternal(string teamId, string channelId)
        {
            if (teamId == null)
            {
                throw new ArgumentNullException("teamId");
            }

            if (channelId == null)
            {
                throw new ArgumentNullException("channelId");
            }

            string url = GetChannelsUrl(teamId) + "/" + channelId;

            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url);
            using HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                await ThrowServiceExceptionAsync(response, url, null).ConfigureAwait(false);
            }
        }

        public async Task DeleteTodoTask(string todoTaskListId, string todoTaskId)
        {
            await DeleteTodoTask(todoTaskListId, todoTaskId, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task DeleteTodoTask(string todoTaskListId, string todoTaskId, string userId)
        {
            await DeleteTodoTask(todoTaskListId, todoTaskId, new Users.UserId(userId)).ConfigureAwait(false);
        }

        public async Task DeleteTodoTask(string todoTaskListId, string todoTaskId, Users.UserId requester)
        {
            await DeleteTodoTaskInternal(todoTaskListId, todoTaskId, requester).ConfigureAwait(false);
        }

        private async Task DeleteTodoTaskInternal(string todoTaskListId, string todoTaskId, Users.UserId requester)
        {
            if (todoTaskListId == null)
            {
                throw new ArgumentNullException("todoTaskListId");
            }

            if (todoTaskId == null)
            {
                throw new ArgumentNullException("todoTaskId");
            }

            string url = GetTodoTasksUrl(todoTaskListId, requester) + "/" + todoTaskId;

            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url);
            using HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

            if (!response.IsSuccessStatusCode)
            {
                await ThrowServiceExceptionAsync(response, url, null).ConfigureAwait(false);
            }
        }

        public async Task DeleteTodoTaskList(string todoTaskListId)
        {
            await DeleteTodoTaskList(todoTaskListId, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task DeleteTodoTaskList(string todoTaskListId, string userId)
        {
            await DeleteTodoTaskList(todoTaskListId, new Users.UserId(userId)).ConfigureAwait(false);
        }
    }
}
