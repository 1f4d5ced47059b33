/*
 * Removes Microsoft Graph resources with HTTP DELETE: a whole group, one member link of a group,
 * or one calendar event. Each public method only forwards to a private Core method. The Core
 * method rejects a null id with ArgumentNullException, builds the URL, and sends the request
 * through SendAsync. A non-success status goes to OnRequestError, and a success returns nothing.
 * The request and the response are both disposed by using blocks.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{

		public async Task DeleteGroup(string groupId)
		{
			await DeleteGroupCore(groupId).ConfigureAwait(false);
		}

		private async Task DeleteGroupCore(string groupId)
		{
			if (groupId == null)
			{
				throw new ArgumentNullException(nameof(groupId));
			}

			// The id is appended as a path segment, so groupId "abc" gives the service root plus
			// "/groups/abc".
			string url = _serviceRootUrl + "/groups/" + groupId;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						// This method adds no throw of its own here, so whether a failed delete
						// surfaces as an exception is up to OnRequestError.
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}
		}

		public async Task DeleteGroupDirectoryObjectMember(string groupId, string directoryObjectId)
		{
			await DeleteGroupDirectoryObjectMemberCore(groupId, directoryObjectId).ConfigureAwait(false);
		}

		private async Task DeleteGroupDirectoryObjectMemberCore(string groupId, string directoryObjectId)
		{
			if (groupId == null)
			{
				throw new ArgumentNullException(nameof(groupId));
			}

			if (directoryObjectId == null)
			{
				throw new ArgumentNullException(nameof(directoryObjectId));
			}

			// The trailing "/$ref" makes Graph remove only the membership link, not the directory
			// object itself; for group g and object o the path ends "/groups/g/members/o/$ref".
			string url = string.Concat(_serviceRootUrl + "/groups/" + groupId, "/members/", directoryObjectId, "/$ref");

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}
		}

		public async Task DeleteEvent(string eventId)
		{
			await DeleteEvent(eventId, new Users.UserId()).ConfigureAwait(false);
		}

		public async Task DeleteEvent(string eventId, string userId)
		{
			await DeleteEvent(eventId, new Users.UserId(userId)).ConfigureAwait(false);
		}

		public async Task DeleteEvent(string eventId, Users.UserId userId)
		{
			await DeleteEventCore(eventId, userId).ConfigureAwait(false);
		}

		private async Task DeleteEventCore(string eventId, Users.UserId userId)
		{
			if (eventId == null)
			{
				throw new ArgumentNullException(nameof(eventId));
			}

			// CreateEventsUriPath supplies the user-specific events collection path, and the event
			// id follows a single slash.
			string url = string.Concat(CreateEventsUriPath(userId), "/", eventId);

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}
		}
	}
}
