using Independentsoft.Graph.Drives;
using Independentsoft.Graph.Drives.Serialization;
using Independentsoft.Graph.Edrm;
using Independentsoft.Graph.Edrm.Serialization;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Graph.Workbooks.Serialization;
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

            using (HttpClient client = getHttpClient())
            {
                query = await getValidQuery(query);
                if (!Uri.TryCreate(endPointUrl + "/workbook/workbooks/" + Uri.EscapeDataString(workbookId) + "/names" + query.ToString() + (resourceId != null ? "&$id=" + resourceId : ""), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await client.GetAsync(url).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        XmlNamedItemDeserializer deserializer = new XmlNamedItemDeserializer();
                        namedItemList = await deserializer.ToNamedItemListAsync(responseStream).ConfigureAwait(false);
                    }
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new GraphException(GraphException.unauthorized);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new GraphException(GraphException.forbidden);
                }
                else if (httpResponse.StatusCode == (HttpStatusCode)429)
                {
                    throw new GraphException(GraphException.tooManyRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                {
                    throw new GraphException(GraphException.badRequest);
                }
                else if (httpResponse.StatusCode == (HttpStatusCode)422)
                {
                    throw new GraphException(GraphException.unprocessable);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                {
                    throw new GraphException(GraphException.internalServerError);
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

            using (HttpClient client = getHttpClient())
            {
                query = await getValidQuery(query);
                if (!Uri.TryCreate(endPointUrl + "/workbook/workbooks/" + Uri.EscapeDataString(workbookId) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts" + query.ToString() + (resourceId != null ? "&$id=" + resourceId : ""), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await client.GetAsync(url).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        XmlChartDeserializer deserializer = new XmlChartDeserializer();
                        changeList = await deserializer.ToChartListAsync(responseStream).ConfigureAwait(false);
                    }
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new GraphException(GraphException.unauthorized);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new GraphException(GraphException.forbidden);
                }
                else if (httpResponse.StatusCode == (HttpStatusCode)429)
                {
                    throw new GraphException(GraphException.tooManyRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                {
                    throw new GraphException(GraphException.badRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new GraphException(GraphException.notFound);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                {
                    throw new GraphException(GraphException.internalServerError);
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

            using (HttpClient client = getHttpClient())
            {
                if (!Uri.TryCreate(endPointUrl + "/workbook/workbooks/" + Uri.EscapeDataString(workbookId) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts" + (resourceId != null ? "?$id=" + resourceId : ""), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                XmlChartSerializer serializer = new XmlChartSerializer(chart);
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(serializer.Serialize().InnerXml);

                ByteArrayContent content = new ByteArrayContent(buffer);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/atom+xml");

                HttpResponseMessage httpResponse = await client.PostAsync(url, content).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.Created)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        XmlChartDeserializer deserializer = new XmlChartDeserializer();
                        returnedChart = await deserializer.ToChartAsync(responseStream).ConfigureAwait(false);
                    }
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new GraphException(GraphException.unauthorized);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new GraphException(GraphException.forbidden);
                }
                else if (httpResponse.StatusCode == (HttpStatusCode)429)
                {
                    throw new GraphException(GraphException.tooManyRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                {
                    throw new GraphException(GraphException.badRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new GraphException(GraphException.notFound);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.MethodNotAllowed)
                {
                    throw new GraphException(GraphException.methodNotAllowed);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Conflict)
                {
                    throw new GraphException(GraphException.conflict);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Gone)
                {
                    throw new GraphException(GraphException.gone);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.UnsupportedMediaType)
                {
                    throw new GraphException(GraphException.unsupportedMediaType);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.NotAcceptable)
                {
                    throw new GraphException(GraphException.notAcceptable);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                {
                    throw new GraphException(GraphException.internalServerError);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.NotImplemented)
                {
                    throw new GraphException(GraphException.notImplemented);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
                {
                    throw new GraphException(GraphException.serviceUnavailable);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.GatewayTimeout)
                {
                    throw new GraphException(GraphException.gatewayTimeout);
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

            using (HttpClient client = getHttpClient())
            {
                if (!Uri.TryCreate(endPointUrl + "/workbook/workbooks/" + Uri.EscapeDataString(workbookId) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts/" + Uri.EscapeDataString(chartId) + (resourceId != null ? "?$id=" + resourceId : ""), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await client.GetAsync(url).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        XmlChartDeserializer deserializer = new XmlChartDeserializer();
                        chart = await deserializer.ToChartAsync(responseStream).ConfigureAwait(false);
                    }
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new GraphException(GraphException.unauthorized);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new GraphException(GraphException.forbidden);
                }
                else if (httpResponse.StatusCode == (HttpStatusCode)429)
                {
                    throw new GraphException(GraphException.tooManyRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                {
                    throw new GraphException(GraphException.badRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new GraphException(GraphException.notFound);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                {
                    throw new GraphException(GraphException.internalServerError);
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

            using (HttpClient client = getHttpClient())
            {
                if (!Uri.TryCreate(endPointUrl + "/workbook/workbooks/" + Uri.EscapeDataString(workbookId) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts/" + Uri.EscapeDataString(chartId) + "/image(width=" + width + ",height=" + height + getFittingMode(fittingMode) + ")" + (resourceId != null ? "/?$id=" + resourceId : ""), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await client.GetAsync(url).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            await responseStream.CopyToAsync(memoryStream).ConfigureAwait(false);
                            bytes = memoryStream.ToArray();
                        }
                    }
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new GraphException(GraphException.unauthorized);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new GraphException(GraphException.forbidden);
                }
                else if (httpResponse.StatusCode == (HttpStatusCode)429)
                {
                    throw new GraphException(GraphException.tooManyRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.NotFound)
                {
                    throw new GraphException(GraphException.notFound);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                {
                    throw new GraphException(GraphException.internalServerError);
                }
            }

            return bytes;
        }

        /// <summary>
        /// Sets the specified workbook's chart position within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <param name="startCell">The identifier of the start cell.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell)
        {
            await SetWorkbookChartPositionInternal(workbookId, worksheetId, chartId, startCell, "", null);
        }

        /// <summary>
        /// Sets the specified workbook's chart position within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <param name="startCell">The identifier of the start cell.</param>
        /// <param name="endCell">The identifier of the end cell.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell, string endCell)
        {
            await SetWorkbookChartPositionInternal(workbookId, worksheetId, chartId, startCell, endCell, null);
        }

        /// <summary>
        /// Sets the specified workbook's chart position within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <param name="startCell">The identifier of the start cell.</param>
        /// <param name="resourceId">The resource identifier for the reference to the chart.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell, ResourceId resourceId)
        {
            await SetWorkbookChartPositionInternal(workbookId, worksheetId, chartId, startCell, "", resourceId);
        }

        /// <summary>
        /// Sets the specified workbook's chart position within a worksheet.
        /// </summary>
        /// <param name="workbookId">The identifier of the workbook.</param>
        /// <param name="worksheetId">The identifier of the worksheet.</param>
        /// <param name="chartId">The identifier of the chart</param>
        /// <param name="startCell">The identifier of the start cell.</param>
        /// <param name="endCell">The identifier of the end cell.</param>
        /// <param name="resourceId">The resource identifier for the reference to the chart.</param>
        /// <exception cref="TaskCanceledException">The asynchronous request is canceled.</exception>
        /// <exception cref="HttpRequestException">A statement about why that method failed.</exception>
        public async Task SetWorkbookChartPosition(string workbookId, string worksheetId, string chartId, string startCell, string endCell, ResourceId resourceId)
        {
            await SetWorkbookChartPositionInternal(workbookId, worksheetId, chartId, startCell, endCell, resourceId);
        }

        async Task SetWorkbookChartPositionInternal(string workbookId, string worksheetId, string chartId, string startCell, string endCell, ResourceId resourceId)
        {
            using (HttpClient client = getHttpClient())
            {
                if (!Uri.TryCreate(endPointUrl + "/workbook/workbooks/" + Uri.EscapeDataString(workbookId) + "/worksheets/" + Uri.EscapeDataString(worksheetId) + "/charts/" + Uri.EscapeDataString(chartId) + (resourceId != null ? "/?$id=" + resourceId : ""), UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                Workbooks.Chart chart = new Workbooks.Chart() { Position = new ChartPosition(startCell, endCell) };

                XmlChartSerializer serializer = new XmlChartSerializer(chart);
                byte[] buffer = System.Text.Encoding.UTF8.GetBytes(serializer.Serialize().InnerXml);

                ByteArrayContent content = new ByteArrayContent(buffer);
                content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/atom+xml");

                HttpResponseMessage httpResponse = await client.PatchAsync(url, content).ConfigureAwait(false);

                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        throw new GraphException(GraphException.unauthorized);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                    {
                        throw new GraphException(GraphException.forbidden);
                    }
                    else if (httpResponse.StatusCode == (HttpStatusCode)429)
                    {
                        throw new GraphException(GraphException.tooManyRequest);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                    {
                        throw new GraphException(GraphException.badRequest);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.NotFound)
                    {
                        throw new GraphException(GraphException.notFound);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.MethodNotAllowed)
                    {
                        throw new GraphException(GraphException.methodNotAllowed);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.Conflict)
                    {
                        throw new GraphException(GraphException.conflict);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.Gone)
                    {
                        throw new GraphException(GraphException.gone);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.UnsupportedMediaType)
                    {
                        throw new GraphException(GraphException.unsupportedMediaType);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.NotAcceptable)
                    {
                        throw new GraphException(GraphException.notAcceptable);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                    {
                        throw new GraphException(GraphException.internalServerError);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.NotImplemented)
                    {
                        throw new GraphException(GraphException.notImplemented);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
                    {
                        throw new GraphException(GraphException.serviceUnavailable);
                    }
                    else if (httpResponse.StatusCode == HttpStatusCode.GatewayTimeout)
                    {
                        throw new GraphException(GraphException.gatewayTimeout);
                    }
                }
            }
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

            using (HttpClient client = getHttpClient())
            {
                if (!Uri.TryCreate(endPointUrl + "/workbook/workbooks/" + Uri.EscapeDataString(workbookId) + "/tables", UriKind.Absolute, out Uri url))
                {
                    throw new GraphException(GraphException.badRequest);
                }

                HttpResponseMessage httpResponse = await client.GetAsync(url).ConfigureAwait(false);

                if (httpResponse.StatusCode == HttpStatusCode.OK)
                {
                    using (Stream responseStream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
                    {
                        XmlWorkbookTableDeserializer deserializer = new XmlWorkbookTableDeserializer();
                        tableList = await deserializer.ToWorkbookTableListAsync(responseStream).ConfigureAwait(false);
                    }
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    throw new GraphException(GraphException.unauthorized);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.Forbidden)
                {
                    throw new GraphException(GraphException.forbidden);
                }
                else if (httpResponse.StatusCode == (HttpStatusCode)429)
                {
                    throw new GraphException(GraphException.tooManyRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.BadRequest)
                {
                    throw new GraphException(GraphException.badRequest);
                }
                else if (httpResponse.StatusCode == HttpStatusCode.InternalServerError)
                {
                    throw new GraphException(GraphException.internalServerError);
                }
            }

            return tableList;
        }

        #endregion
    }
}
