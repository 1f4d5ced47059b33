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

			string urlPath = GetUserUrlPath(userId);

			string content = mailboxSettings.ToCreateJson();

			Users.MailboxSettings result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(HttpRequestMessageMethod.Patch), urlPath))
			{
				request.Content = new StringContent(content, RequestEncoding, ContentType.JsonNoCharset);

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Users.MailboxSettings(jsonObject);
							}
						}
					}
					else
					{
						await HandleServiceException(response, urlPath, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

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

			string urlPath = GetDriveItemUrlPath(resourceId, workbookItemId) + "/workbook/worksheets/" + UrlEncoder.Encode(worksheetName) + "/charts/" + UrlEncoder.Encode(chartName) + "/setChartPosition";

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
				request.Content = new StringContent(content, RequestEncoding, ContentType.JsonNoCharset);

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await HandleServiceException(response, urlPath, content).ConfigureAwait(false);
					}
				}
			}
		}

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
    }
}
