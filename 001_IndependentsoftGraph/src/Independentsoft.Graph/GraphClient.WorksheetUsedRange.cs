using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// The class represents the Microsoft Graph API client.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Get worksheets for the workbook.
        /// </summary>
        /// <param name="workbookId">The workbook id.</param>
        /// <returns>The worksheet collection.</returns>
        public async Task<IList<Worksheet>> GetWorksheets(string workbookId)
        {
            // The casts select the three-argument overload; with both null it lists worksheets for
            // the default workbook location.
            return await GetWorksheets(workbookId, (ResourceId)null, (Query)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Get worksheets for the workbook.
        /// </summary>
        /// <param name="workbookId">The workbook id.</param>
        /// <param name="query">The constraints to request a more specific set of data.</param>
        /// <returns>The worksheet collection.</returns>
        public async Task<IList<Worksheet>> GetWorksheets(string workbookId, Query query)
        {
            return await GetWorksheets(workbookId, (ResourceId)null, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Get the specified worksheet in a workbook specifying resource id.
        /// </summary>
        /// <param name="workbookId">The workbook id.</param>
        /// <param name="worksheetId">The worksheet id.</param>
        /// <param name="resourceId">The resource id.</param>
        /// <returns>The worksheet.</returns>
        public async Task<Worksheet> GetWorksheet(string workbookId, string worksheetId, ResourceId resourceId)
        {
            if (workbookId == null)
            {
                throw new ArgumentNullException("workbookId");
            }

            if (worksheetId == null)
            {
                throw new ArgumentNullException("worksheetId");
            }

            // GetWorkbookUrl supplies the base for resourceId, which may be null as the other
            // overloads pass it.
            string requestUrl = GetWorkbookUrl(resourceId, workbookId) + "/worksheets/" + worksheetId;

            Worksheet worksheet = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // Same parsing as in GetUsedRange: a non-object top level fails the
                            // cast, and a null result returns null.
                            JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(responseStream)).Parse();

                            if (jsonObject != null)
                            {
                                worksheet = new Worksheet(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ParseAndThrowException(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return worksheet;
        }

        /// <summary>
        /// Use this API to get the range object that represents the rectangle that encompasses the used cells of the worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook id.</param>
        /// <param name="worksheetId">The worksheet id.</param>
        /// <returns>The range object.</returns>
        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId)
        {
            // The casts pick the resourceId overload, since a bare null would be ambiguous between
            // overloads.
            return await GetWorksheetUsedRange(workbookId, worksheetId, (ResourceId)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Use this API to get the range object that represents the rectangle that encompasses the used cells of the worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook id.</param>
        /// <param name="worksheetId">The worksheet id.</param>
        /// <param name="valuesOnly">True to include only cells that have values, meaning that formatted but empty cells will be omitted; otherwise, false.</param>
        /// <returns>The range object.</returns>
        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, bool valuesOnly)
        {
            return await GetWorksheetUsedRange(workbookId, worksheetId, valuesOnly, (ResourceId)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Use this API to get the range object that represents the rectangle that encompasses the used cells of the worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook id.</param>
        /// <param name="worksheetId">The worksheet id.</param>
        /// <param name="resourceId">The resource id.</param>
        /// <returns>The range object.</returns>
        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, ResourceId resourceId)
        {
            // Omitting valuesOnly means false, the widest used range.
            return await GetWorksheetUsedRange(workbookId, worksheetId, false, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Use this API to get the range object that represents the rectangle that encompasses the used cells of the worksheet.
        /// </summary>
        /// <param name="workbookId">The workbook id.</param>
        /// <param name="worksheetId">The worksheet id.</param>
        /// <param name="valuesOnly">True to include only cells that have values, meaning that formatted but empty cells will be omitted; otherwise, false.</param>
        /// <param name="resourceId">The resource id.</param>
        /// <returns>The range object.</returns>
        public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, bool valuesOnly, ResourceId resourceId)
        {
            return await GetUsedRange(workbookId, worksheetId, valuesOnly, resourceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Shared implementation behind every GetWorksheetUsedRange overload.
        /// </summary>
        private async Task<Range> GetUsedRange(string workbookId, string worksheetId, bool valuesOnly, ResourceId resourceId)
        {
            // Null ids are rejected before any URL is built or request sent.
            if (workbookId == null)
            {
                throw new ArgumentNullException("workbookId");
            }

            if (worksheetId == null)
            {
                throw new ArgumentNullException("worksheetId");
            }

            // Both ids go into the path exactly as given; an empty string passes the null checks
            // above and yields an empty path segment.
            string requestUrl = GetWorkbookUrl(resourceId, workbookId) + "/worksheets/" + worksheetId + "/usedRange";

            if (valuesOnly)
            {
                // The parameter is appended only when true, so the false case requests the plain
                // usedRange segment, which per the summary also takes in formatted but empty
                // cells.
                requestUrl += "(valuesOnly=true)";
            }

            Range range = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage response = await SendRequest(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        // The stream belongs to the response content, so it is read fully inside
                        // the response's using block, before the response is disposed.
                        using (Stream responseStream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            // The explicit cast throws InvalidCastException if the parsed top
                            // level is not a JSON object, such as an array.
                            JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(responseStream)).Parse();

                            // A null parse result leaves range null, so callers must handle a null
                            // Range as well as an exception.
                            if (jsonObject != null)
                            {
                                range = new Range(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // A failed status is handed to ParseAndThrowException; if that call
                        // returns without throwing, the method falls through and returns null.
                        await ParseAndThrowException(response, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return range;
        }
    }
}
