/*
 * Creates drive items and uploads file content under a drive's root through Microsoft Graph. Both
 * public CreateDriveItem overloads lead to one private request method, which POSTs the item's
 * create JSON to the root's children collection. UploadDriveItem instead PUTs raw bytes to a
 * content endpoint addressed by path. Both build their URL with GetDriveUrl, send through the
 * shared SendAsync, and parse a successful response body into a new DriveItem. A failed status
 * goes to OnRequestError, after which the method returns its result, which is still null at that
 * point.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Microsoft Graph client.
	/// </summary>
	public partial class GraphClient
	{
		/// <summary>
		/// Sends create drive item request to Microsoft Graph.
		/// </summary>
		/// <param name="driveId">Drive identifier.</param>
		/// <param name="driveItem">Instance of the DriveItem.</param>
		/// <returns></returns>
		public async Task<DriveItem> CreateDriveItem(string driveId, DriveItem driveItem)
		{
			// Delegates with a null ResourceId, leaving it to GetDriveUrl to decide how the URL is
			// built without one.
			return await CreateDriveItem(driveId, null, driveItem).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends create drive item request to Microsoft Graph.
		/// </summary>
		/// <param name="driveId">Drive identifier.</param>
		/// <param name="RESOURCEID">Instance of the RESOURCEID.</param>
		/// <param name="driveItem">Instance of the DriveItem.</param>
		/// <returns></returns>
		public async Task<DriveItem> CreateDriveItem(string driveId, ResourceId RESOURCEID, DriveItem driveItem)
		{
			return await CreateDriveItemRequest(driveId, RESOURCEID, driveItem).ConfigureAwait(false);
		}

		private async Task<DriveItem> CreateDriveItemRequest(string driveId, ResourceId RESOURCEID, DriveItem driveItem)
		{
			// Both null checks run before any URL or JSON is built, so missing input never reaches
			// the network.
			if (driveId == null)
			{
				throw new ArgumentNullException("driveId");
			}

			if(driveItem == null)
			{
				throw new ArgumentNullException("driveItem");
			}

			// Appends /root/children to the drive URL, so the new item is always created directly
			// under the drive root.
			string url = string.Concat(GetDriveUrl(RESOURCEID, driveId) + "/root", "/children");

			string content = driveItem.ToCreateJson();

			DriveItem returnValue = null;

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
			{
				requestMessage.Content = new StringContent(content, RequestEncoding, "application/json");

				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (responseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// A body that does not parse to a JSON object leaves the result null
							// instead of throwing here.
							JsonObject json = new JsonParser(new StreamReader(stream)).Parse() as JsonObject;

							if(json != null)
							{
								returnValue = new DriveItem(json);
							}
						}
					}
					else
					{
						await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Sends upload drive item request to Microsoft Graph.
		/// </summary>
		/// <param name="driveId">Drive identifier.</param>
		/// <param name="serverFileName">Remote file name.</param>
		/// <param name="stream">Instance of the stream.</param>
		/// <param name="RESOURCEID">Instance of the RESOURCEID.</param>
		/// <returns></returns>
		public async Task<DriveItem> UploadDriveItem(string driveId, string serverFileName, Stream stream, ResourceId RESOURCEID)
		{
			if (driveId == null)
			{
				throw new ArgumentNullException("driveId");
			}

			if (stream == null)
			{
				// A missing stream becomes an empty one, so the request uploads zero bytes instead
				// of failing.
				stream = new MemoryStream();
			}

			// The file name is inserted as given between the path markers; for example, report.txt
			// yields the drive URL followed by /root:/report.txt:/content.
			string url = GetDriveUrl(RESOURCEID, driveId) + "/root:/" + serverFileName + ":/content";

			DriveItem returnValue = null;

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Put, url))
			{
				requestMessage.Content = new StreamContent(stream);
				// The body is always labelled as generic binary, whatever kind of file is being
				// uploaded.
				requestMessage.Content.Headers.Add("Content-Type", "application/octet-stream");

				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (responseMessage.IsSuccessStatusCode)
					{
						using (Stream responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject json = new JsonParser(new StreamReader(responseStream)).Parse() as JsonObject;

							if (json != null)
							{
								returnValue = new DriveItem(json);
							}
						}
					}
					else
					{
						await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
					}
				}
			}

			return returnValue;
		}
	}
}
