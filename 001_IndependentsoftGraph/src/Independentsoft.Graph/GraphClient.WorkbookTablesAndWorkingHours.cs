/*
 * Lists the tables of a named worksheet and looks up a user's working hours. Each group has public
 * overloads that fill in missing arguments with null or a default user id and pass everything to
 * one core method. For tables, the core builds the worksheet URL with a "/tables" suffix and sends
 * a GET. It then turns each element of the response's "value" array into a Table, while a failed
 * response goes to ThrowGraphExceptionAsync instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {        
        public async Task<IList<Table>> GetWorkbookTables(string worksheetName)
        {
            return await GetWorkbookTables(worksheetName, null, null).ConfigureAwait(false);
        }

        public async Task<IList<Table>> GetWorkbookTables(string worksheetName, QueryOptions.Query query)
        {
            return await GetWorkbookTables(worksheetName, null, query).ConfigureAwait(false);
        }

        public async Task<IList<Table>> GetWorkbookTables(string worksheetName, ResourceId resourceId)
        {
            return await GetWorkbookTables(worksheetName, resourceId, null).ConfigureAwait(false);
        }

        public async Task<IList<Table>> GetWorkbookTables(string worksheetName, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetWorkbookTablesCore(worksheetName, resourceId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// A null worksheet name is rejected before any request is sent. The result list is created
        /// up front, so a successful response whose body parses to null yields an empty list rather
        /// than null.
        /// </summary>
        private async Task<IList<Table>> GetWorkbookTablesCore(string worksheetName, ResourceId resourceId, QueryOptions.Query query)
        {
            if (worksheetName == null)
            {
                throw new ArgumentNullException("worksheetName");
            }

            // GetWorksheetUrl receives the resource id, which is null when one of the shorter
            // overloads was called.
            string requestUrl = GetWorksheetUrl(resourceId, worksheetName) + "/tables";

            IList<Table> tables = new List<Table>();

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, requestUrl))
            {
                using (HttpResponseMessage httpResponse = await SendRequestAsync(httpRequestMessage).ConfigureAwait(false))
                {

                    if (httpResponse.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
                            if (jsonObject != null)
                            {
                                // Each array element is cast to JsonObject and wrapped as a Table,
                                // and the tables keep the order of the response.
                                foreach (var jsonToken in jsonObject.GetArrayValues("value"))
                                {
                                    Table item = new Table((JsonObject)jsonToken);
                                    tables.Add(item);
                                }
                            }
                        }
                    }
                    else
                    {
                        // If this call returns instead of throwing, the method still returns the
                        // empty list created above.
                        await ThrowGraphExceptionAsync(httpResponse, requestUrl, null).ConfigureAwait(false);
                    }
                }
            }

            return tables;
        }

        /// <summary>
        /// Each working-hours overload wraps its input in a UserId and ends in GetWorkingHoursCore.
        /// This one passes a UserId built with no arguments.
        /// </summary>
        public async Task<WorkingHours> GetWorkingHours()
        {
            return await GetWorkingHours(new Users.UserId()).ConfigureAwait(false);
        }

        public async Task<WorkingHours> GetWorkingHours(string id)
        {
            return await GetWorkingHours(new Users.UserId(id)).ConfigureAwait(false);
        }

        public async Task<WorkingHours> GetWorkingHours(Users.UserId userId)
        {
            return await GetWorkingHoursCore(userId).ConfigureAwait(false);
        }
    }
}
