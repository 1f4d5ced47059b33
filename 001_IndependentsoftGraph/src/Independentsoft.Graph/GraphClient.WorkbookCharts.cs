using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Represents a client that can communicate with Microsoft Graph server.
    /// </summary>
    public partial class GraphClient
    {
        #region Workbook
        /// <summary>
        /// Gets the list of workbook's named items.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.NamedItem>> GetWorkbookNamedItems(string workbookId)
        {
            return await GetWorkbookNamedItemsInternal(workbookId, null, null);
        }

        /// <summary>
        /// Gets the list of workbook's named items.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="query">The query options for the request. If not specified all available query options are used.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.NamedItem>> GetWorkbookNamedItems(string workbookId, Query query)
        {
            return await GetWorkbookNamedItemsInternal(workbookId, null, query);
        }

        /// <summary>
        /// Gets the list of workbook's named items.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="resourceId">The resource identifier for the reference to the list of named items.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.NamedItem>> GetWorkbookNamedItems(string workbookId, ResourceId resourceId)
        {
            return await GetWorkbookNamedItemsInternal(workbookId, resourceId, null);
        }

        /// <summary>
        /// Gets the list of workbook's named items.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="resourceId">The resource identifier for the reference to the list of named items.</param>
        /// <param name="query">The query options for the request. If not specified all available query options are used.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.NamedItem>> GetWorkbookNamedItems(string workbookId, ResourceId resourceId, Query query)
        {
            return await GetWorkbookNamedItemsInternal(workbookId, resourceId, query);
        }

        async Task<IList<Workbooks.NamedItem>> GetWorkbookNamedItemsInternal(string workbookId, ResourceId resourceId, Query query)
        {
            IList<Workbooks.NamedItem> namedItemList = new List<Workbooks.NamedItem>();

            {
                query = query ?? new Query();
                if (!Uri.TryCreate(GetWorkbookUrl(resourceId, Uri.EscapeDataString(workbookId)) + "/names" + query.ToString(), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                        foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                        {
                            namedItemList.Add(new Workbooks.NamedItem((JsonObject)jsonValue));
                        }
                    }
                }
                else
                {
                    await OnRequestError(httpResponse, url.ToString(), null).ConfigureAwait(false);
                }
            }

            return namedItemList;
        }

        /// <summary>
        /// Gets the list of workbook's charts within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string workbookId, string worksheetId)
        {
            return await GetWorkbookChartsInternal(workbookId, worksheetId, null, null);
        }

        /// <summary>
        /// Gets the list of workbook's charts within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="query">The query options for the request. If not specified all available query options are used.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string workbookId, string worksheetId, Query query)
        {
            return await GetWorkbookChartsInternal(workbookId, worksheetId, null, query);

        }

        /// <summary>
        /// Gets the list of workbook's charts within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="resourceId">The resource identifier for the reference to the list of charts.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string workbookId, string worksheetId, ResourceId resourceId)
        {
            return await GetWorkbookChartsInternal(workbookId, worksheetId, resourceId, null);
        }

        /// <summary>
        /// Gets the list of workbook's charts within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="resourceId">The resource identifier for the reference to the list of charts.</param>
        /// <param name="query">The query options for the request. If not specified all available query options are used.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.Chart>> GetWorkbookCharts(string workbookId, string worksheetId, ResourceId resourceId, Query query)
        {
            return await GetWorkbookChartsInternal(workbookId, worksheetId, resourceId, query);
        }

        async Task<IList<Workbooks.Chart>> GetWorkbookChartsInternal(string workbookId, string worksheetId, ResourceId resourceId, Query query)
        {
            IList<Workbooks.Chart> changeList = new List<Workbooks.Chart>();

            {
                query = query ?? new Query();
                if (!Uri.TryCreate(GetWorkbookUrl(resourceId, Uri.EscapeDataString(workbookId)) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts" + query.ToString(), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                        foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                        {
                            changeList.Add(new Workbooks.Chart((JsonObject)jsonValue));
                        }
                    }
                }
                else
                {
                    await OnRequestError(httpResponse, url.ToString(), null).ConfigureAwait(false);
                }
            }

            return changeList;
        }

        /// <summary>
        /// Creates a chart within worksheet.
        /// </summary>
        /// <param name="chart">The chart to create an instance of.</param>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<Workbooks.Chart> CreateWorkbookChart(Workbooks.Chart chart, string workbookId, string worksheetId)
        {
            return await CreateWorkbookChartInternal(chart, workbookId, worksheetId, null);
        }

        /// <summary>
        /// Creates a chart within worksheet.
        /// </summary>
        /// <param name="chart">The chart to create an instance of.</param>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="resourceId">The resource identifier for the reference to the list of charts.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<Workbooks.Chart> CreateWorkbookChart(Workbooks.Chart chart, string workbookId, string worksheetId, ResourceId resourceId)
        {
            return await CreateWorkbookChartInternal(chart, workbookId, worksheetId, resourceId);
        }

        async Task<Workbooks.Chart> CreateWorkbookChartInternal(Workbooks.Chart chart, string workbookId, string worksheetId, ResourceId resourceId)
        {
            Workbooks.Chart returnedChart = null;

            {
                if (!Uri.TryCreate(GetWorkbookUrl(resourceId, Uri.EscapeDataString(workbookId)) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts", UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                string requestBody = chart.ToCreateJson();
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(requestBody);

                ByteArrayContent content = new ByteArrayContent(buffer);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");

                HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = content }).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.Created)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        returnedChart = new Workbooks.Chart((JsonObject)new JsonParser(new StreamReader(responseStream)).Parse());
                    }
                }
                else
                {
                    await OnRequestError(httpResponse, url.ToString(), null).ConfigureAwait(false);
                }
            }

            return returnedChart;
        }

        /// <summary>
        /// Gets an instance of specified workbook's chart within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<Workbooks.Chart> GetWorkbookChart(string workbookId, string worksheetId, string chartId)
        {
            return await GetWorkbookChartInternal(workbookId, worksheetId, chartId, null);
        }

        /// <summary>
        /// Gets an instance of specified workbook's chart within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <param name="resourceId">The resource identifier for the reference to the chart.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<Workbooks.Chart> GetWorkbookChart(string workbookId, string worksheetId, string chartId, ResourceId resourceId)
        {
            return await GetWorkbookChartInternal(workbookId, worksheetId, chartId, resourceId);
        }

        async Task<Workbooks.Chart> GetWorkbookChartInternal(string workbookId, string worksheetId, string chartId, ResourceId resourceId)
        {
            Workbooks.Chart chart = null;

            {
                if (!Uri.TryCreate(GetWorkbookUrl(resourceId, Uri.EscapeDataString(workbookId)) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts/" + Uri.EscapeDataString(chartId), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        chart = new Workbooks.Chart((JsonObject)new JsonParser(new StreamReader(responseStream)).Parse());
                    }
                }
                else
                {
                    await OnRequestError(httpResponse, url.ToString(), null).ConfigureAwait(false);
                }
            }

            return chart;
        }

        /// <summary>
        /// Displays an image of specified workbook's chart within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<byte[]> GetWorkbookChartImage(string workbookId, string worksheetId, string chartId)
        {
            return await GetWorkbookChartImageInternal(workbookId, worksheetId, chartId, 0, 0, ChartFittingMode.None, null);
        }

        /// <summary>
        /// Displays an image of specified workbook's chart within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <param name="width">The width of the resulting graphic.</param>
        /// <param name="height">The height of the resulting graphic.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<byte[]> GetWorkbookChartImage(string workbookId, string worksheetId, string chartId, int width, int height)
        {
            return await GetWorkbookChartImageInternal(workbookId, worksheetId, chartId, width, height, ChartFittingMode.None, null);
        }

        /// <summary>
        /// Displays an image of specified workbook's chart within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <param name="width">The width of the resulting graphic.</param>
        /// <param name="height">The height of the resulting graphic.</param>
        /// <param name="fittingMode">The method used to scale the chart into the given height and width.</param>
        /// <param name="resourceId">The resource identifier for the reference to the chart.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<byte[]> GetWorkbookChartImage(string workbookId, string worksheetId, string chartId, int width, int height, ChartFittingMode fittingMode, ResourceId resourceId)
        {
            return await GetWorkbookChartImageInternal(workbookId, worksheetId, chartId, width, height, fittingMode, resourceId);
        }

        async Task<byte[]> GetWorkbookChartImageInternal(string workbookId, string worksheetId, string chartId, int width, int height, ChartFittingMode fittingMode, ResourceId resourceId)
        {
            byte[] bytes = null;

            {
                if (!Uri.TryCreate(GetWorkbookUrl(resourceId, Uri.EscapeDataString(workbookId)) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts/" + Uri.EscapeDataString(chartId) + "/image(width=" + width + ",height=" + height + getFittingMode(fittingMode) + ")", UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();
                        bytes = Convert.FromBase64String(jsonObject.GetStringValue("value"));
                    }
                }
                else
                {
                    await OnRequestError(httpResponse, url.ToString(), null).ConfigureAwait(false);
                }
            }

            return bytes;
        }
        #endregion

        #region Table
        /// <summary>
        /// Gets the list of workbook's tables.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task<IList<Workbooks.Table>> GetWorkbookTables(string workbookId)
        {
            IList<Workbooks.Table> tableList = new List<Workbooks.Table>();

            {
                if (!Uri.TryCreate(GetWorkbookUrl(null, Uri.EscapeDataString(workbookId)) + "/tables", UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(responseStream)).Parse();

                        foreach (JsonValue jsonValue in jsonObject.GetArrayValues("value"))
                        {
                            tableList.Add(new Workbooks.Table((JsonObject)jsonValue));
                        }
                    }
                }
                else
                {
                    await OnRequestError(httpResponse, url.ToString(), null).ConfigureAwait(false);
                }
            }

            return tableList;
        }

        #endregion
    }
}
