/*
 * Sends three Graph requests from the shared GraphClient: a PATCH of a user's mailbox settings, a
 * POST that moves a named chart on a workbook worksheet, and a POST that snoozes an event
 * reminder. Each public overload fills in absent arguments and funnels into one method that builds
 * the URL and JSON body. That method sends the request through SendAsync with the client's
 * RequestEncoding and passes any non-success response, with its URL, to OnRequestError. Only the
 * mailbox update reads a response body back.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a Graph API client.
	/// </summary>
	public partial class GraphClient
	{
		public async Task<Users.MailboxSettings> UpdateMailboxSettings(Users.MailboxSettings mailboxSettings, Users.UserId userId)
		{
			if (mailboxSettings == null)
			{
				throw new ArgumentNullException(nameof(mailboxSettings));
			}

			// The URL joins the service root, the user's path segment and "/mailboxSettings".
			string urlPath = _serviceRootUrl + userId.Path + "/mailboxSettings";

			// The body comes from the settings object's own create-JSON serialization.
			string content = mailboxSettings.ToCreateJson();

			// This stays null unless the call succeeds and the parser yields a non-null object, so
			// callers must handle a null result, including when OnRequestError returns normally.
			Users.MailboxSettings result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), urlPath))
			{
				request.Content = new StringContent(content, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The parsed root is cast to JsonObject, so a response whose root is
							// not a JSON object raises an InvalidCastException here.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Users.MailboxSettings(jsonObject);
							}
						}
					}
					else
					{
						// Passes null as the body argument, while the other two requests forward
						// the content they sent.
						await OnRequestError(response, urlPath, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// These overloads supply null for endCell, resourceId or both, and null reaches
		/// GetDriveItemRequestUrl as-is.
		/// </summary>
		public async Task SetWorkbookChartPosition(string workbookItemId, string worksheetName, string chartName, string startCell)
		{
			await SetWorkbookChartPosition(workbookItemId, worksheetName, chartName, startCell, (string)null, (ResourceId)null).ConfigureAwait(false);
		}

		public async Task SetWorkbookChartPosition(string workbookItemId, string worksheetName, string chartName, string startCell, string endCell)
		{
			await SetWorkbookChartPosition(workbookItemId, worksheetName, chartName, startCell, endCell, (ResourceId)null).ConfigureAwait(false);
		}

		public async Task SetWorkbookChartPosition(string workbookItemId, string worksheetName, string chartName, string startCell, ResourceId resourceId)
		{
			await SetWorkbookChartPosition(workbookItemId, worksheetName, chartName, startCell, (string)null, resourceId).ConfigureAwait(false);
		}

		public async Task SetWorkbookChartPosition(string workbookItemId, string worksheetName, string chartName, string startCell, string endCell, ResourceId resourceId)
		{
			await SetWorkbookChartPositionInternal(workbookItemId, worksheetName, chartName, startCell, endCell, resourceId).ConfigureAwait(false);
		}

		private async Task SetWorkbookChartPositionInternal(string workbookItemId, string worksheetName, string chartName, string startCell, string endCell, ResourceId resourceId)
		{
			if (workbookItemId == null)
			{
				throw new ArgumentNullException(nameof(workbookItemId));
			}

			if (worksheetName == null)
			{
				throw new ArgumentNullException(nameof(worksheetName));
			}

			if (chartName == null)
			{
				throw new ArgumentNullException(nameof(chartName));
			}

			if (startCell == null)
			{
				throw new ArgumentNullException(nameof(startCell));
			}

			// Worksheet and chart names are percent-escaped, so a name like "Q1 Sales" becomes
			// "Q1%20Sales"; workbookItemId is handled by GetDriveItemRequestUrl.
			string urlPath = GetDriveItemRequestUrl(resourceId, workbookItemId) + "/workbook/worksheets/" + Uri.EscapeDataString(worksheetName) + "/charts/" + Uri.EscapeDataString(chartName) + "/setPosition";

			// Cell values are concatenated verbatim, and whichever branch runs closes the opening
			// quote: startCell "A1" with endCell "D10" gives {"startCell":"A1","endCell":"D10"},
			// and with no endCell it gives {"startCell":"A1"}.
			string content = "{\"startCell\":\"" + startCell;

			if (endCell != null)
			{
				content += "\",\"endCell\":\"" + endCell + "\"}";
			}
			else
			{
				content += "\"}";
			}

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, urlPath))
			{
				request.Content = new StringContent(content, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, urlPath, content).ConfigureAwait(false);
					}
				}
			}
		}

		/// <summary>
		/// Without a user argument a default-constructed UserId is used; the string overload wraps
		/// its argument in a UserId.
		/// </summary>
		public async Task SnoozeReminder(string reminderId, DateTimeTimeZone newReminderTime)
		{
			await SnoozeReminder(reminderId, newReminderTime, new Users.UserId()).ConfigureAwait(false);
		}

		public async Task SnoozeReminder(string reminderId, DateTimeTimeZone newReminderTime, string userId)
		{
			await SnoozeReminder(reminderId, newReminderTime, new Users.UserId(userId)).ConfigureAwait(false);
		}

		public async Task SnoozeReminder(string reminderId, DateTimeTimeZone newReminderTime, Users.UserId userId)
		{
			await SnoozeReminderInternal(reminderId, newReminderTime, userId).ConfigureAwait(false);
		}

		private async Task SnoozeReminderInternal(string reminderId, DateTimeTimeZone newReminderTime, Users.UserId userId)
		{
			if (reminderId == null)
			{
				throw new ArgumentNullException(nameof(reminderId));
			}

			if (newReminderTime == null)
			{
				throw new ArgumentNullException(nameof(newReminderTime));
			}

			// reminderId goes into the path unescaped, unlike the worksheet and chart names above.
			string urlPath = _serviceRootUrl + userId.Path + "/events/" + reminderId + "/snoozeReminder";

			// The reminder time is nested as an object under newReminderTime, using its own
			// create-JSON form.
			string content = "{\"newReminderTime\":" + newReminderTime.ToCreateJson() + "}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, urlPath))
			{
				request.Content = new StringContent(content, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					// A successful call returns nothing to the caller; only a failure reaches
					// OnRequestError, together with the body that was sent.
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, urlPath, content).ConfigureAwait(false);
					}
				}
			}
		}
    }
}
