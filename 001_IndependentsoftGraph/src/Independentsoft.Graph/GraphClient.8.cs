using Independentsoft.Graph.Administration.ServiceAnnouncements;
using Independentsoft.Graph.ConditionalAccess;
using Independentsoft.Graph.DataEntry;
using Independentsoft.Graph.DataPolicyOperations;
using Independentsoft.Graph.Education;
using Independentsoft.Graph.ExternalConnectors;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Files.Analytics;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.IdentityGovernance;
using Independentsoft.Graph.Insights;
using Independentsoft.Graph.Mail;
using Independentsoft.Graph.People;
using Independentsoft.Graph.PersonCards;
using Independentsoft.Graph.Planner;
using Independentsoft.Graph.Schema;
using Independentsoft.Graph.Schema.BuiltIn;
using Independentsoft.Graph.Security;
using Independentsoft.Graph.SecurityCenter.Beta;
using Independentsoft.Graph.Shifts;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Sites.Beta;
using Independentsoft.Graph.Sites.Columns;
using Independentsoft.Graph.Sites.ContentTypes;
using Independentsoft.Graph.Storage;
using Independentsoft.Graph.Teamwork;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Users.Grants;
using Independentsoft.Graph.Users.Photos;
using Independentsoft.Graph.Users.Sessions;
using Independentsoft.Graph.Users.SignInPreferences;
using Independentsoft.Graph.Users.Tasks;
using Independentsoft.Graph.Workbooks;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<TodoTask> CreateTodoTask(string todoTaskListId, TodoTask todoTask, string userId)
        {
            return await CreateTodoTaskInternal(todoTaskListId, todoTask, (Independentsoft.Graph.Users.UserId)userId).ConfigureAwait(false);
        }

        public async Task<TodoTask> CreateTodoTask(string todoTaskListId, TodoTask todoTask, Independentsoft.Graph.Users.UserId userId)
        {
            return await CreateTodoTaskInternal(todoTaskListId, todoTask, userId).ConfigureAwait(false);
        }

        private async Task<TodoTask> CreateTodoTaskInternal(string todoTaskListId, TodoTask todoTask, Independentsoft.Graph.Users.UserId userId)
        {
            string resource = "me/todo/lists/" + WebUtility.UrlEncode(todoTaskListId) + "/tasks";
            if (userId != null)
            {
                resource = "users/" + userId.GetId() + "/todo/lists/" + WebUtility.UrlEncode(todoTaskListId) + "/tasks";
            }

            JsonParser parser = await Request(HttpMethod.Post, resource, todoTask.ToJson()).ConfigureAwait(false);
            UpdateScopes(parser);
            return TaskSerializer.CreateTodoTask(parser.GetObject());
        }

        public async Task<TodoTask> UpdateTodoTask(string todoTaskListId, TodoTask todoTask)
        {
            return await UpdateTodoTask(todoTaskListId, todoTask, (IList<string>)null).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string todoTaskListId, TodoTask todoTask, IList<string> propertyNames)
        {
            return await UpdateTodoTask(todoTaskListId, todoTask, propertyNames, (Independentsoft.Graph.Users.UserId)null).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string todoTaskListId, TodoTask todoTask, string userId)
        {
            return await UpdateTodoTask(todoTaskListId, todoTask, (IList<string>)null, (Independentsoft.Graph.Users.UserId)userId).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string todoTaskListId, TodoTask todoTask, Independentsoft.Graph.Users.UserId userId)
        {
            return await UpdateTodoTask(todoTaskListId, todoTask, (IList<string>)null, userId).ConfigureAwait(false);
        }

        public async Task<TodoTask> UpdateTodoTask(string todoTaskListId, TodoTask todoTask, IList<string> propertyNames, Independentsoft.Graph.Users.UserId userId)
        {
            return await UpdateTodoTaskInternal(todoTaskListId, todoTask, propertyNames, userId).ConfigureAwait(false);
        }

        private async Task<TodoTask> UpdateTodoTaskInternal(string todoTaskListId, TodoTask todoTask, IList<string> propertyNames, Independentsoft.Graph.Users.UserId userId)
        {
            string resource = "me/todo/lists/" + WebUtility.UrlEncode(todoTaskListId) + "/tasks/" + WebUtility.UrlEncode(todoTask.Id);

            if (userId != null)
            {
                resource = "users/" + userId.GetId() + "/todo/lists/" + WebUtility.UrlEncode(todoTaskListId) + "/tasks/" + WebUtility.UrlEncode(todoTask.Id);
            }

            JsonParser parser = await Request(HttpMethod.Patch, resource, todoTask.ToJson(propertyNames)).ConfigureAwait(false);
            UpdateScopes(parser);
            return TaskSerializer.CreateTodoTask(parser.GetObject());
        }

        public async Task DeleteTodoTask(string todoTaskListId, string todoTaskId)
        {
            await DeleteTodoTask(todoTaskListId, todoTaskId, (string)null).ConfigureAwait(false);
        }

        public async Task DeleteTodoTask(string todoTaskListId, string todoTaskId, string userId)
        {
            await DeleteTodoTaskInternal(todoTaskListId, todoTaskId, (Independentsoft.Graph.Users.UserId)userId).ConfigureAwait(false);
        }

        public async Task DeleteTodoTask(string todoTaskListId, string todoTaskId, Independentsoft.Graph.Users.UserId userId)
        {
            await DeleteTodoTaskInternal(todoTaskListId, todoTaskId, userId).ConfigureAwait(false);
        }

        private async Task DeleteTodoTaskInternal(string todoTaskListId, string todoTaskId, Independentsoft.Graph.Users.UserId userId)
        {
            string resource = "me/todo/lists/" + WebUtility.UrlEncode(todoTaskListId) + "/tasks/" + WebUtility.UrlEncode(todoTaskId);

            if (userId != null)
            {
                resource = "users/" + userId.GetId() + "/todo/lists/" + WebUtility.UrlEncode(todoTaskListId) + "/tasks/" + WebUtility.UrlEncode(todoTaskId);
            }

            await Request(HttpMethod.Delete, resource).ConfigureAwait(false);
        }

        public async Task<IList<CommentReply>> GetWorkbookCommentReplies(string workbookId, string commentId)
        {
            return await GetWorkbookCommentReplies(workbookId, commentId, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task<IList<CommentReply>> GetWorkbookCommentReplies(string workbookId, string commentId, Independentsoft.Graph.ResourceId resourceId)
        {
            return await GetWorkbookCommentRepliesInternal(workbookId, commentId, resourceId).ConfigureAwait(false);
        }

        private async Task<IList<CommentReply>> GetWorkbookCommentRepliesInternal(string workbookId, string commentId, Independentsoft.Graph.ResourceId resourceId)
        {
            string resource = "drives/" + WebUtility.UrlEncode(workbookId) + "/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/comments/" + WebUtility.UrlEncode(commentId) + "/replies";

            if (resourceId != null)
            {
                resource = resourceId.Type + "/" + WebUtility.UrlEncode(resourceId.Id) + "/workbook/comments/" + WebUtility.UrlEncode(commentId) + "/replies";
            }

            JsonParser parser = await Request(HttpMethod.Get, resource).ConfigureAwait(false);
            UpdateScopes(parser);
            return WorkbookSerializer.CreateCommentReplies(parser);
        }

        public async Task<IList<Comment>> GetWorkbookComments(string workbookId)
        {
            return await GetWorkbookComments(workbookId, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task<IList<Comment>> GetWorkbookComments(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            return await GetWorkbookCommentsInternal(workbookId, resourceId).ConfigureAwait(false);
        }

        private async Task<IList<Comment>> GetWorkbookCommentsInternal(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            string resource = "drives/" + WebUtility.UrlEncode(workbookId) + "/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/comments";

            if (resourceId != null)
            {
                resource = resourceId.Type + "/" + WebUtility.UrlEncode(resourceId.Id) + "/workbook/comments";
            }

            JsonParser parser = await Request(HttpMethod.Get, resource).ConfigureAwait(false);
            UpdateScopes(parser);
            return WorkbookSerializer.CreateComments(parser);
        }

        public async Task CalculateWorkbookApplication(string workbookId)
        {
            await CalculateWorkbookApplication(workbookId, Independentsoft.Graph.Workbooks.CalculationType.FullRecalculate, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task CalculateWorkbookApplication(string workbookId, Independentsoft.Graph.Workbooks.CalculationType calculationType)
        {
            await CalculateWorkbookApplication(workbookId, calculationType, (Independentsoft.Graph.ResourceId)null).ConfigureAwait(false);
        }

        public async Task CalculateWorkbookApplication(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            await CalculateWorkbookApplication(workbookId, Independentsoft.Graph.Workbooks.CalculationType.FullRecalculate, resourceId).ConfigureAwait(false);
        }

        public async Task CalculateWorkbookApplication(string workbookId, Independentsoft.Graph.Workbooks.CalculationType calculationType, Independentsoft.Graph.ResourceId resourceId)
        {
            await CalculateWorkbookApplicationInternal(workbookId, calculationType, resourceId).ConfigureAwait(false);
        }

        private async Task CalculateWorkbookApplicationInternal(string workbookId, Independentsoft.Graph.Workbooks.CalculationType calculationType, Independentsoft.Graph.ResourceId resourceId)
        {
            string resource = "drives/" + WebUtility.UrlEncode(workbookId) + "/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/application/Calculate";

            if (resourceId != null)
            {
                resource = resourceId.Type + "/" + WebUtility.UrlEncode(resourceId.Id) + "/workbook/application/Calculate";
            }

            StringBuilder requestBody = new StringBuilder();
            requestBody.Append("{\"calculationType\":\"");
            requestBody.Append(calculationType.ToString());
            requestBody.Append("\"}");
            await Request(HttpMethod.Post, resource, requestBody.ToString()).ConfigureAwait(false);
        }

        public async Task<WorkbookApplication> GetWorkbookApplication(string workbookId)
        {
            return await GetWorkbookApplication(workbookId, null).ConfigureAwait(false);
        }

        public async Task<WorkbookApplication> GetWorkbookApplication(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            return await GetWorkbookApplicationInternal(workbookId, resourceId).ConfigureAwait(false);
        }

        private async Task<WorkbookApplication> GetWorkbookApplicationInternal(string workbookId, Independentsoft.Graph.ResourceId resourceId)
        {
            string resource = "drives/" + WebUtility.UrlEncode(workbookId) + "/items/" + WebUtility.UrlEncode(workbookId) + "/workbook/application";

            if (resourceId != null)
            {
                resource = resourceId.Type + "/" + WebUtility.UrlEncode(resourceId.Id) + "/workbook/application";
            }

            JsonParser parser = await Request(HttpMethod.Get, resource).ConfigureAwait(false);
            UpdateScopes(parser);
            return WorkbookSerializer.CreateWorkbookApplication(parser);
        }
    }
}
