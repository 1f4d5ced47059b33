/*
 * Lists Teams channels for a team and chats for a user. Most overloads funnel into one method per
 * resource that builds a relative path from an escaped id and appends an optional query. That
 * method then passes the path to GetAsync with ToTeamChannelsAsync or ToTeamChatsAsync as the
 * converter.
 */
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<Teams.Channel>> GetTeamChannels(string teamId)
		{
			return await GetTeamChannels(teamId, null).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Channel>> GetTeamChannels(string teamId, QueryOptions.Query? query)
		{
			return await GetTeamChannelsCore(teamId, query).ConfigureAwait(false);
		}

		private async Task<IList<Teams.Channel>> GetTeamChannelsCore(string teamId, QueryOptions.Query? query)
		{
			const string PATH = "/v1.0/teams/{team-id}/channels";

			string path = PATH.Replace("{team-id}", Uri.EscapeDataString(teamId));

			// A null query adds nothing, because string concatenation treats null as empty;
			// otherwise the query's ToString result is appended as is.
			path += query;

			return await GetAsync(path, ToTeamChannelsAsync).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Chat>> GetChats()
		{
			return await GetChats("me", null).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Chat>> GetChats(QueryOptions.Query? query)
		{
			return await GetChats("me", query).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Chat>> GetChats(string? userId)
		{
			return await GetChats(userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Chat>> GetChats(string? userId, QueryOptions.Query? query)
		{
			const string PATH = "/v1.0/users/{user-id}/chats";

			// A null string userId falls back to the "me" alias, so it reaches the same path as
			// GetChats().
			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId ?? "me"));

			path += query;

			return await GetAsync(path, ToTeamChatsAsync).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Chat>> GetChats(Users.UserId userId)
		{
			return await GetChats(userId, null).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Chat>> GetChats(Users.UserId userId, QueryOptions.Query? query)
		{
			return await GetChatsCore(userId, query).ConfigureAwait(false);
		}

		private async Task<IList<Teams.Chat>> GetChatsCore(Users.UserId userId, QueryOptions.Query? query)
		{
			return await GetChats(userId.Value, query).ConfigureAwait(false);
		}

		public async Task<IList<Teams.Channel>> GetAllChannels(string teamId)
		{
			// Unlike GetTeamChannels, this reads the beta endpoint and takes no query, so this
			// method cannot filter its results.
			const string PATH = "/beta/teams/{team-id}/allChannels";

			string path = PATH.Replace("{team-id}", Uri.EscapeDataString(teamId));

			return await GetAsync(path, ToTeamChannelsAsync).ConfigureAwait(false);
		}
	}
}
