/*
 * Creates a chart or a workbook session on a drive item's workbook by POSTing JSON and parsing the
 * JSON reply into a typed object. Both request methods build the URL from GetDriveItemRequestUrl,
 * send through SendAsync, pass failed responses to OnRequestError, and return null when no object
 * was parsed. Every session overload funnels into CreateWorkbookSessionCore, which writes a
 * returned session id into the client's shared WorkbookSessionId property.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <include file='GraphClient.xml' path='//Class[@name="GraphClient"]/*' />
    public partial class GraphClient
    {
        /// <include file='GraphClient.xml' path='//Method[@name="CreateWorkbookChart(string,string,Chart,ResourceId)"]/*' />
        public async Task<Chart> CreateWorkbookChart(string driveReferencePath, string itemReference, Chart chart, ResourceId itemId = null)
        {
            if (driveReferencePath == null)
            {
                throw new ArgumentNullException(nameof(driveReferencePath));
            }

            if (itemReference == null)
            {
                throw new ArgumentNullException(nameof(itemReference));
            }

            if (chart == null)
            {
                throw new ArgumentNullException(nameof(chart));
            }

            // Only itemReference is escaped here, so it forms a single path segment; for example
            // "Sheet 1" becomes "Sheet%201", and a slash inside it would become %2F.
            string requestUrl = GetDriveItemRequestUrl(itemId, driveReferencePath) + "/workbook/" + Uri.EscapeDataString(itemReference) + "/charts";
            string requestBody = chart.ToCreateJson();

            Chart returnValue = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(requestBody, RequestEncoding, "application/json");
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (var contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The cast requires the parsed root to be a JSON object; a JSON null
                            // falls through to the null check below and leaves the result null.
                            JsonObject value = (JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(contentStream)).Parse();

                            if (value != null)
                            {
                                returnValue = new Chart(value);
                            }
                        }
                    }
                    else
                    {
                        // Whatever OnRequestError does, returnValue is still null afterwards, so
                        // if it returns instead of throwing, the caller receives null.
                        await OnRequestError(response, requestUrl, requestBody).ConfigureAwait(false);
                    }
                }

                // The result keeps the caller's Type, SourceData and SeriesBy, overwriting
                // whatever the Chart constructor set from the response for these three properties.
                if (returnValue != null)
                {
                    returnValue.Type = chart.Type;
                    returnValue.SourceData = chart.SourceData;
                    returnValue.SeriesBy = chart.SeriesBy;
                }
            }

            return returnValue;
        }

        /// <include file='GraphClient.xml' path='//Method[@name="CreateWorkbookSession(string,ResourceId)"]/*' />
        public async Task<WorkbookSessionInfo> CreateWorkbookSession(string itemReference, ResourceId itemId = null)
        {
            // Passes persistChanges as true explicitly, so this call binds to the four-parameter
            // overload rather than back to this one.
            return await CreateWorkbookSession(itemReference, true, itemId).ConfigureAwait(false);
        }

        /// <include file='GraphClient.xml' path='//Method[@name="CreateWorkbookSession(string)"]/*' />
        public async Task<WorkbookSessionInfo> CreateWorkbookSession(string itemReference)
        {
            // Binds to the (string, bool) overload, which supplies a null itemId, so a bare call
            // persists changes and resolves the item by reference path alone.
            return await CreateWorkbookSession(itemReference, true).ConfigureAwait(false);
        }

        /// <include file='GraphClient.xml' path='//Method[@name="CreateWorkbookSession(string,bool)"]/*' />
        public async Task<WorkbookSessionInfo> CreateWorkbookSession(string itemReference, bool persistChanges)
        {
            return await CreateWorkbookSession(itemReference, persistChanges, null).ConfigureAwait(false);
        }

        /// <include file='GraphClient.xml' path='//Method[@name="CreateWorkbookSession(string,bool,ResourceId)"]/*' />
        public async Task<WorkbookSessionInfo> CreateWorkbookSession(string itemReference, bool persistChanges, ResourceId itemId = null)
        {
            return await CreateWorkbookSessionCore(itemReference, persistChanges, itemId).ConfigureAwait(false);
        }

        /// <summary>
        /// Receives the caller's itemReference as driveReferencePath; the public overloads do no
        /// null checking of their own, so this is the only guard.
        /// </summary>
        private async Task<WorkbookSessionInfo> CreateWorkbookSessionCore(string driveReferencePath, bool persistChanges, ResourceId itemId)
        {
            if (driveReferencePath == null)
            {
                throw new ArgumentNullException(nameof(driveReferencePath));
            }

            string requestUrl = GetDriveItemRequestUrl(itemId, driveReferencePath) + "/workbook/createSession";
            // The body is one of two fixed literals, so no serializer is involved; false asks for
            // a session whose edits are not saved to the file.
            string requestBody = persistChanges ? "{\"persistChanges\":true}" : "{\"persistChanges\":false}";

            WorkbookSessionInfo returnValue = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl))
            {
                request.Content = new StringContent(requestBody, RequestEncoding, "application/json");
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (var contentStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject value = (JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(contentStream)).Parse();

                            if (value != null)
                            {
                                returnValue = new WorkbookSessionInfo(value);
                            }
                        }
                    }
                    else
                    {
                        await OnRequestError(response, requestUrl, requestBody).ConfigureAwait(false);
                    }
                }

                // WorkbookSessionId changes only when a session with an id comes back, so a failed
                // request or a reply without an id leaves any earlier session id in place.
                if (returnValue != null && returnValue.Id != null)
                {
                    WorkbookSessionId = returnValue.Id;
                }
            }

            // The returned object is also returned when its Id is null, so callers can see the
            // reply even though the shared session id was not updated.
            return returnValue;
        }
    }
}
