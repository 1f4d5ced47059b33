/*
 * Deletes a To Do task or task list over HTTP DELETE. Each DeleteTodoTask overload turns its user
 * argument into a UserId and ends in DeleteTodoTaskInternal, which checks the ids, builds the URL,
 * sends the request and hands any failed response to OnRequestError.
 */
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {

        public async Task DeleteTodoTask(string todoTaskListId, string todoTaskId)
        {
            // A UserId built with no argument is the requester here, and its Path supplies the
            // user segment of the URL.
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
            // The ids are checked before the URL is built, because a null id would concatenate as
            // an empty path segment.
            if (todoTaskListId == null)
            {
                throw new ArgumentNullException("todoTaskListId");
            }

            if (todoTaskId == null)
            {
                throw new ArgumentNullException("todoTaskId");
            }

            string url = _serviceRootUrl + requester.Path + "/todo/lists/" + todoTaskListId + "/tasks" + "/" + todoTaskId;

            using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url);
            using HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

            // A successful response returns without reading a body, and a failed one goes to
            // OnRequestError with no request content.
            if (!response.IsSuccessStatusCode)
            {
                await OnRequestError(response, url, null).ConfigureAwait(false);
            }
        }

        public async Task DeleteTodoTaskList(string todoTaskListId)
        {
            // This takes the same default requester as the task overload and forwards to the
            // UserId form of DeleteTodoTaskList.
            await DeleteTodoTaskList(todoTaskListId, new Users.UserId()).ConfigureAwait(false);
        }

        public async Task DeleteTodoTaskList(string todoTaskListId, string userId)
        {
            await DeleteTodoTaskList(todoTaskListId, new Users.UserId(userId)).ConfigureAwait(false);
        }
    }
}
