/*
 * Wraps list and list-item calls of a Graph-style REST service: each method builds a URL from the
 * service root, sends a request through SendAsync, passes any failed response to OnRequestError,
 * and parses the JSON body into a ListItem or List. The public overloads forward to private
 * implementations and fill unused options with null. Most methods share one URL rule: a non-blank
 * siteId goes after "/sites"; otherwise "/root" is inserted only when a ResourceId is given. The
 * resource name then becomes a $select option. Writes take two requests: a PATCH of the fields,
 * then a GET that returns the item's new state.
 */
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Updates an item's fields with no field selection, so the item returned after the update
		/// comes from a plain GET.
		/// </summary>
		public async Task<ListItem> UpdateListItem(string itemId, string listId, string siteId, IList<ListItemField> fields)
		{
			return await UpdateListItemImplementation(itemId, listId, siteId, fields, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// The resourceId's name limits which properties the follow-up GET returns; it does not
		/// affect what the PATCH writes.
		/// </summary>
		public async Task<ListItem> UpdateListItem(string itemId, string listId, string siteId, IList<ListItemField> fields, ResourceId resourceId)
		{
			return await UpdateListItemImplementation(itemId, listId, siteId, fields, resourceId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Example with siteId blank and a resource named N: {root}/sites/root/lists/L/items/7 is
		/// the item URL, the PATCH goes to that URL plus "/fields", and the GET goes to that URL
		/// plus "?$select=N". With siteId blank and no resourceId, neither "/root" nor a site
		/// segment is added.
		/// </summary>
		private async Task<ListItem> UpdateListItemImplementation(string itemId, string listId, string siteId, IList<ListItemField> fields, ResourceId resourceId)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = _serviceRootUrl + "/sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			// The fields URL is captured before $select is appended, so the PATCH target never
			// carries the query string.
			string fieldsUri = uri + "/fields";
			if (!string.IsNullOrWhiteSpace(resource))
			{
				uri = uri + "?$select=" + resource;
			}
			// Only fields whose GetJsonValue is non-null are sent, so a field set to null is left
			// out of the body rather than cleared. The fields list itself must not be null,
			// because foreach over null throws. An empty list produces the body "{}".
			JsonObject fields2 = new JsonObject();
			foreach (ListItemField field in fields)
			{
				if (field.GetJsonValue() != null)
				{
					fields2.Members.Add(new Member(field.Name, field.GetJsonValue()));
				}
			}
			// The PATCH body is serialized once here and again for the error report; both calls to
			// ToString read the same unchanged object.
			HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(new HttpMethod("PATCH"), fieldsUri) { Content = new StringContent(fields2.ToString(), RequestEncoding, "application/json") }).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, fieldsUri, fields2.ToString()).ConfigureAwait(continueOnCapturedContext: false);
			}
			// The item is read back with a separate GET instead of from the PATCH response, so
			// that $select can shape the result.
			httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			}
			// The parsed root is cast to JsonObject, so a body whose top level is not an object
			// throws an InvalidCastException.
			var jObject = (JsonObject)new JsonParser(new StreamReader(await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse();
			return new ListItem(jObject);
		}

		public async Task DeleteListItem(string itemId, string listId, string siteId)
		{
			await DeleteListItemImplementation(itemId, listId, siteId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task DeleteListItem(string itemId, string listId, string siteId, ResourceId resourceId)
		{
			await DeleteListItemImplementation(itemId, listId, siteId, resourceId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Deletes one item. The URL is built the same way as for an update, but resourceId only
		/// decides whether "/root" is added, because a DELETE takes no $select. No body is read, so
		/// success is signalled only by finishing without error.
		/// </summary>
		public async Task DeleteListItemImplementation(string itemId, string listId, string siteId, ResourceId resourceId)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = _serviceRootUrl + "/sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, uri)).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId)
		{
			return await GetListItemImplementation(itemId, listId, siteId, null, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId, Query query)
		{
			return await GetListItemImplementation(itemId, listId, siteId, null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// This overload appends $select directly to the URL instead of building a Query, so a
		/// resourceId is its only option.
		/// </summary>
		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId, ResourceId resourceId)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = _serviceRootUrl + "/sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			if (!string.IsNullOrWhiteSpace(resource))
			{
				uri = uri + "?$select=" + resource;
			}
			HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			}
			var obj = (JsonObject)new JsonParser(new StreamReader(await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse();
			return new ListItem(obj);
		}

		/// <summary>
		/// Produces the same request as GetListItemImplementation. The resource name becomes
		/// Select, and only Expand and Filter are taken from the caller's query. Any other settings
		/// on that query are not used.
		/// </summary>
		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = _serviceRootUrl + "/sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			// A fresh Query is built rather than changing the caller's, so the caller's object is
			// left as it was.
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select.Add(resource);
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					foreach (string expand in query.Expand) query2.Expand.Add(expand);
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			// The query is appended as a whole by ToUriString, so the rendered string has to
			// supply its own leading separator.
			uri += query2.ToUriString();
			HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			}
			var obj = (JsonObject)new JsonParser(new StreamReader(await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse();
			return new ListItem(obj);
		}

		/// <summary>
		/// Shared by the overloads that take no resourceId. With resourceId null, resource stays
		/// empty, so "/root" is never inserted and Select stays empty.
		/// </summary>
		private async Task<ListItem> GetListItemImplementation(string itemId, string listId, string siteId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = _serviceRootUrl + "/sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select.Add(resource);
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					foreach (string expand in query.Expand) query2.Expand.Add(expand);
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			uri += query2.ToUriString();
			HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			}
			var obj = (JsonObject)new JsonParser(new StreamReader(await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse();
			return new ListItem(obj);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId)
		{
			return await GetListItemsImplementation(listId, siteId, null, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId, Query query)
		{
			return await GetListItemsImplementation(listId, siteId, null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId, ResourceId resourceId)
		{
			return await GetListItemsImplementation(listId, siteId, resourceId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId, ResourceId resourceId, Query query)
		{
			return await GetListItemsImplementation(listId, siteId, resourceId, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Collects every item of a list by following paging links. Filter and Expand are applied
		/// to the first request only; later pages use the server's nextLink URL as it is given. For
		/// example, if the service splits the results over three pages, three GETs are made and
		/// each page's items are added in order.
		/// </summary>
		private async Task<IList<ListItem>> GetListItemsImplementation(string listId, string siteId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = _serviceRootUrl + "/sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items";
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select.Add(resource);
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					foreach (string expand in query.Expand) query2.Expand.Add(expand);
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			uri += query2.ToUriString();
			// Items from every page accumulate here. A response without a "value" member adds
			// nothing but still lets the loop follow its nextLink.
			IList<ListItem> response = new List<ListItem>();
			while (!string.IsNullOrEmpty(uri))
			{
				HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)).ConfigureAwait(continueOnCapturedContext: false);
				if (!httpResponse.IsSuccessStatusCode)
				{
					await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
				}
				JsonObject obj = (JsonObject)new JsonParser(new StreamReader(await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse();
				if (obj != null && obj.GetValue("value") != null)
				{
					foreach (JsonObject item in obj.GetArrayValues("value"))
					{
						response.Add(new ListItem(item));
					}
				}
				// The loop ends when the response has no "@odata.nextLink", assuming
				// GetStringValue then yields null or empty, or when the parse gives null. In
				// either case uri becomes null or empty and the while condition fails.
				uri = obj != null ? obj.GetStringValue("@odata.nextLink") : null;
			}
			return response;
		}

		/// <summary>
		/// Unlike the item methods, there is no "/root" fallback here: siteId is inserted as given.
		/// A null siteId concatenates as an empty string, giving "/sites//lists/…".
		/// </summary>
		public async Task<List> GetList(string siteId, string listId)
		{
			string uri = _serviceRootUrl + "/sites/" + siteId + "/lists/" + listId;
			HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			}
			var jObject = (JsonObject)new JsonParser(new StreamReader(await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse();
			return new List(jObject);
		}

		public async Task<List> GetList(string siteId, string listId, Query query)
		{
			return await GetListImplementation(siteId, listId, null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<List> GetList(string siteId, string listId, ResourceId resourceId)
		{
			return await GetListImplementation(siteId, listId, resourceId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<List> GetList(string siteId, string listId, ResourceId resourceId, Query query)
		{
			return await GetListImplementation(siteId, listId, resourceId, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Merges options as the item methods do: the resource name goes into Select, and Expand
		/// and Filter are copied from the caller's query. The URL always uses siteId directly.
		/// </summary>
		private async Task<List> GetListImplementation(string siteId, string listId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = _serviceRootUrl + "/sites/" + siteId + "/lists/" + listId;
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select.Add(resource);
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					foreach (string expand in query.Expand) query2.Expand.Add(expand);
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			uri += query2.ToUriString();
			HttpResponseMessage httpResponse = await SendAsync(new HttpRequestMessage(HttpMethod.Get, uri)).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await OnRequestError(httpResponse, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			}
			// A non-object top-level JSON value fails this cast, just as it does in the item
			// methods.
			var jObject = (JsonObject)new JsonParser(new StreamReader(await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse();
			return new List(jObject);
		}
	}
}
