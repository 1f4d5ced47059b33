/*
 * Downloads a Teams app catalog package from a site as a byte array, and starts a copy of a drive
 * item by posting a JSON body to that item's copy endpoint. The public CopyDriveItem overloads all
 * lead to CopyDriveItemCore, passing a null name. On success, the core returns the Location header
 * of the response. On failure, the response goes to OnRequestError, and if that returns, both
 * methods give null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
	    /// <summary>
	    /// The URI is built from the site id and the cleaned file name. The whole response body is
	    /// then read into memory, and the result stays null when the status is not a success and
	    /// OnRequestError returns.
	    /// </summary>
	    public async Task<byte[]> GetAppCatalogPackageBinary(string siteId, string fileName, ResourceId resourceId = null)
	    {
		    if (siteId == null)
		    {
			    throw new ArgumentNullException(nameof(siteId));
		    }

		    if (fileName == null)
		    {
			    throw new ArgumentNullException(nameof(fileName));
		    }

		    // Every "!" is removed, so "pkg!1.zip" becomes "pkg1.zip" before it is joined into the
		    // path.
		    fileName = fileName.Replace("!", "");

            string uri = _serviceRootUrl + "/sites/" + siteId + "/teams/appCatalogs/teamsApps/" + fileName;

            byte[] binary = null;

            using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
            {
                using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
                {
                    if (response.IsSuccessStatusCode)
                    {
                        binary = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    }
                    else
                    {
                        await OnRequestError(response, uri, null).ConfigureAwait(false);
                    }
                }
            }

            return binary;
	    }

	    public async Task<string> CopyDriveItem(string driveId, string driveItemId, Graph.Files.ItemReference parentReference, ResourceId resourceId = null)
	    {
		    return await CopyDriveItemCore(driveId, driveItemId, parentReference, resourceId, null).ConfigureAwait(false);
	    }

	    /// <summary>
	    /// The public overloads always pass a null name, so only internal callers can set the
	    /// copy's name here.
	    /// </summary>
	    internal async Task<string> CopyDriveItemCore(string driveId, string driveItemId, Graph.Files.ItemReference parentReference, ResourceId resourceId, string name)
	    {
		    if (driveItemId == null)
		    {
			    throw new ArgumentNullException(nameof(driveItemId));
		    }

		    string uri = GetDriveUrl(resourceId, driveId) + "/items/" + driveItemId + "/copy";
		    string body = "{";

		    if (parentReference != null)
		    {
			    body += $"\"parentReference\":{parentReference.ToUpdateJson()},";
		    }

		    if (name != null)
		    {
			    body += $"\"name\":\"{name}\",";
		    }

		    // Each optional field ends with a comma, so the last one is stripped. With both
		    // fields, "parentReference" comes first; with neither, the body is "{}". With only a
		    // name "a.txt", it becomes {"name":"a.txt"}.
		    body = body.TrimEnd(',');

		    body += "}";

		    using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
		    {
			    request.Content = new StringContent(body, RequestEncoding, "application/json");

			    using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
			    {
				    if (response.IsSuccessStatusCode)
				    {
					    // A successful response without a Location header falls through to the
					    // null return below.
					    if (response.Headers.Location != null && response.Headers.Location.AbsoluteUri != null)
					    {
						    return response.Headers.Location.AbsoluteUri;
					    }
				    }
				    else
				    {
					    await OnRequestError(response, uri, body).ConfigureAwait(false);
				    }
			    }
		    }

		    return null;
	    }

		/// <summary>
		/// This resolves to the four-parameter overload, sending no parent reference and no
		/// resource id.
		/// </summary>
		public async Task<string> CopyDriveItem(string driveId, string driveItemId)
	    {
		    return await CopyDriveItem(driveId, driveItemId, null, null).ConfigureAwait(false);
	    }

		public async Task<string> CopyDriveItem(string driveId, string driveItemId, ResourceId resourceId = null)
	    {
		    return await CopyDriveItem(driveId, driveItemId, null, resourceId).ConfigureAwait(false);
	    }

		public async Task<string> CopyDriveItem(string driveId, string driveItemId, Graph.Files.ItemReference parentReference)
	    {
		    return await CopyDriveItem(driveId, driveItemId, parentReference, null).ConfigureAwait(false);
	    }
    }
}
