/*
 * Issues HTTP GET requests for a workbook's application object and for the users collection, and
 * offers shortcut overloads for reading charts and chart images. Each request method builds a URI
 * from GetPath, sends it through SendRequest, parses a successful body as one JSON object and
 * hands any other status to ProcessError. The request and response are disposed in a finally
 * block. Overloads that take no ResourceId pass null and forward to the fuller overload.
 */
using System;

using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<WorkbookApplication> GetWorkbookApplication(string driveId)
		{
			// The null ResourceId is cast so the call resolves to the two-argument overload.
			return await GetWorkbookApplication(driveId, (ResourceId)null).ConfigureAwait(false);
		}
		
		public async Task<WorkbookApplication> GetWorkbookApplication(string driveId, ResourceId resourceId)
		{
			return await GetWorkbookApplicationInternal(driveId, resourceId).ConfigureAwait(false);
		}

		private async Task<WorkbookApplication> GetWorkbookApplicationInternal(string driveId, ResourceId resourceId)
		{
			// A null driveId throws before any request is created, so nothing needs disposing yet.
			if(driveId == null)
			{
				throw new ArgumentNullException("driveId");
			}

			string uri = GetPath(resourceId, driveId)+"/application";

			WorkbookApplication result = null;

			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);

			HttpResponseMessage response = null;

			try
			{
				response = await SendRequest(request).ConfigureAwait(false);

				// If the status is not a success and ProcessError returns without throwing, result
				// is still null and the caller receives null.
				if(response.IsSuccessStatusCode)
				{
					using(Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						JsonObject json = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

						if(json != null)
						{
							result = new WorkbookApplication(json);
						}
					}
				}
				else
				{
					await ProcessError(response, uri, null).ConfigureAwait(false);
				}
			}
			finally
			{
				// response stays null when SendRequest throws, so the null check is needed before
				// disposing it.
				if(response != null)
				{
					response.Dispose();
				}

				request.Dispose();
			}

			return result;
		}
		
		public async Task<System.Collections.Generic.IList<Users.User>> GetUsers(Query query)
		{
			string uri = GetPath() + "/users";

			// With a null query the URI is just the /users path; otherwise the query's string form
			// is appended unchanged.
			if(query != null)
			{
				uri += query.ToString();
			}

			System.Collections.Generic.List<Users.User> items = new System.Collections.Generic.List<Users.User>();

			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri);

			HttpResponseMessage response = null;

			try
			{
				response = await SendRequest(request).ConfigureAwait(false);

				if(response.IsSuccessStatusCode)
				{
					using(Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						JsonObject json = (JsonObject)new JsonParser(new System.IO.StreamReader(stream)).Parse();

						if(json != null)
						{
							// Every element of the array under the value key is cast to
							// JsonObject, so a non-object element throws InvalidCastException.
							// Only the users in this single response are collected.
							foreach(JsonValue value in json.GetArrayValues(Include.QueryOption.Value))
							{
								Users.User item = new Users.User((JsonObject)value);
								items.Add(item);
							}
						}
					}
				}
				else
				{
					await ProcessError(response, uri, null).ConfigureAwait(false);
				}
			}
			finally
			{
				if(response != null)
				{
					response.Dispose();
				}

				request.Dispose();
			}

			// An empty list is returned when the parsed body is null.
			return items;
		}
		
		public async Task<Workbooks.Chart> GetWorkbookChart(string driveId, string itemId, string name)
		{
			return await GetWorkbookChart(driveId, itemId, name, (ResourceId)null).ConfigureAwait(false);
		}
		
		public async Task<Workbooks.Chart> GetWorkbookChart(string driveId, string itemId, string name, ResourceId resourceId)
		{
			return await GetWorkbookChartInternal(driveId, itemId, name, resourceId).ConfigureAwait(false);
		}

		public async Task<byte[]> GetWorkbookChartImage(string driveId, string itemId, string name)
		{
			// Width and height of 0, Fit mode and a null ResourceId are forwarded to the full
			// overload.
			return await GetWorkbookChartImage(driveId, itemId, name, 0, 0, ChartFittingMode.Fit, (ResourceId)null).ConfigureAwait(false);
		}

		public async Task<byte[]> GetWorkbookChartImage(string driveId, string itemId, string name, int width, int height)
		{
			return await GetWorkbookChartImage(driveId, itemId, name, width, height, ChartFittingMode.Fit, (ResourceId)null).ConfigureAwait(false);
		}
	}
}
