/*
 * Creates a to-do task in the list given by listId by forwarding the call to CreateTodoTask.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.OneDrives;
using Independentsoft.Graph.Search;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private async Task<TodoTask> CreateTodoTaskInternalAsync(TodoTask todoTask, string listId)
        {
            // Arguments go in the order list id, task, then a new UserId constructed for each
            // call.
            TodoTask result = await CreateTodoTask(listId, todoTask, new UserId()).ConfigureAwait(continueOnCapturedContext: false);

            return result;
        }
    }
}
