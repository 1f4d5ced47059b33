// To Do tasks: the helper their GraphClient files call that stood nowhere.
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
