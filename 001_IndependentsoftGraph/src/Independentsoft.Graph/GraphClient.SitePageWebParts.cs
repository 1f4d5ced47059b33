using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Sites;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a Microsoft Graph client.
	/// </summary>
	public partial class GraphClient
	{
		/// <summary>
		/// Gets a site.
		/// </summary>
		/// <param name="relativePath">Site relative path. For example /sites/siteName for a named site or /sites/root for the root site. </param>
		public async Task<Site> GetSite(String relativePath)
		{
			return await GetSite(relativePath, (ResourceId)null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a site.
		/// </summary>
		/// <param name="resourceId">Site that is accessed with an ID</param>
		public async Task<Site> GetSite(ResourceId resourceId)
		{
			return await GetSite((String)null, resourceId).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a site.
		/// </summary>
		/// <param name="relativePath">Site relative path</param>
		/// <param name="resourceId">Site that is accessed with an ID</param>
		public async Task<Site> GetSite(String relativePath, ResourceId resourceId)
		{
			return await GetSiteInternal(relativePath, resourceId).ConfigureAwait(false);
		}

		private async Task<Site> GetSiteInternal(String relativePath, ResourceId resourceId)
		{
			String requestUri = GetRequestUri(resourceId, relativePath);

			Site site = null;

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
			{
				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (responseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								site = new Site(jsonObject);
							}
						}
					}
					else
					{
						await ThrowExceptionAsync(responseMessage, requestUri, null).ConfigureAwait(false);
					}
				}
			}

			return site;
		}

		/// <summary>
		/// Gets a site page content.
		/// </summary>
		/// <param name="siteIdOrPath">The unique identifier for the site</param>
		/// <param name="pageId">The unique identifier for the page</param>
		public async Task<IList<WebPart>> GetSitePageWebParts(String siteIdOrPath, String pageId)
		{
			return await GetSitePageWebParts(siteIdOrPath, pageId, (QueryOptions.Query)null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets a site page content.
		/// </summary>
		/// <param name="siteIdOrPath">The unique identifier for the site</param>
		/// <param name="pageId">The unique identifier for the page</param>
		/// <param name="query">Used to specify query parameters</param>
		public async Task<IList<WebPart>> GetSitePageWebParts(String siteIdOrPath, String pageId, QueryOptions.Query query)
		{
			return await GetSitePageWebPartsInternal(siteIdOrPath, pageId, query).ConfigureAwait(false);
		}

		private async Task<IList<WebPart>> GetSitePageWebPartsInternal(String siteIdOrPath, String pageId, QueryOptions.Query query)
		{
			if (siteIdOrPath == null)
			{
				throw new ArgumentNullException("siteIdOrPath parameter cannot be null.");
			}

			if (pageId == null)
			{
				throw new ArgumentNullException("pageId parameter cannot be null.");
			}

			String requestUri = GetRequestUri(null, siteIdOrPath) + "/pages/" + pageId + "/webparts?expand=innerHtml";

			if (query != null)
			{
				String queryString = query.ToString();
				requestUri += queryString.StartsWith("?") ? "&" + queryString.Substring(1) : queryString;
			}

			IList<WebPart> webParts = new List<WebPart>();

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, requestUri))
			{
				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (responseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								foreach (JsonObject childJsonObject in jsonObject.GetArrayValues("value"))
								{
									String type = childJsonObject.GetStringValue("@odata.type");

									if (type == "#microsoft.graph.standardWebPart")
									{
										StandardWebPart webPart = new StandardWebPart(childJsonObject);
										webParts.Add(webPart);
									}
									else if (type == "#microsoft.graph.textWebPart")
									{
										TextWebPart webPart = new TextWebPart(childJsonObject);
										webParts.Add(webPart);
									}
								}
							}
						}
					}
					else
					{
						await ThrowExceptionAsync(responseMessage, requestUri, null).ConfigureAwait(false);
					}
				}
			}

			return webParts;
		}
	}
}
