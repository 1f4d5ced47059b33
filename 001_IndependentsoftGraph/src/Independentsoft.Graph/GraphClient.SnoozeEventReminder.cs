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

			string requestUri = CreateEventsUriPath(userId) + "('" + id + "')/snoozeReminder";

			string requestBody = "{" + JsonWriter.CreatableObjectProperty(nameof(newReminderTime), newReminderTime).TrimEnd(',') + "}";

			HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, requestUri);

			try
			{
				requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (!responseMessage.IsSuccessStatusCode)
					{
						await OnRequestError(responseMessage, requestUri, requestBody).ConfigureAwait(false);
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
	}
}
