using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Postpones a reminder of an event until a new time.
		/// </summary>
		/// <param name="id">Event identifier.</param>
		/// <param name="newReminderTime">The new date and time to trigger the reminder.</param>
		/// <param name="userId">User Id or email address of the calendar owner. For delegate scenarios, the user Id of the delegate must be specified.</param>
		public async Task SnoozeEventReminder(string id, DateTimeTimeZone newReminderTime, Users.UserId userId)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			if (newReminderTime == null)
			{
				throw new ArgumentNullException(nameof(newReminderTime));
			}

			string requestUri = GetEventsUrl(userId) + "(" + id + ")/snoozeReminder";

			string requestBody = "{" + Utility.ToJson(nameof(newReminderTime), newReminderTime) + "}";

			HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri);

			try
			{
				requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

				using (HttpResponseMessage responseMessage = await GetResponseAsync(requestMessage).ConfigureAwait(false))
				{
					if (!responseMessage.IsSuccessStatusCode)
					{
						await CheckResponseAsync(responseMessage, requestUri, requestBody).ConfigureAwait(false);
					}
				}
			}
			finally
			{
				if (requestMessage != null)
				{
					requestMessage.Dispose();
				}
			}
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
		public async Task TentativelyAcceptEvent(string id)
		{
			await TentativelyAcceptEvent(id, true).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="timeSlot">The date, time, and time zone that the responder proposes as an alternate time.</param>
		public async Task TentativelyAcceptEvent(string id, TimeSlot timeSlot)
		{
			await TentativelyAcceptEvent(id, true, (string)null, timeSlot).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="notifyOrganizer">Use false if the organizer does not need a notification of the response or true otherwise.</param>
		public async Task TentativelyAcceptEvent(string id, bool notifyOrganizer)
		{
			await TentativelyAcceptEvent(id, notifyOrganizer, new Users.UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="notifyOrganizer">Use false if the organizer does not need a notification of the response or true otherwise.</param>
        /// <param name="comment">Message body to be sent with the response</param>
		public async Task TentativelyAcceptEvent(string id, bool notifyOrganizer, string comment)
		{
			await TentativelyAcceptEvent(id, notifyOrganizer, comment, (TimeSlot)null, new Users.UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="notifyOrganizer">Use false if the organizer does not need a notification of the response or true otherwise.</param>
        /// <param name="timeSlot">The date, time, and time zone that the responder proposes as an alternate time.</param>
		public async Task TentativelyAcceptEvent(string id, bool notifyOrganizer, TimeSlot timeSlot)
		{
			await TentativelyAcceptEvent(id, notifyOrganizer, (string)null, timeSlot).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="userId">User Id or email address of the calendar owner. For delegate scenarios, the user Id of the delegate must be specified.</param>
		public async Task TentativelyAcceptEvent(string id, Users.UserId userId)
		{
			await TentativelyAcceptEvent(id, true, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="timeSlot">The date, time, and time zone that the responder proposes as an alternate time.</param>
        /// <param name="userId">User Id or email address of the calendar owner. For delegate scenarios, the user Id of the delegate must be specified.</param>
		public async Task TentativelyAcceptEvent(string id, TimeSlot timeSlot, Users.UserId userId)
		{
			await TentativelyAcceptEvent(id, true, (string)null, timeSlot, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="notifyOrganizer">Use false if the organizer does not need a notification of the response or true otherwise.</param>
        /// <param name="comment">Message body to be sent with the response</param>
        /// <param name="timeSlot">The date, time, and time zone that the responder proposes as an alternate time.</param>
		public async Task TentativelyAcceptEvent(string id, bool notifyOrganizer, string comment, TimeSlot timeSlot)
		{
			await TentativelyAcceptEvent(id, notifyOrganizer, comment, timeSlot, new Users.UserId()).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="notifyOrganizer">Use false if the organizer does not need a notification of the response or true otherwise.</param>
        /// <param name="userId">User Id or email address of the calendar owner. For delegate scenarios, the user Id of the delegate must be specified.</param>
		public async Task TentativelyAcceptEvent(string id, bool notifyOrganizer, Users.UserId userId)
		{
			await TentativelyAcceptEvent(id, notifyOrganizer, (string)null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="notifyOrganizer">Use false if the organizer does not need a notification of the response or true otherwise.</param>
        /// <param name="comment">Message body to be sent with the response</param>
        /// <param name="userId">User Id or email address of the calendar owner. For delegate scenarios, the user Id of the delegate must be specified.</param>
		public async Task TentativelyAcceptEvent(string id, bool notifyOrganizer, string comment, Users.UserId userId)
		{
			await TentativelyAcceptEvent(id, notifyOrganizer, comment, (TimeSlot)null, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Accepts a pending invitation to attend a meeting.
		/// </summary>
		/// <param name="id">Event identifier.</param>
        /// <param name="notifyOrganizer">Use false if the organizer does not need a notification of the response or true otherwise.</param>
        /// <param name="timeSlot">The date, time, and time zone that the responder proposes as an alternate time.</param>
        /// <param name="userId">User Id or email address of the calendar owner. For delegate scenarios, the user Id of the delegate must be specified.</param>
		public async Task TentativelyAcceptEvent(string id, bool notifyOrganizer, TimeSlot timeSlot, Users.UserId userId)
		{
			await TentativelyAcceptEvent(id, notifyOrganizer, (string)null, timeSlot, userId).ConfigureAwait(false);
		}
	}
}
