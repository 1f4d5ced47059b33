using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    // Helpers the workbook files call that stood nowhere, each written once through SendAsync and OnRequestError.
    public partial class GraphClient
    {
        // The drive of a user, group or site, or a drive by its id (the signed-in user's when resourceId is null).
        private string GetDriveUri(ResourceId resourceId)
        {
            return GetDriveUrl(resourceId, null);
        }

        private string GetDriveItemRequestUrl(ResourceId resourceId, string driveItemId)
        {
            return GetDriveUri(resourceId) + "/items/" + driveItemId;
        }

        private string GetWorkbookUrl(ResourceId resourceId, string workbookId)
        {
            return GetDriveItemRequestUrl(resourceId, workbookId) + "/workbook";
        }

        private static string getFittingMode(ChartFittingMode fittingMode)
        {
            if (fittingMode == ChartFittingMode.None)
            {
                return "";
            }

            return ",fittingMode='" + EnumConverter.ChartFittingModeToString(fittingMode) + "'";
        }

        private async Task<IList<Worksheet>> GetWorksheetsInternal(string workbookId, ResourceId resourceId, Query query)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException(nameof(workbookId));
            }

            string requestUrl = GetWorkbookUrl(resourceId, workbookId) + "/worksheets" + (query != null ? query.ToString() : "");
            IList<Worksheet> worksheets = new List<Worksheet>();

            foreach (JsonObject jsonObject in await GetWorkbookCollection(requestUrl).ConfigureAwait(false))
            {
                worksheets.Add(new Worksheet(jsonObject));
            }

            return worksheets;
        }

        private async Task<IList<Table>> GetWorkbookTablesInternal(string workbookId, ResourceId resourceId, Query query)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException(nameof(workbookId));
            }

            string requestUrl = GetWorkbookUrl(resourceId, workbookId) + "/tables" + (query != null ? query.ToString() : "");
            IList<Table> tables = new List<Table>();

            foreach (JsonObject jsonObject in await GetWorkbookCollection(requestUrl).ConfigureAwait(false))
            {
                tables.Add(new Table(jsonObject));
            }

            return tables;
        }

        // The items of a workbook collection ("value" of the answer).
        private async Task<IList<JsonObject>> GetWorkbookCollection(string requestUrl)
        {
            IList<JsonObject> values = new List<JsonObject>();

            foreach (JsonValue jsonValue in (await GetJsonObject(requestUrl).ConfigureAwait(false)).GetArrayValues("value"))
            {
                values.Add((JsonObject)jsonValue);
            }

            return values;
        }

        private async Task<Workbooks.Range> GetWorksheetUsedRangeInternal(string workbookId, string worksheetId, bool valuesOnly, ResourceId resourceId)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException(nameof(workbookId));
            }

            if (worksheetId == null)
            {
                throw new ArgumentNullException(nameof(worksheetId));
            }

            string requestUrl = GetWorkbookUrl(resourceId, workbookId) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/usedRange";

            if (valuesOnly)
            {
                requestUrl += "(valuesOnly=true)";
            }

            return new Workbooks.Range(await GetJsonObject(requestUrl).ConfigureAwait(false));
        }

        // RefreshWorkbookSession (Independentsoft.Graph/GraphClient.WorkbookSessions.cs): keeps the session alive; the session is the one named, else the current one.
        private async Task RefreshWorkbookSessionInternal(string workbookId, string sessionId, ResourceId resourceId)
        {
            await PostWorkbookSessionAction(workbookId, sessionId, resourceId, "/refreshSession").ConfigureAwait(false);
        }

        // CloseWorkbookSession (Independentsoft.Graph/GraphClient.WorkbookSessions.cs): closes the session; later calls no longer send its id.
        private async Task CloseWorkbookSessionInternal(string workbookId, string sessionId, ResourceId resourceId)
        {
            await PostWorkbookSessionAction(workbookId, sessionId, resourceId, "/closeSession").ConfigureAwait(false);

            WorkbookSessionId = null;
        }

        private async Task PostWorkbookSessionAction(string workbookId, string sessionId, ResourceId resourceId, string action)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException(nameof(workbookId));
            }

            string requestUrl = GetWorkbookUrl(resourceId, workbookId) + action;

            if (sessionId != null)
            {
                WorkbookSessionId = sessionId;
            }

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }
        }

        // The transport of Independentsoft.Graph/GraphClient.WorkbookComments.cs: a request to a path under the service root, its JSON answer.
        private async Task<JsonParser> Request(HttpMethod method, string resource, string body = null)
        {
            string requestUrl = _serviceRootUrl + "/" + resource;

            using (HttpRequestMessage request = new HttpRequestMessage(method, requestUrl))
            {
                if (body != null)
                {
                    request.Content = new StringContent(body, RequestEncoding, "application/json");
                }

                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        await OnRequestError(response, requestUrl, body).ConfigureAwait(false);
                    }

                    return new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
                }
            }
        }

        // Adds the scopes an answer reports (a space-delimited "scope" member) to Scope.
        private void UpdateScopes(JsonParser parser)
        {
            JsonObject jsonObject = parser.GetObject();
            string scope = jsonObject != null ? jsonObject.GetStringValue("scope") : null;

            if (scope != null)
            {
                foreach (string name in scope.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!Scope.Contains(name))
                    {
                        Scope.Add(name);
                    }
                }
            }
        }

        // Members of other areas that the files brought in with this area call.

        // SnoozeReminder in Independentsoft.Graph/GraphClient.WorkbookChartPosition.cs (calendars/events).


        // GetMessagesUrl in Independentsoft.Graph/GraphClient.WorkbookSessions.cs and CreateMessage in Independentsoft.Graph/GraphClient.CreateMessageAndRule.cs (mail-messages): where a user's new message is posted.
        private string GetMessagesUrl(UserId userId, string conversationId)
        {
            return _serviceRootUrl + (userId ?? new UserId()).Path + "/messages";
        }
    }
}
