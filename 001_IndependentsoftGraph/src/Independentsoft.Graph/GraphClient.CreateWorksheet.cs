/*
 * Creates a worksheet in a workbook by POSTing a small hand-built JSON body to the workbook's
 * worksheets URL and turning the JSON reply into a Worksheet. Requests go through SendAsync, and
 * failed responses go to OnRequestError with the URL and body.
 */
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Workbooks;

using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{   
    public partial class GraphClient
    {
        /// <summary>
        /// groupId only feeds GetWorkbookUrl when the base URL is built.
        /// </summary>
        private async Task<Worksheet> CreateWorksheetInternal(string workbookId, string name, ResourceId groupId)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException(nameof(workbookId));
            }

            string url = GetWorkbookUrl(groupId, workbookId) + "/" + "worksheets";

            StringWriter stringWriter = new StringWriter();

            stringWriter.Write("{");

            // With a null name the body is just "{}".
            if (name != null)
            {
                // TrimEnd strips trailing commas because name is the only property inside the
                // braces.
                stringWriter.Write(JsonWriter.StringProperty("name", name).TrimEnd(','));
            }

            stringWriter.Write("}");

            string jsonString = stringWriter.ToString();

            Worksheet worksheet = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
            {
                request.Content = new StringContent(jsonString, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponse = await SendAsync(request).ConfigureAwait(false))
                {
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast throws if the reply is not a JSON object.
                            JsonObject response = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                            if (response != null)
                            {
                                worksheet = new Worksheet(response);
                            }
                        }
                    }
                    else
                    {
                        // If this returns without throwing, the method returns null.
                        await OnRequestError(httpResponse, url, jsonString).ConfigureAwait(false);
                    }
                }
            }

            return worksheet;
        }

    }
}
