/*
 * Reads teams and SharePoint-style lists from Graph over HTTP GET and turns the parsed JSON into
 * model objects. Each request builds its URL from the user and optional resource id and query
 * options, streams the response body into the JSON parser, and hands non-success responses to
 * ProcessError. The public GetList and GetListItem overloads only fill absent arguments with null
 * and forward to one fuller overload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
    {
		public async Task<IList<Team>> GetJoinedTeams(UserId userId)
		{
			// Created up front so a null parse result, or an error response that ProcessError does
			// not turn into an exception, still yields an empty list rather than null.
			IList<Team> items = new List<Team>();

			string requestUri = JoinedTeamsUrl(userId);

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri))
			{
				// ResponseHeadersRead returns once headers arrive, so the body is parsed straight
				// from the stream while the response is still undisposed.
				using (HttpResponseMessage response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								// Only the entries of the "value" array become Team objects.
								foreach (JsonObject item in jsonObject.GetArrayValues("value"))
								{
									Team itemObject = new Team(item);
									items.Add(itemObject);
								}
							}
						}
					}
					else
					{
						await ProcessError(response, requestUri, null).ConfigureAwait(false);
					}
				}
			}

			return items;
		}

		public async Task<Sites.List> GetList(string user, string listId)
		{
			return await GetList(user, listId, null, null).ConfigureAwait(false);
		}

		public async Task<Sites.List> GetList(string user, string listId, QueryOptions.Query queryOptions)
		{
			return await GetList(user, listId, null, queryOptions).ConfigureAwait(false);
		}

		public async Task<Sites.List> GetList(string user, string listId, ResourceId resourceId)
		{
			return await GetList(user, listId, resourceId, null).ConfigureAwait(false);
		}

		/// <summary>
		/// The overloads above pass null for whichever of resourceId and queryOptions they omit.
		/// </summary>
		public async Task<Sites.List> GetList(string user, string listId, ResourceId resourceId, QueryOptions.Query queryOptions)
		{
			return await RequestList(user, listId, resourceId, queryOptions).ConfigureAwait(false);
		}

		private async Task<Sites.List> RequestList(string user, string listId, ResourceId resourceId, QueryOptions.Query queryOptions)
		{
			if (user == null)
			{
				throw new ArgumentNullException("user");
			}

			if (listId == null)
			{
				throw new ArgumentNullException("listId");
			}

			// For example, list id "abc" gives SiteUrl(resourceId, user) followed by "/lists/abc".
			string requestUri = SiteUrl(resourceId, user) + "/lists/" + listId;

			if (queryOptions != null)
			{
				// The query text is appended as-is, with no separator added here.
				requestUri += queryOptions.ToString();
			}

			// Stays null when the body parses to null or ProcessError returns without throwing.
			Sites.List itemObject = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri))
			{
				using (HttpResponseMessage response = await httpClient.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								itemObject = new Sites.List(jsonObject);
							}
						}
					}
					else
					{
						await ProcessError(response, requestUri, null).ConfigureAwait(false);
					}
				}
			}

			return itemObject;
		}

		/// <summary>
		/// Passes null for both the fourth argument and the query options.
		/// </summary>
		public async Task<Sites.ListItem> GetListItem(string user, string listId, string itemId)
		{
			return await GetListItem(user, listId, itemId, null, null).ConfigureAwait(false);
		}

		public async Task<Sites.ListItem> GetListItem(string user, string listId, string itemId, QueryOptions.Query queryOptions)
		{
			return await GetListItem(user, listId, itemId, null, queryOptions).ConfigureAwait(false);
		}
    }
}
