/*
 * Reads charts from an Excel workbook in a user's drive. It can list all charts, fetch one chart
 * by name, or fetch a chart rendered as an image. Each public overload passes its defaults to a
 * single implementing method. That method checks the arguments, builds the request URI from the
 * user, the encoded item path and the workbook segment, sends a GET and parses the JSON body.
 * Failed responses go to GetGraphExceptionAndDispose. A successful body that does not parse to a
 * JSON object yields an empty list or null, not an error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;

using Independentsoft.Graph.Workbooks;
using Independentsoft.Graph.QueryOptions;

using Independentsoft.Json.Parser;
using System.IO;

namespace Independentsoft.Graph
{
	partial class GraphClient
	{
		/// <summary>
		/// Lists charts with no resource id and no query; both are passed to the full overload as
		/// null.
		/// </summary>
		public async Task<IList<Chart>> GetWorkbookCharts(string userPrincipalName, string driveItemPath)
		{
			return await GetWorkbookCharts(userPrincipalName,driveItemPath, null, null).ConfigureAwait(false);
		}

		public async Task<IList<Chart>> GetWorkbookCharts(string userPrincipalName, string driveItemPath, Query query)
		{
			return await GetWorkbookCharts(userPrincipalName,driveItemPath, null, query).ConfigureAwait(false);
		}

		public async Task<IList<Chart>> GetWorkbookCharts(string userPrincipalName, string driveItemPath, ResourceId resourceId)
		{
			return await GetWorkbookCharts(userPrincipalName,driveItemPath, resourceId, null).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Builds the URI from GetBaseUri, lets GetGetRequest apply the optional query, and adds a
		/// Chart for each object element in the response's value array. Elements that are not
		/// objects are skipped, and the returned list is never null.
		/// </summary>
		public async Task<IList<Chart>> GetWorkbookCharts(string userPrincipalName, string driveItemPath, ResourceId resourceId, Query query)
		{
			if (userPrincipalName == null)
			{
				throw new ArgumentNullException("userPrincipalName");
			}

			if (driveItemPath == null)
			{
				throw new ArgumentNullException("driveItemPath");
			}

			List<Chart> charts = new List<Chart>();
			// The user name and the item path are both encoded before they are joined. The charts
			// segment comes after the workbook segment.
			string uri = GetBaseUri(resourceId) + Property.USERS + Encode(userPrincipalName) + Link.ROOT_COLON + Encode(driveItemPath) + Name.COLON + Property.WORKBOOK + Link.CHARTS;
			
			using (HttpRequestMessage request = GetGetRequest(uri, query))
			{
				using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jResult = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

							if (jResult != null)
							{
								foreach (JsonValue jValue in jResult.GetArrayValues(Json.VALUE))
								{
									JsonObject jObject = jValue as JsonObject;

									if (jObject != null)
									{
										charts.Add(new Chart(jObject));
									}
								}
							}
						}
					}
					else
					{
						// Passes the URI the request was actually sent to, taken from the request
						// rather than from the local string.
						await GetGraphExceptionAndDispose(response, request.RequestUri.AbsoluteUri).ConfigureAwait(false);
					}
				}
			}

			return charts;
		}

		public async Task<byte[]> GetWorkbookChartImage(string userPrincipalName, string driveItemPath, string chartName, int width, int height)
		{
			// Renders with the Fit fitting mode and no resource id.
			return await GetWorkbookChartImageInternal(userPrincipalName, driveItemPath, chartName, width, height, Independentsoft.Graph.Workbooks.ChartFittingMode.Fit, null).ConfigureAwait(false);
		}

		public async Task<byte[]> GetWorkbookChartImage(string userPrincipalName, string driveItemPath, string chartName, int width, int height, ChartFittingMode fittingMode, ResourceId resourceId)
		{
			return await GetWorkbookChartImageInternal(userPrincipalName, driveItemPath, chartName, width, height, fittingMode, resourceId).ConfigureAwait(false);
		}

		private async Task<byte[]> GetWorkbookChartImageInternal(string userPrincipalName, string driveItemPath, string chartName, int width, int height, ChartFittingMode fittingMode, ResourceId resourceId)
		{
			if (userPrincipalName == null)
			{
				throw new ArgumentNullException("userPrincipalName");
			}

			if (driveItemPath == null)
			{
				throw new ArgumentNullException("driveItemPath");
			}

			if (chartName == null)
			{
				throw new ArgumentNullException("chartName");
			}

			// Negative sizes are clamped to zero instead of being rejected. For example, width -5
			// and height 300 send width=0,height=300.
			if (width < 0)
			{
				width = 0;
			}

			if (height < 0)
			{
				height = 0;
			}

			// The chart name sits inside quoted parentheses after the charts segment. The image
			// function then takes width, height and the fitting mode string as inline parameters.
			string uri = GetUserUri(resourceId, userPrincipalName) + Link.ROOT_COLON + UrlUtil.Encode(driveItemPath) + Name.COLON + Property.WORKBOOK + Link.CHARTS + "('" + UrlUtil.Encode(chartName) + "')" + Function.IMAGE + "(width=" + width + ",height=" + height + ",fittingMode='" + EnumUtil.GetChartFittingModeString(fittingMode) + "')";
			byte[] byteArray = null;
			
			// The request is built directly rather than through GetGetRequest, so no query options
			// apply here.
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

							if (jObject != null)
							{
								// The value property carries base64 text, which is decoded into
								// the raw image bytes. If the body is not a JSON object, the
								// method returns null.
								byteArray = Convert.FromBase64String(jObject.GetStringValue(Json.VALUE));
							}
						}
					}
					else
					{
						await GetGraphExceptionAndDispose(response, uri, null).ConfigureAwait(false);
					}
				}
			}

			return byteArray;
		}

		/// <summary>
		/// Fetches one chart by name. It returns null when a successful body does not parse to a
		/// JSON object.
		/// </summary>
		public async Task<Chart> GetWorkbookChart(string userPrincipalName, string driveItemPath, string chartName, ResourceId resourceId)
		{
			if (userPrincipalName == null)
			{
				throw new ArgumentNullException("userPrincipalName");
			}

			if (driveItemPath == null)
			{
				throw new ArgumentNullException("driveItemPath");
			}

			if (chartName == null)
			{
				throw new ArgumentNullException("chartName");
			}

			// Uses the same addressing as the image request, without the image function call.
			string uri = GetUserUri(resourceId, userPrincipalName) + Link.ROOT_COLON + UrlUtil.Encode(driveItemPath) + Name.COLON + Property.WORKBOOK + Link.CHARTS + "('" + UrlUtil.Encode(chartName) + "')";
			Chart chart = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jObject = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

							if (jObject != null)
							{
								chart = new Chart(jObject);
							}
						}
					}
					else
					{
						// Unlike the list method, this passes the locally built uri and a null
						// third argument.
						await GetGraphExceptionAndDispose(response, uri, null).ConfigureAwait(false);
					}
				}
			}

			return chart;
		}
	}
}
