using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Independentsoft.Json.Writer;
using Independentsoft.Graph.Workbooks;

using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{   
    public partial class GraphClient
    {
        public async Task<Worksheet> CreateWorksheet(string workbookId, string name)
        {
            return await CreateWorksheet(workbookId, name, null).ConfigureAwait(false);
        }

        public async Task<Worksheet> CreateWorksheet(string workbookId, ResourceId groupId)
        {
            return await CreateWorksheet(workbookId, null, groupId).ConfigureAwait(false);
        }

        public async Task<Worksheet> CreateWorksheet(string workbookId, string name, ResourceId groupId)
        {
            return await CreateWorksheetInternal(workbookId, name, groupId).ConfigureAwait(false);
        }

        private async Task<Worksheet> CreateWorksheetInternal(string workbookId, string name, ResourceId groupId)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException(ExceptionMessage.WorkbookIdNullOrEmpty);
            }

            string url = GetWorkbookUrl(groupId, workbookId) + "/" + UrlConstant.Worksheets;

            StringWriter stringWriter = new StringWriter();

            JsonObjectWriter json = new JsonObjectWriter(stringWriter);
            json.WriteStartObject();

            if (name != null)
            {
                json.WriteProperty("name", name);
            }

            json.WriteEndObject();

            string jsonString = stringWriter.ToString();

            Worksheet worksheet = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(jsonString, RequestEncoding, MimeContentType.Json);

                using (HttpResponseMessage httpResponse = await SendAsync(request).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject response = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (response != null)
                            {
                                worksheet = new Worksheet(response);
                            }
                        }
                    }
                    else
                    {
                        await ThrowExceptionAsync(httpResponse, url, jsonString).ConfigureAwait(false);
                    }
                }
            }

            return worksheet;
        }

        public async Task DeclineEvent(string id)
        {
            await DeclineEvent(id, true).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string id, bool sendResponse)
        {
            await DeclineEvent(id, sendResponse, new UserId()).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string id, bool sendResponse, TimeSlot newProposedTime)
        {
            await DeclineEvent(id, sendResponse, null, newProposedTime).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string id, bool sendResponse, string comment)
        {
            await DeclineEvent(id, sendResponse, comment, null, new UserId()).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string id, UserId delegateUserId)
        {
            await DeclineEvent(id, true, delegateUserId).ConfigureAwait(false);
        }

        public async Task DeclineEvent(string id, TimeSlot newProposedTime)
        {
            await DeclineEvent(id, true, null, newProposedTime).ConfigureAwait(false);
        }
    }
}
