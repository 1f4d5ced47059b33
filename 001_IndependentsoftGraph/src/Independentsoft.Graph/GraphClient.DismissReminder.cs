using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Gets the availability of the users to schedule a meeting.
		/// </summary>
		/// <param name="attendees">A collection of attendees to book the meeting for.</param>
		/// <param name="timeConstraint">The time range in which the meeting should take place.</param>
		/// <returns>Suggested meeting times.</returns>
		public async Task<MeetingTimeSuggestionsResult> FindMeetingTimes(IList<Attendee> attendees, TimeConstraint timeConstraint)
		{
			return await FindMeetingTimes(attendees, timeConstraint, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Dismisses the reminder of the specified event of the current user.
		/// </summary>
		/// <param name="id">Event identifier.</param>
		public async Task DismissReminder(string id)
		{
			await DismissReminder(id, new UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Dismisses the reminder of the specified event of the specified user.
		/// </summary>
		/// <param name="id">Event identifier.</param>
		/// <param name="userId">User identifier.</param>
		public async Task DismissReminder(string id, string userId)
		{
			await DismissReminder(id, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Dismisses the reminder of the specified event of the specified user.
		/// </summary>
		/// <param name="id">Event identifier.</param>
		/// <param name="userId">User identifier.</param>
		public async Task DismissReminder(string id, UserId userId)
		{
			await DismissReminderInternal(id, userId).ConfigureAwait(false);
		}

		private async Task DismissReminderInternal(string id, UserId userId)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			string uri = CreateEventsUriPath(userId) + "(\'" + id + "\')/dismissReminder";
			
			using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				using (HttpResponseMessage httpResponse = await SendAsync(httpRequest).ConfigureAwait(false))
				{
					if (!httpResponse.IsSuccessStatusCode)
					{					
						await OnRequestError(httpResponse, uri, null).ConfigureAwait(false);
					}
				}
			}
		}
	}
}
