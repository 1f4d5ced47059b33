/*
 * Forwards To Do list deletion and task creation to other GraphClient methods, awaiting each call
 * without resuming on the caller's synchronization context.
 */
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

        public async Task DeleteTodoTaskList(string todoTaskListId, UserId userId)
        {
            await DeleteTodoTaskListInternal(todoTaskListId, userId).ConfigureAwait(false);
        }

        public async Task<TodoTask> CreateTodoTask(string todoTaskListId, TodoTask todoTask)
        {
            // Supplies a newly constructed UserId, so the three-argument overload does all the
            // work.
            return await CreateTodoTask(todoTaskListId, todoTask, new UserId()).ConfigureAwait(false);
        }

        #endregion
    }
}
