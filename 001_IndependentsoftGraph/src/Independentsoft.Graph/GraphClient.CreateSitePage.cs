/*
 * Creates three kinds of Graph resources by POSTing JSON to the service root: change-notification
 * subscriptions, site pages, and sharing links on drive items. Each public Create method forwards
 * to an internal Insert method. That method checks its arguments, builds the URL, serializes the
 * object with ToCreateJson and sends it through SendAsync. On a success status it parses the
 * response body into a new instance of the result type. On a failure status the response, a URL
 * and the request body go to OnRequestError, and when nothing usable comes back the result is
 * null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.ChangeNotifications;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Sites;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Posts to the fixed /subscriptions path under the service root; unlike the other inserts
		/// it takes no ResourceId prefix.
		/// </summary>
		internal async Task<Subscription> InsertSubscriptionAsync(Subscription subscription)
		{
			if (subscription == null)
			{
				throw new ArgumentNullException("subscription");
			}
			
			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, _serviceRootUrl + "/subscriptions"))
			{
				httpRequestMessage.Content = new StringContent(subscription.ToCreateJson(), RequestEncoding, "application/json");
				
				using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (System.IO.Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The body is read as a single JSON value; if it is not an object,
							// such as an array or a literal, the cast yields null and the method
							// ends by returning null.
							Independentsoft.Json.Parser.JsonObject jsonObject = new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse() as Independentsoft.Json.Parser.JsonObject;

							if (jsonObject != null)
							{
								return new Subscription(jsonObject);
							}
						}
					}
					else
					{
						// Serializes the subscription again so the error handler receives the
						// request body; if OnRequestError returns instead of throwing, control
						// falls through to return null.
						await OnRequestError(httpResponseMessage, GetSubscriptionUrl(), subscription.ToCreateJson()).ConfigureAwait(false);
					}
				}
			}
			
			return null;
		}
		
		public async Task<Subscription> CreateSubscriptionAsync(Subscription subscription)
		{
			return await InsertSubscriptionAsync(subscription).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Overload without an id type, so the URL gets no prefix before /sites.
		/// </summary>
		public async Task<SitePage> CreateSitePage(SitePage page, string siteId)
		{
			return await CreateSitePage(page, siteId, null).ConfigureAwait(false);
		}
		
		public async Task<SitePage> CreateSitePage(SitePage page, string siteId, ResourceId idType)
		{
			return await InsertSitePageAsync(page, siteId, idType).ConfigureAwait(false);
		}
		
		internal async Task<SitePage> InsertSitePageAsync(SitePage page, string siteId, ResourceId idType)
		{
			if (siteId == null)
			{
				throw new ArgumentNullException("siteId");
			}

			if (page == null)
			{
				throw new ArgumentNullException("page");
			}
			
			// With idType null and siteId "abc" this yields root + "/sites/abc/pages"; a non-null
			// idType inserts its Path between the root and /sites. siteId is concatenated without
			// escaping.
			string url = _serviceRootUrl + (idType != null ? idType.Path : "") + "/sites/" + siteId + "/pages";
			// Serialized once and reused for both the request body and the error report.
			string content = page.ToCreateJson();
			// Stays null unless a success response parses as a JSON object.
			SitePage sitePage = null;
			
			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url))
			{
				httpRequestMessage.Content = new StringContent(content, RequestEncoding, "application/json");
				
				using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (System.IO.Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Independentsoft.Json.Parser.JsonObject jsonObject = new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse() as Independentsoft.Json.Parser.JsonObject;

							if (jsonObject != null)
							{
								sitePage = new SitePage(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(httpResponseMessage, url, content).ConfigureAwait(false);
					}
				}
			}
			
			return sitePage;
		}
		
		public async Task<SharingPermission> CreateSharingPermissionAsync(SharingLink link, string id)
		{
			return await CreateSharingPermissionAsync(link, id, null).ConfigureAwait(false);
		}
		
		public async Task<SharingPermission> CreateSharingPermissionAsync(SharingLink link, string id, ResourceId idType)
		{
			return await InsertSharingPermissionAsync(link, id, idType).ConfigureAwait(false);
		}
		
		internal async Task<SharingPermission> InsertSharingPermissionAsync(SharingLink link, string id, ResourceId idType)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			if (link == null)
			{
				throw new ArgumentNullException("link");
			}
			
			// With idType null and id "X" the URL is root + "/me/drive/items/X/createLink", the
			// signed-in user's drive; a non-null idType replaces the /me segment with its Path.
			string url = _serviceRootUrl + (idType != null ? idType.Path : "/me") + "/drive/items/" + id + "/createLink";
			string content = link.ToCreateJson();
			SharingPermission sharingPermission = null;
			
			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, url))
			{
				httpRequestMessage.Content = new StringContent(content, RequestEncoding, "application/json");
				
				using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (System.IO.Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Independentsoft.Json.Parser.JsonObject jsonObject = new Independentsoft.Json.Parser.JsonParser(new System.IO.StreamReader(stream)).Parse() as Independentsoft.Json.Parser.JsonObject;

							if (jsonObject != null)
							{
								// The createLink response is wrapped as a SharingPermission, not
								// as the SharingLink that was sent.
								sharingPermission = new SharingPermission(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(httpResponseMessage, url, content).ConfigureAwait(false);
					}
				}
			}
			
			return sharingPermission;
		}
	}
}
