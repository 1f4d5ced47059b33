/*
 * Reads drive data over HTTP GET for GraphClient: the children of a special folder, the root item
 * of a drive, and the list of drives for the user or a site. Each worker builds a URL from
 * _serviceRootUrl, sends it through SendAsync, parses a successful body with JsonParser into
 * DriveItem or GetDrivesResponse objects, and passes other responses to OnRequestError. Public
 * overloads only fill in nulls and delegate. If OnRequestError returns without throwing, the
 * caller gets an empty list or null.
 */
using Independentsoft.Graph.Files;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<DriveItem>> GetDriveFolderAsync(StandardDriveFolder folder, QueryOptions.Query query = null)
		{
			// None is the only value rejected here; any other value is turned into a path segment
			// by EnumStrings.StandardDriveFolderToString.
			if (folder == StandardDriveFolder.None)
			{
				throw new ArgumentNullException("folder");
			}

			string url = _serviceRootUrl + "/me/drive/special/" + EnumStrings.StandardDriveFolderToString(folder) + "/children";

			if (query != null)
			{
				// The query's string form is appended as is, with no separator added here.
				url += query.ToString();
			}


			List<DriveItem> items = new List<DriveItem>();
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The parsed root is cast to JsonObject, so a body whose top level is
							// not an object throws here.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								// Each element of the "value" array becomes one DriveItem, in
								// response order; no further pages are requested.
								foreach (JsonObject childObject in jsonObject.GetArrayValues("value"))
								{
									DriveItem driveItem = new DriveItem(childObject);
									items.Add(driveItem);
								}
							}
						}
					}
					else
					{
						// On failure items stays empty, so the empty list is returned if this call
						// does not throw.
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return items;
		}

		public async Task<DriveItem> GetDriveRoot()
		{
			return await GetDriveRoot((string)null, (ResourceId)null).ConfigureAwait(false);
		}

		public async Task<DriveItem> GetDriveRoot(string driveId)
		{
			return await GetDriveRoot(driveId, (ResourceId)null).ConfigureAwait(false);
		}

		public async Task<DriveItem> GetDriveRoot(ResourceId resourceId)
		{
			return await GetDriveRoot((string)null, resourceId).ConfigureAwait(false);
		}

		public async Task<DriveItem> GetDriveRoot(string driveId, ResourceId resourceId)
		{
			return await GetDriveRootItem(driveId, resourceId).ConfigureAwait(false);
		}

		private async Task<DriveItem> GetDriveRootItem(string driveId, ResourceId resourceId)
		{
			// GetDriveUrl combines resourceId and driveId into the drive's base URL, and "/root"
			// addresses that drive's root item.
			string url = GetDriveUrl(resourceId, driveId) + "/root";

			DriveItem item = null;
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								item = new DriveItem(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			// Stays null when the request failed or the body parsed to null.
			return item;
		}

		public async Task<GetDrivesResponse> GetDrives()
		{
			// All three arguments are null, so the URL resolves to the signed-in user's drives at
			// "/me/drives".
			return await GetDrivesInternal(null, null, null).ConfigureAwait(false);
		}

		public async Task<GetDrivesResponse> GetDrives(string siteId)
		{
			return await GetDrivesInternal(siteId, null, null).ConfigureAwait(false);
		}

		private async Task<GetDrivesResponse> GetDrivesInternal(string siteId, ResourceId resourceId, QueryOptions.Query query)
		{
			// siteId takes precedence over resourceId, then "/me" is the fallback; for example,
			// siteId "abc" gives _serviceRootUrl + "/sites/abc/drives".
			string url = _serviceRootUrl + (siteId != null ? "/sites/" + siteId : (resourceId != null ? resourceId.Path : "/me")) + "/drives";

			if (query != null)
			{
				url += query.ToString();
			}

			GetDrivesResponse drives = null;
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await this.SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							drives = new GetDrivesResponse((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
						}
					}
					else
					{
						// drives remains null on this path.
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return drives;
		}
	}
}
