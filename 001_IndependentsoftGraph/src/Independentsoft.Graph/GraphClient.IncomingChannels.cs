/*
 * Fetches groups and a team's incoming channels from the Graph service by building a GET URL from
 * the service root, an optional query and, for channels, a team id. Each fetch sends the request
 * through SendAsync, parses a successful body as JSON and wraps each element of one array in a
 * Group or Channel. Failed responses go to OnRequestError instead of being parsed. Both public
 * channel overloads funnel into one private method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a client for communicating with Graph API. This is the main class of the package.
	/// </summary>
	public partial class GraphClient
	{
		private async Task<IList<Group>> GetGroupsInternal(QueryOptions.Query query)
		{
			string url = _serviceRootUrl + "/groups";

			if (query != null)
			{
				// The query text is appended as-is, with no separator added here.
				url += query.ToString();
			}

			IList<Group> groups = new List<Group>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The cast throws InvalidCastException if the top-level JSON value is
							// not an object.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								foreach (JsonValue value in jsonObject.GetArrayValues(atj.qum(31983)))
								{
									Group item = new Group((JsonObject)value);
									groups.Add(item);
								}
							}
						}
					}
					else
					{
						// Nothing is added on this path, so if OnRequestError returns, the caller
						// gets an empty list.
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return groups;
		}

		/// <summary>
		/// Gets the incoming channels of the specified team.
		/// </summary>
		public async Task<IList<Channel>> GetIncomingChannels(string teamId)
		{
			// The typed null selects the query overload, meaning no query options.
			return await GetIncomingChannels(teamId, (QueryOptions.Query)null).ConfigureAwait(false);
		}

		/// <summary>
		/// Gets the incoming channels of the specified team using the query options.
		/// </summary>
		public async Task<IList<Channel>> GetIncomingChannels(string teamId, QueryOptions.Query query)
		{
			return await GetIncomingChannelsInternal(teamId, query).ConfigureAwait(false);
		}

		private async Task<IList<Channel>> GetIncomingChannelsInternal(string teamId, QueryOptions.Query query)
		{
			if (teamId == null)
			{
				// Only null is rejected; an empty id still builds a URL, e.g. root +
				// "/teams//incomingChannels".
				throw new ArgumentNullException(atj.qum(19985));
			}

			string url = _serviceRootUrl + "/teams/" + teamId + "/incomingChannels";

			if (query != null)
			{
				url += query.ToString();
			}

			IList<Channel> channels = new List<Channel>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								foreach (JsonValue value in jsonObject.GetArrayValues(atj.qum(31983)))
								{
									// Each array element must be a JSON object, or this cast
									// throws.
									Channel item = new Channel((JsonObject)value);
									channels.Add(item);
								}
							}
						}
					}
					else
					{
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return channels;
		}
	}
}
