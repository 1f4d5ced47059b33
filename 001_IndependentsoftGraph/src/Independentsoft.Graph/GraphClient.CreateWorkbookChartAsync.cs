/*
 * Sends two kinds of POST request to the Graph service: one opens an upload session for an item
 * attached to an Outlook resource, and one adds a chart to a workbook worksheet. Both methods
 * build a URL and a JSON body, send the request through SendAsync, and parse a successful response
 * into a result object. A failed response is passed to OnRequestError along with the URL and body.
 * The public chart overloads all go through CreateWorkbookChartCoreAsync.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient 
    {
        /// <summary>
        /// Returns the server's upload session for the attachment, or null if the response body
        /// parses to null or OnRequestError returns without throwing.
        /// </summary>
        public async Task<UploadSession> CreateOutlookItemAttachmentUploadSessionAsync(OutlookResourceId resourceId, AttachmentItem attachment, UserId userId)
        {
            if(attachment == null)
            {
                throw new ArgumentNullException("attachment");
            }

            // The attachment and resourceId are checked, but userId is not; a null userId throws
            // NullReferenceException when the URL is built.
            if(resourceId == null)
            {
                throw new ArgumentNullException("resourceId");
            }

            // The user path comes before the resource path, so the session is created under that
            // user's Outlook item.
            string url = _serviceRootUrl + userId.Path + resourceId.Path + "/attachments/createUploadSession";

            // The attachment's create JSON is wrapped in an object under the key AttachmentItem,
            // for example {"AttachmentItem":{...}}.
            string requestBody = String.Concat("{\"AttachmentItem\":", attachment.ToCreateJson(), "}");

            UploadSession uploadSession = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext: false)) 
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (var responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            // The parsed root is cast to JsonObject, so a response whose top level
                            // is not a JSON object throws InvalidCastException here.
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)(new Independentsoft.Json.Parser.JsonParser((new StreamReader(responseStream)))).Parse();

                            if (jsonObject != null)
                            {
                                uploadSession = new UploadSession(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // When the status code is not successful, uploadSession stays null, and
                        // that null is returned if this call completes.
                        await OnRequestError(responseMessage, url, requestBody).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            return uploadSession;
        }

        public async Task<Chart> CreateWorkbookChartAsync(Chart chart, string workbookId, string workSheetId)
        {
            // Passing a null resourceId leaves GetWorkbookUrl to choose the URL prefix.
            return await CreateWorkbookChartAsync(chart, workbookId, workSheetId, null).ConfigureAwait(continueOnCapturedContext: false);
        }

        public async Task<Chart> CreateWorkbookChartAsync(Chart chart, string workbookId, string workSheetId, ResourceId resourceId)
        {
            return await CreateWorkbookChartCoreAsync(chart, workbookId, workSheetId, resourceId).ConfigureAwait(continueOnCapturedContext: false);
        }

        private async Task<Chart> CreateWorkbookChartCoreAsync(Chart chart, string workbookId, string workSheetId, ResourceId resourceId)
        {
            if(chart == null)
            {
                throw new ArgumentNullException("chart");
            }

            // For workSheetId "Sheet1", the URL is the workbook URL followed by
            // /workSheets/Sheet1/Charts/add. The id is added as given, without escaping.
            string url = GetWorkbookUrl(resourceId, workbookId)+"/workSheets/" + workSheetId + "/Charts/add";

            string jsonBuilder = "";

            // Type and SeriesBy are sent as their ToString text, while SourceData is sent as it
            // is.
            jsonBuilder += JsonWriter.StringProperty("type", chart.Type.ToString());
            jsonBuilder += JsonWriter.StringProperty("sourceData", chart.SourceData);
            jsonBuilder += JsonWriter.StringProperty("seriesBy", chart.SeriesBy.ToString());

            // Trailing commas are trimmed before the braces are added, so the object does not end
            // with a comma after its last property.
            string requestBody = "{" + jsonBuilder.TrimEnd(',') + "}";

            Chart newChart = null;

            using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
            {
                requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

                using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext: false)) 
                {
                    if (responseMessage.IsSuccessStatusCode)
                    {
                        using (var responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
                        {
                            Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)(new Independentsoft.Json.Parser.JsonParser((new StreamReader(responseStream)))).Parse();

                            if (jsonObject != null)
                            {
                                // The returned Chart is built from the server's response, not from
                                // the chart that was passed in.
                                newChart = new Chart(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(responseMessage, url, requestBody).ConfigureAwait(continueOnCapturedContext: false);
                    }
                }
            }

            return newChart;
        }
    }
}
