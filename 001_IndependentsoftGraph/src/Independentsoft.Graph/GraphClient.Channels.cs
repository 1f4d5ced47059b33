/*
 * Sends REST requests for team channels and their members, covering channel update and delete and
 * member list, get, add and remove. Each public method only awaits a private method with the same
 * parameters. That method fills a RequestUrl path template from _serviceRootUrl, attaches a fixed
 * User-Agent, awaits SendAsync and parses the JSON reply with readValue or readValues. On a
 * non-success status it awaits OnRequestError, and if that returns, it hands back a new empty
 * object or list instead of parsed data. Channel and member bodies are serialized with
 * ToJsonString, then stripped of null-valued properties before sending.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Net;
using System.Xml.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		
		/// <summary>
		/// The channel segment of the URL comes from channel.Id, so the passed channel must already
		/// carry its Id. ConfigureAwait(false) here and below keeps continuations off the caller's
		/// synchronization context.
		/// </summary>
		public async Task<Teams.Channel> UpdateChannel(string teamId, Teams.Channel channel)
		{
			return await UpdateChannelAsync(teamId, channel).ConfigureAwait(false);
		}
		
		public async Task<Teams.Channel> UpdateChannel(string teamId, Teams.Channel channel, IList<string> propertyNames)
		{
			return await UpdateChannelAsync(teamId, channel, propertyNames).ConfigureAwait(false);
		}
		
		private async Task<Teams.Channel> UpdateChannelAsync(string teamId, Teams.Channel channel)
		{
			// Url parameters are added in the same order as the placeholders, team id for {0} and
			// channel id for {1}.
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channel.Id, ParameterType.Url);



			// PATCH is built from its verb string rather than taken from a static HttpMethod
			// member.
			using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				// Null-valued properties are removed before sending. The first alternative drops a
				// property together with its leading comma, so {"a":1,"b":null} becomes {"a":1}.
				// The second drops a property with its trailing comma, so {"b":null,"a":1} becomes
				// {"a":1}. A body whose only property is null, such as {"b":null}, passes IsMatch,
				// but neither alternative matches, so it is sent unchanged.
				if (Regex.IsMatch(channel.ToJsonString(), "(:\\s*null)"))
				{
					// ToJsonString is called a second time here, so it must give the same text on
					// each call for the match and the replacement to agree.
					string json = Regex.Replace(channel.ToJsonString(), "(,\\s*\"[^\"]*\"\\s*:\\s*null)|((\"[^\"]*\"\\s*:\\s*null,\\s*))", "");

                        request.Content = new StringContent(json, Encoding.UTF8, "application/json");
				}
                    else
				{
                        request.Content = new StringContent(channel.ToJsonString(), Encoding.UTF8, "application/json");
				}

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				if (response.IsSuccessStatusCode)
				{
					return Teams.Channel.readValue(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}

				// If OnRequestError returns instead of throwing, the caller gets a new Channel
				// with nothing read from the response. It cannot tell that from a real reply with
				// empty fields.
				await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				return new Teams.Channel();
			}
		}

		/// <summary>
		/// Works like the two-argument overload, but the body comes from
		/// ToJsonString(propertyNames) on every call. The same null stripping then applies to that
		/// narrower JSON.
		/// </summary>
		private async Task<Teams.Channel> UpdateChannelAsync(string teamId, Teams.Channel channel, IList<string> propertyNames)
		{
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channel.Id, ParameterType.Url);



			using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				if (Regex.IsMatch(channel.ToJsonString(propertyNames), "(:\\s*null)"))
				{
					string json = Regex.Replace(channel.ToJsonString(propertyNames), "(,\\s*\"[^\"]*\"\\s*:\\s*null)|((\"[^\"]*\"\\s*:\\s*null,\\s*))", "");

                        request.Content = new StringContent(json, Encoding.UTF8, "application/json");
				}
                    else
				{
                        request.Content = new StringContent(channel.ToJsonString(propertyNames), Encoding.UTF8, "application/json");
				}

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				if (response.IsSuccessStatusCode)
				{
					return Teams.Channel.readValue(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}

				await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				return new Teams.Channel();
			}
		}

		/// <summary>
		/// Returns nothing. A failure surfaces only through whatever OnRequestError does with the
		/// response.
		/// </summary>
		public async Task DeleteChannel(string teamId, string channelId)
		{
			await DeleteChannelAsync(teamId, channelId).ConfigureAwait(false);
		}
		
		private async Task DeleteChannelAsync(string teamId, string channelId)
		{
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channelId, ParameterType.Url);



			// DELETE carries no body, so no content or null stripping is needed here.
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				// Only failures are handled. A successful response body is never read.
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				}
			}
		}

		public async Task<IList<Teams.ConversationMember>> GetChannelMembers(string teamId, string channelId)
		{
			return await GetChannelMembersAsync(teamId, channelId).ConfigureAwait(false);
		}
		
		public async Task<IList<Teams.ConversationMember>> GetChannelMembers(string teamId, string channelId, QueryOptions.Query query)
		{
			return await GetChannelMembersAsync(teamId, channelId, query).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Returns every member that readValues parses from the single response. No further pages
		/// are requested here.
		/// </summary>
		private async Task<IList<Teams.ConversationMember>> GetChannelMembersAsync(string teamId, string channelId)
		{
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}/members");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channelId, ParameterType.Url);



			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				if (response.IsSuccessStatusCode)
				{
					return Teams.ConversationMember.readValues(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}

				await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				// After an error, an empty list is returned, which looks the same as a channel
				// with no members.
				return new List<Teams.ConversationMember>();
			}
		}

		/// <summary>
		/// Same request as the two-argument overload, plus query-string options taken from query.
		/// Passing a null query fails at the first property read.
		/// </summary>
		private async Task<IList<Teams.ConversationMember>> GetChannelMembersAsync(string teamId, string channelId, QueryOptions.Query query)
		{
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}/members");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channelId, ParameterType.Url);


			// All six options are handed to AddParameter whether or not they are set. Whether
			// unset ones appear in the final URL depends on RequestUrl.
			requestUrl.AddParameter("$filter", query.Filter, ParameterType.QueryString);
			requestUrl.AddParameter("$orderby", query.OrderBy, ParameterType.QueryString);
			requestUrl.AddParameter("$select", query.Select, ParameterType.QueryString);
			requestUrl.AddParameter("$expand", query.Expand, ParameterType.QueryString);
			requestUrl.AddParameter("$top", query.Top, ParameterType.QueryString);
			requestUrl.AddParameter("$search", query.Search, ParameterType.QueryString);


			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				if (response.IsSuccessStatusCode)
				{
					return Teams.ConversationMember.readValues(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}

				await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				return new List<Teams.ConversationMember>();
			}
		}

		public async Task<Teams.ConversationMember> GetChannelMember(string teamId, string channelId, string memberId)
		{
			return await GetChannelMemberAsync(teamId, channelId, memberId).ConfigureAwait(false);
		}
		
		/// <summary>
		/// Member id fills the third placeholder, {2}, after team and channel ids.
		/// </summary>
		private async Task<Teams.ConversationMember> GetChannelMemberAsync(string teamId, string channelId, string memberId)
		{
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}/members/{2}");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channelId, ParameterType.Url);
			requestUrl.AddParameter("conversationMemberId", memberId, ParameterType.Url);



			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				if (response.IsSuccessStatusCode)
				{
					return Teams.ConversationMember.readValue(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}

				await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				// A new ConversationMember is returned after an error, with nothing read from the
				// response.
				return new Teams.ConversationMember();
			}
		}

		public async Task<Teams.ConversationMember> AddChannelMember(string teamId, string channelId, Teams.ConversationMember member)
		{
			return await AddChannelMemberAsync(teamId, channelId, member).ConfigureAwait(false);
		}
		
		/// <summary>
		/// POSTs the member to the channel's members collection. The member itself adds no URL
		/// segment, so any id it holds is not used in the path.
		/// </summary>
		private async Task<Teams.ConversationMember> AddChannelMemberAsync(string teamId, string channelId, Teams.ConversationMember member)
		{
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}/members");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channelId, ParameterType.Url);



			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				// Same null stripping as the channel update. ToJsonString is evaluated once for
				// the test and again for the replacement or the plain body.
				if (Regex.IsMatch(member.ToJsonString(), "(:\\s*null)"))
				{
					string json = Regex.Replace(member.ToJsonString(), "(,\\s*\"[^\"]*\"\\s*:\\s*null)|((\"[^\"]*\"\\s*:\\s*null,\\s*))", "");

                        request.Content = new StringContent(json, Encoding.UTF8, "application/json");
				}
                    else
				{
                        request.Content = new StringContent(member.ToJsonString(), Encoding.UTF8, "application/json");
				}

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				if (response.IsSuccessStatusCode)
				{
					// The reply is parsed as one member, as the service returns it after creation,
					// not the object that was sent.
					return Teams.ConversationMember.readValue(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
				}

				await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				return new Teams.ConversationMember();
			}
		}

		public async Task DeleteChannelMember(string teamId, string channelId, string memberId)
		{
			await DeleteChannelMemberAsync(teamId, channelId, memberId).ConfigureAwait(false);
		}
		
		private async Task DeleteChannelMemberAsync(string teamId, string channelId, string memberId)
		{
			// Uses the same three-placeholder template as GetChannelMemberAsync, with the member
			// id in {2}.
			RequestUrl requestUrl = new RequestUrl(_serviceRootUrl + "/teams/{0}/channels/{1}/members/{2}");
			requestUrl.AddParameter("id", teamId, ParameterType.Url);
			requestUrl.AddParameter("channelId", channelId, ParameterType.Url);
			requestUrl.AddParameter("conversationMemberId", memberId, ParameterType.Url);



			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, requestUrl.ToString()))
			{					
				request.Headers.UserAgent.Add(new ProductInfoHeaderValue("Independentsoft", "GraphClient.NET"));

				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);

				// As in DeleteChannelAsync, only a non-success status triggers OnRequestError, and
				// the response content is ignored.
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, requestUrl.ToString(), null).ConfigureAwait(false);
				}
			}
		}
	}
}
