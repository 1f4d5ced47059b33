/*
 * Reads a team channel's data from Microsoft Graph: the channel itself, one member by membership
 * id, or the member list with optional query options. Each core method rejects null ids, builds
 * its address from GetChannelUri, sends a GET through SendAsync and, on a success status, parses
 * the body with JsonParser; otherwise the response goes to ThrowGraphExceptionAsync. Members are
 * built according to their "@odata.type", either as ConversationMember or
 * AadUserConversationMember, and other types are dropped. The public methods only await their
 * private core versions.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		private async Task<Channel> GetChannelCore(string teamId, string channelId)
		{
			if(teamId == null)
			{
				throw new ArgumentNullException(nameof(teamId));
			}
			
			if(channelId == null)
			{
				throw new ArgumentNullException(nameof(channelId));
			}

			string uri = GetChannelUri(teamId, channelId);
			
			Channel channel = null;
				
			using (HttpRequestMessage request = new HttpRequestMessage( HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						JsonObject json;
						using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The parsed root is cast to JsonObject, so a body whose root is not
							// an object makes this cast throw, while a null result leaves channel
							// null.
							json = (JsonObject)(new JsonParser(new System.IO.StreamReader(stream)).Parse());
							if(json != null)
							{
								channel = new Channel(json);
							}
						}
					}
					else
					{
						// The failure is passed on with the request uri; if this call returns,
						// channel stays null for the return below.
						await ThrowGraphExceptionAsync(response, uri, null).ConfigureAwait(false);
					}
				}
			}

			return channel;
		}
		
		public async Task<ConversationMember> GetChannelMember(string teamId, string channelId, string membershipId)
		{
			return await GetChannelMemberCore(teamId, channelId, membershipId).ConfigureAwait(false);
		}
		
		private async Task<ConversationMember> GetChannelMemberCore(string teamId, string channelId, string membershipId)
		{
			if(teamId == null)
			{
				throw new ArgumentNullException(nameof(teamId));
			}
			
			if(channelId == null)
			{
				throw new ArgumentNullException(nameof(channelId));
			}
			
			if(membershipId == null)
			{
				throw new ArgumentNullException(nameof(membershipId));
			}

			// For teamId "t1", channelId "c1" and membershipId "m1", the address is
			// GetChannelUri("t1", "c1") followed by "/members/m1".
			string uri = GetChannelUri(teamId, channelId) + "/members/" + membershipId;

			ConversationMember conversationMember = null;
				
			using (HttpRequestMessage request = new HttpRequestMessage( HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						JsonObject json;
						using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							json = (JsonObject)(new JsonParser(new System.IO.StreamReader(stream)).Parse());
							if(json != null)
							{
								// The single object is wrapped in a one-element array so the same
								// type dispatch as in the list method applies; a missing or
								// unrecognised "@odata.type" leaves the result null.
								foreach(JsonObject element in new JsonObject[] { json })
								{
									string odataType = element.GetStringValue("@odata.type");
									
									if(odataType == "#microsoft.graph.conversationMember")
									{
										conversationMember = new ConversationMember(element);
									}
									else if(odataType == "#microsoft.graph.aadUserConversationMember")
									{
										conversationMember = new AadUserConversationMember(element);
									}
								}
							}
						}
					}
					else
					{
						await ThrowGraphExceptionAsync(response, uri, null).ConfigureAwait(false);
					}
				}
			}

			return conversationMember;
		}
		
		public async Task<IList<ConversationMember>> GetChannelMembers(string teamId, string channelId)
		{
			// A null query means nothing is appended to the members address.
			return await GetChannelMembers(teamId, channelId, null).ConfigureAwait(false);
		}
		
		public async Task<IList<ConversationMember>> GetChannelMembers(string teamId, string channelId, QueryOptions.Query query)
		{
			return await GetChannelMembersCore(teamId, channelId, query).ConfigureAwait(false);
		}
		
		private async Task<IList<ConversationMember>> GetChannelMembersCore(string teamId, string channelId, QueryOptions.Query query)
		{
			if(teamId == null)
			{
				throw new ArgumentNullException(nameof(teamId));
			}
			
			if(channelId == null)
			{
				throw new ArgumentNullException(nameof(channelId));
			}

			string uri = GetChannelUri(teamId, channelId) + "/members";
			
			if (query != null)
			{
				// The query's string form is appended as is, with no separator added here.
				uri += query.ToString();
			}

			// The list starts empty, so a response without recognised members yields an empty list
			// rather than null.
			List<ConversationMember> conversationMembers = new List<ConversationMember>();
				
			using (HttpRequestMessage request = new HttpRequestMessage( HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						JsonObject json;
						using (System.IO.Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							json = (JsonObject)(new JsonParser(new System.IO.StreamReader(stream)).Parse());
							if(json != null)
							{
								// Only the "value" array of this one response is read, and each
								// entry must itself be a JSON object.
								foreach(JsonObject element in json.GetArrayValues("value"))
								{
									string odataType = element.GetStringValue("@odata.type");
									
									if(odataType == "#microsoft.graph.conversationMember")
									{
										conversationMembers.Add(new ConversationMember(element));
									}
									else if(odataType == "#microsoft.graph.aadUserConversationMember")
									{
										conversationMembers.Add(new AadUserConversationMember(element));
									}
								}
							}
						}
					}
					else
					{
						// If this call returns instead of throwing, the empty list is returned.
						await ThrowGraphExceptionAsync(response, uri, null).ConfigureAwait(false);
					}
				}
			}

			return conversationMembers;
		}
	}
}
