/*
 * Fetches a user's reminders within a time window, and the details of one room, from the Graph
 * service. Each call builds a GET URL from _serviceRootUrl, sends it through SendAsync and parses
 * the JSON body into model objects. Each public method passes its work to a private Internal
 * method, and the string userId overload wraps the value in a UserId first. On a non-success
 * status the response goes to OnRequestError, and the method then returns an empty list or null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net.Http;
using System.Globalization;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a Microsoft Graph client.
	/// </summary>
	public partial class GraphClient
	{
		/// <summary>
		/// Sends a remind view
		/// </summary>
		/// <param name="startDate">State date</param>
		/// <param name="endDate">End date</param>
		/// <param name="userId">User</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<IList<Reminder>> GetReminderView(DateTime startDate, DateTime endDate, string userId)
		{
			return await GetReminderView(startDate, endDate, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Sends a remind view
		/// </summary>
		/// <param name="startDate">State date</param>
		/// <param name="endDate">End date</param>
		/// <param name="user">User</param>
		/// <returns>A task that represents the asynchronous operation.</returns>
		public async Task<IList<Reminder>> GetReminderView(DateTime startDate, DateTime endDate, UserId user)
		{
			return await GetReminderViewInternal(startDate, endDate, user).ConfigureAwait(false);
		}

		private async Task<IList<Reminder>> GetReminderViewInternal(DateTime startDate, DateTime endDate, UserId user)
		{
			// The round-trip "o" format with the invariant culture keeps the timestamp text the
			// same whatever the current culture is, and the DateTime Kind decides whether an
			// offset or Z is written.
			string startDateString = startDate.ToString("o", CultureInfo.InvariantCulture);
			string endDateString = endDate.ToString("o", CultureInfo.InvariantCulture);

			// The two timestamps are placed inside single quotes as parameters of the reminderView
			// function, and user.Path supplies the user segment of the URL.
			string requestUri = _serviceRootUrl + user.Path + "/reminderView(StartDateTime='" + startDateString + "',EndDateTime='" + endDateString + "')";
			IList<Reminder> list = new List<Reminder>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject value = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (value != null)
							{
								// Each element of the "value" array becomes one Reminder, so an
								// empty array leaves the list empty.
								foreach (JsonObject jsonObject in value.GetArrayValues("value"))
								{
									list.Add(new Reminder(jsonObject));
								}
							}
						}
					}
					else
					{
						await OnRequestError(response, requestUri, null).ConfigureAwait(false);
					}
				}
			}

			// The list is never null; callers get an empty list when the request failed or the
			// body parsed to null.
			return list;
		}

		/// <summary>
		/// Gets room details.
		/// </summary>
		/// <param name="id">Room.</param>
		/// <returns>Room</returns>
		public async Task<Room> GetRoom(string id)
		{
			return await GetRoomInternal(id).ConfigureAwait(false);
		}

		private async Task<Room> GetRoomInternal(string id)
		{
			// Only null is rejected; an empty string is appended to the URL as it stands.
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			string requestUri = _serviceRootUrl + "/places/" + id;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, requestUri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								return new Room(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, requestUri, null).ConfigureAwait(false);
					}
				}
			}

			// This is reached after a failed request or a null parse result.
			return null;
		}
	}
}
