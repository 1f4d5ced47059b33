// To Do tasks and subscriptions: the helpers their GraphClient files call that stood nowhere (and, for
// Source/Independentsoft.Graph/GraphClient.2.cs, the sites and teams helpers and URLs its other members call).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        private async Task DeleteTodoTaskListInternal(string todoTaskListId, UserId userId)
        {
            if (todoTaskListId == null)
            {
                throw new ArgumentNullException("todoTaskListId");
            }

            await Delete(userId.Path + "/todo/lists/" + todoTaskListId).ConfigureAwait(false);
        }

    }
}
