using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        #region Todo

        public async Task<TodoTaskList> GetTodoTaskList(string todoTaskListId)
        {
            return await GetTodoTaskList(todoTaskListId, new UserId(UserIdType.Default, null)).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> GetTodoTaskList(string todoTaskListId, string userId)
        {
            return await GetTodoTaskList(todoTaskListId, new UserId(UserIdType.Id, userId)).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> GetTodoTaskList(string todoTaskListId, UserId userId)
        {
            return await Task.Run(() => {
                    return tasks().GetTodoTaskList(todoTaskListId, userId);
                }).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> CreateTodoTaskList(TodoTaskList todoTaskList)
        {
            return await CreateTodoTaskList(todoTaskList, new UserId(UserIdType.Default, null)).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> CreateTodoTaskList(TodoTaskList todoTaskList, string userId)
        {
            return await CreateTodoTaskList(todoTaskList, new UserId(UserIdType.Id, userId)).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> CreateTodoTaskList(TodoTaskList todoTaskList, UserId userId)
        {
            return await Task.Run(() => {
                    return tasks().CreateTodoTaskList(todoTaskList, userId);
                }).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList)
        {
            return await UpdateTodoTaskList(todoTaskList, null, new UserId(UserIdType.Default, null)).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList, IList<string> propertyNames)
        {
            return await UpdateTodoTaskList(todoTaskList, propertyNames, new UserId(UserIdType.Default, null)).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList, string userId)
        {
            return await UpdateTodoTaskList(todoTaskList, null, new UserId(UserIdType.Id, userId)).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList, UserId userId)
        {
            return await UpdateTodoTaskList(todoTaskList, null, userId).ConfigureAwait(false);
        }

        public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList todoTaskList, IList<string> propertyNames, UserId userId)
        {
            return await Task.Run(() => {
                    return tasks().UpdateTodoTaskList(todoTaskList, propertyNames, userId);
                }).ConfigureAwait(false);
        }

        public async Task DeleteTodoTaskList(string todoTaskListId)
        {
            await DeleteTodoTaskList(todoTaskListId, new UserId(UserIdType.Default, null)).ConfigureAwait(false);
        }

        public async Task DeleteTodoTaskList(string todoTaskListId, string userId)
        {
            await DeleteTodoTaskList(todoTaskListId, new UserId(UserIdType.Id, userId)).ConfigureAwait(false);
        }

        public async Task DeleteTodoTaskList(string todoTaskListId, UserId userId)
        {
            await Task.Run(() => {
                    tasks().DeleteTodoTaskList(todoTaskListId, userId);
                }).ConfigureAwait(false);
        }

        public async Task<IList<TodoTask>> GetTodoTasks(string todoTaskListId)
        {
            return await GetTodoTasks(todoTaskListId, new UserId(UserIdType.Default, null)).ConfigureAwait(false);
        }

        public async Task<IList<TodoTask>> GetTodoTasks(string todoTaskListId, string userId)
        {
            return await GetTodoTasks(todoTaskListId, new UserId(UserIdType.Id, userId)).ConfigureAwait(false);
        }

        public async Task<IList<TodoTask>> GetTodoTasks(string todoTaskListId, UserId userId)
        {
            return await Task.Run(() => {
                    return tasks().GetTodoTasks(todoTaskListId, userId);
                }).ConfigureAwait(false);
        }

        public async Task<TodoTask> GetTodoTask(string todoTaskListId, string todoTaskId)
        {
            return await GetTodoTask(todoTaskListId, todoTaskId, new UserId(UserIdType.Default, null)).ConfigureAwait(false);
        }

        public async Task<TodoTask> GetTodoTask(string todoTaskListId, string todoTaskId, string userId)
        {
            return await GetTodoTask(todoTaskListId, todoTaskId, new UserId(UserIdType.Id, userId)).ConfigureAwait(false);
        }

        public async Task<TodoTask> GetTodoTask(string todoTaskListId, string todoTaskId, UserId userId)
        {
            return await Task.Run(() => {
                    return tasks().GetTodoTask(todoTaskListId, todoTaskId, userId);
                }).ConfigureAwait(false);
        }

        public async Task<TodoTask> CreateTodoTask(string todoTaskListId, TodoTask todoTask)
        {
            return await Task.Run(() => {
                    return tasks().CreateTodoTask(todoTaskListId, todoTask);
                }).ConfigureAwait(false);
        }

        #endregion
    }
}
