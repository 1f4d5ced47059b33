/*
 * Lists the worksheets of a workbook file with one HTTP GET, and passes drive-item move calls on.
 * The GetWorksheets overloads all end in GetWorksheetsCore. It builds a URL from the resource and
 * file id plus an optional query, sends the request, and turns each element of a JSON array
 * property into a Worksheet. The MoveDriveItem overloads fill omitted arguments with null and hand
 * everything to MoveDriveItemAsync.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Directories;
using Independentsoft.Graph.Directories.Applications;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.Mail;
using Independentsoft.Graph.MailFolders;
using Independentsoft.Graph.MailMessages;
using Independentsoft.Graph.Messages;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Security;
using Independentsoft.Graph.Sms;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Http;
using Version = Independentsoft.Graph.Applications.Version;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<Worksheet>> GetWorksheets(string fileId, ResourceId resourceId = null)
		{
			return await GetWorksheets(fileId, resourceId, null).ConfigureAwait(false);
		}

		public async Task<IList<Worksheet>> GetWorksheets(string fileId, ResourceId resourceId, Query query)
		{
			return await GetWorksheetsCore(fileId, resourceId, query).ConfigureAwait(false);
		}

		private async Task<IList<Worksheet>> GetWorksheetsCore(string fileId, ResourceId resourceId, QueryOptions.Query query)
		{
			// A null fileId throws before any URL is built, while a null resourceId is passed on
			// as it is.
			if (fileId == null)
			{
				throw new ArgumentNullException(atj.qum(20292));
			}
			string url = clz(resourceId, fileId) + atj.qum(15622);
			// The query's ToString output is appended directly to the URL, so it must carry its
			// own separators.
			if (query != null)
			{
				url += query.ToString();
			}
			// The list stays empty if the body parses to null, or if OnRequestError returns
			// without throwing.
			IList<Worksheet> worksheets = new List<Worksheet>();
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The explicit cast means a body whose root is not a JSON object
							// raises InvalidCastException here.
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Independentsoft.Json.Parser.JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								foreach (Independentsoft.Json.Parser.JsonValue value in jsonObject.GetArrayValues(atj.qum(31983)))
								{
									Worksheet worksheet = new Worksheet((Independentsoft.Json.Parser.JsonObject)value);
									worksheets.Add(worksheet);
								}
							}
						}
					}
					else
					{
						// The url is passed along so the error handling can report which request
						// failed.
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}
			return worksheets;
		}

		public async Task<DriveItem> MoveDriveItem(string itemId, string newParentId)
		{
			// Both the parent reference and the resource id are null here.
			return await MoveDriveItem(itemId, newParentId, null, null).ConfigureAwait(false);
		}

		public async Task<DriveItem> MoveDriveItem(string itemId, string newParentId, ItemReference newParentReference)
		{
			return await MoveDriveItem(itemId, newParentId, newParentReference, null).ConfigureAwait(false);
		}

		public async Task<DriveItem> MoveDriveItem(string itemId, string newParentId, ResourceId resourceId)
		{
			return await MoveDriveItem(itemId, newParentId, null, resourceId).ConfigureAwait(false);
		}

		/// <summary>
		/// Each shorter overload lands here, and the string given as newParentId arrives as name
		/// and goes on unchanged.
		/// </summary>
		public async Task<DriveItem> MoveDriveItem(string itemId, string name, ItemReference parentReference, ResourceId resourceId)
		{
			return await MoveDriveItemAsync(itemId, name, parentReference, resourceId).ConfigureAwait(false);
		}
	}
}
