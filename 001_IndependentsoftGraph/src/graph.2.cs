using System;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<Teams.OnlineMeeting> CreateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, Users.UserId userId)
		{
			return await CreateOnlineMeetingCore(onlineMeeting, userId).ConfigureAwait(false);
		}
		private async Task<Teams.OnlineMeeting> CreateOnlineMeetingCore(Teams.OnlineMeeting onlineMeeting, Users.UserId userId)
		{
			const string PATH = "/v1.0/users/{user-id}/onlineMeetings";
			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId.Value));

			var response = await PostAsync(path, onlineMeeting).ConfigureAwait(false);
			return await ToOnlineMeetingAsync(response).ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> UpdateOnlineMeeting(Teams.OnlineMeeting onlineMeeting)
		{
			return await UpdateOnlineMeeting(onlineMeeting, "me", null).ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> UpdateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, System.Collections.Generic.IList<string> propertyNames)
		{
			return await UpdateOnlineMeeting(onlineMeeting, "me", propertyNames).ConfigureAwait(false);
		}
		public async Task<Teams.OnlineMeeting> UpdateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, string userId)
		{
			return await UpdateOnlineMeeting(onlineMeeting, userId, null).ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> UpdateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, Users.UserId userId)
		{
			return await UpdateOnlineMeetingCore(onlineMeeting, null, userId).ConfigureAwait(false);
		}
		public async Task<Teams.OnlineMeeting> UpdateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, System.Collections.Generic.IList<string> propertyNames, Users.UserId userId)
		{
			return await UpdateOnlineMeetingCore(onlineMeeting, propertyNames, userId).ConfigureAwait(false);
		}
		private async Task<Teams.OnlineMeeting> UpdateOnlineMeetingCore(Teams.OnlineMeeting onlineMeeting, System.Collections.Generic.IList<string>? propertyNames, Users.UserId userId)
		{
			return await UpdateOnlineMeeting(onlineMeeting, userId.Value, propertyNames).ConfigureAwait(false);
		}
		private async Task<Teams.OnlineMeeting> UpdateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, string userId, System.Collections.Generic.IList<string>? propertyNames)
		{
			const string PATH = "/v1.0/users/{user-id}/onlineMeetings/{onlineMeeting-id}";

			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId));
			path = path.Replace("{onlineMeeting-id}", Uri.EscapeDataString(await GetOnlineMeetingIdAsync(onlineMeeting).ConfigureAwait(false))); 

			var response = await PatchAsync(path, onlineMeeting, propertyNames).ConfigureAwait(false);
			return await ToOnlineMeetingAsync(response).ConfigureAwait(false);
		}

		public async Task DeleteOnlineMeeting(string onlineMeetingId)
		{
			await DeleteOnlineMeeting(onlineMeetingId, "me").ConfigureAwait(false);
		}
		public async Task DeleteOnlineMeeting(string onlineMeetingId, string userId)
		{
			const string PATH = "/v1.0/users/{user-id}/onlineMeetings/{onlineMeeting-id}";
			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId));
			path = path.Replace("{onlineMeeting-id}", Uri.EscapeDataString(onlineMeetingId));

			await DeleteAsync(path).ConfigureAwait(false);
		}
		public async Task DeleteOnlineMeeting(string onlineMeetingId, Users.UserId userId)
		{
			await DeleteOnlineMeetingCore(onlineMeetingId, userId).ConfigureAwait(false);
		}
		private async Task DeleteOnlineMeetingCore(string onlineMeetingId, Users.UserId userId)
		{
			const string PATH = "/v1.0/users/{user-id}/onlineMeetings/{onlineMeeting-id}";
			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId.Value));
			path = path.Replace("{onlineMeeting-id}", Uri.EscapeDataString(onlineMeetingId));

			await DeleteAsync(path).ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> GetOnlineMeeting(string onlineMeetingId)
		{
			return await GetOnlineMeeting(onlineMeetingId, "me").ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> GetOnlineMeeting(string onlineMeetingId, string userId)
		{
			const string PATH = "/v1.0/users/{user-id}/onlineMeetings/{onlineMeeting-id}";

			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId));
			path = path.Replace("{onlineMeeting-id}", Uri.EscapeDataString(onlineMeetingId));

			return await GetAsync(path, ToOnlineMeetingAsync).ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> GetOnlineMeeting(string onlineMeetingId, Users.UserId userId)
		{
			return await GetOnlineMeetingCore(onlineMeetingId, userId).ConfigureAwait(false);
		}
		private async Task<Teams.OnlineMeeting> GetOnlineMeetingCore(string onlineMeetingId, Users.UserId userId)
		{
			const string PATH = "/v1.0/users/{user-id}/onlineMeetings/{onlineMeeting-id}";

			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId.Value));
			path = path.Replace("{onlineMeeting-id}", Uri.EscapeDataString(onlineMeetingId));

			return await GetAsync(path, ToOnlineMeetingAsync).ConfigureAwait(false);
		}
	}
}
