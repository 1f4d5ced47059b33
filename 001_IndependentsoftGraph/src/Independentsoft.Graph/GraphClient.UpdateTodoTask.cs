using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;


namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<TodoTask> UpdateTodoTask(string userId, TodoTask todoTask)
        {
            // A null field list is handed on to ToUpdateJson, and a new UserId supplies the
            // default path prefix.
            return await UpdateTodoTask(userId, todoTask, null, new UserId()).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string userId, TodoTask todoTask, IList<string> fieldList)
        {
            return await UpdateTodoTask(userId, todoTask, fieldList, new UserId()).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string userId, TodoTask todoTask, string superiorUserId)
        {
            // The string is wrapped in a UserId, so this call lands on the UserId overload below,
            // which then adds a null field list.
            return await UpdateTodoTask(userId, todoTask, new UserId(superiorUserId)).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string userId, TodoTask todoTask, UserId superiorUserId)
        {
            return await UpdateTodoTask(userId, todoTask, null, superiorUserId).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string userId, TodoTask todoTask, IList<string> fieldList, UserId superiorUserId)
        {
            return await UpdateTodoTaskInternal(userId, todoTask, fieldList, superiorUserId).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null if the body parses to null, or if OnRequestError returns without throwing.
        /// </summary>
        private async Task<TodoTask> UpdateTodoTaskInternal(string userId, TodoTask todoTask, IList<string> fieldList, UserId superiorUserId)
        {
            if (userId == null)
            {
                throw new ArgumentNullException("userId");
            }

            if (todoTask == null)
            {
                throw new ArgumentNullException("todoTask");
            }

            // The task Id is the last segment of the URI, so without it there is no task to
            // address.
            if (todoTask.Id == null)
            {
                throw new ArgumentNullException("Id");
            }

            string requestUri = _serviceRootUrl + superiorUserId.Path + "/todo/lists/" + userId + "/tasks/" + todoTask.Id;
            string json = todoTask.ToUpdateJson(fieldList);

            TodoTask response = null;

            using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri))
            {
                request.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponse = await SendAsync(request).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws if the top-level JSON value is not an object, and a
                            // null result passes through to the check below.
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                response = new TodoTask(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // The URI and JSON body are passed along so the error handling can report
                        // what was sent.
                        await OnRequestError(httpResponse, requestUri, json).ConfigureAwait(false);
                    }
                }
            }

            return response;
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList)
        {
            // Delegates with a null field list and a default UserId, the same pattern as the task
            // overloads.
            return await UpdateTodoTaskList(todoTaskList, null, new UserId()).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList, IList<string> fieldList)
        {
            return await UpdateTodoTaskList(todoTaskList, fieldList, new UserId()).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList, string superiorUserId)
        {
            return await UpdateTodoTaskList(todoTaskList, new UserId(superiorUserId)).ConfigureAwait(false);
        }
    }
}
