/*
 * Creates, reads, updates and deletes Teams online meetings for a user. Each method builds a
 * relative REST path by putting escaped ids into a constant template. The shared helpers GetAsync,
 * PostAsync, PatchAsync and DeleteAsync resolve that path against _serviceRootUrl and send it
 * through SendAsync. Responses carrying a meeting go to ToOnlineMeetingAsync, which owns and
 * disposes the response, reports a failure status to OnRequestError and parses the body. An update
 * first resolves the meeting id, searching by joinWebUrl when the object has none.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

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
			// Escaping stops characters such as '/' or '?' in the user id from changing the path
			// structure; an id of "me" passes through unchanged.
			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId.Value));

			var response = await PostAsync(path, onlineMeeting).ConfigureAwait(false);
			return await ToOnlineMeetingAsync(response).ConfigureAwait(false);
		}
		private async Task<Teams.OnlineMeeting> UpdateOnlineMeetingCore(Teams.OnlineMeeting onlineMeeting, System.Collections.Generic.IList<string>? propertyNames, Users.UserId userId)
		{
			return await UpdateOnlineMeeting(onlineMeeting, userId.Value, propertyNames).ConfigureAwait(false);
		}
		private async Task<Teams.OnlineMeeting> UpdateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, string userId, System.Collections.Generic.IList<string>? propertyNames)
		{
			const string PATH = "/v1.0/users/{user-id}/onlineMeetings/{onlineMeeting-id}";

			string path = PATH.Replace("{user-id}", Uri.EscapeDataString(userId));
			// GetOnlineMeetingIdAsync may send its own GET before the PATCH; if it finds no
			// meeting it returns null, and Uri.EscapeDataString then throws ArgumentNullException
			// before any PATCH is sent.
			path = path.Replace("{onlineMeeting-id}", Uri.EscapeDataString(await GetOnlineMeetingIdAsync(onlineMeeting, "/v1.0/users/" + Uri.EscapeDataString(userId) + "/onlineMeetings").ConfigureAwait(false))); 

			// propertyNames is passed to ToUpdateJson to shape the PATCH body, and the reply is
			// parsed into a new OnlineMeeting rather than written back into the argument.
			var response = await PatchAsync(path, onlineMeeting, propertyNames).ConfigureAwait(false);
			return await ToOnlineMeetingAsync(response).ConfigureAwait(false);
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
			// Uses the Graph "me" alias, so the meeting is looked up under the signed-in user's
			// path.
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
	

		/// <summary>
		/// The request is disposed here, but the response goes to converter undisposed, so the
		/// converter owns it. Because path starts with '/', new Uri(base, path) drops any path
		/// already in _serviceRootUrl: a root ending in "/api/" still yields "/v1.0/..." at the
		/// host root.
		/// </summary>
		private async Task<T> GetAsync<T>(string path, Func<HttpResponseMessage, Task<T>> converter)
		{
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(_serviceRootUrl), path)))
			{
				HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false);
				return await converter(response).ConfigureAwait(false);
			}
		}

		private async Task<HttpResponseMessage> PostAsync(string path, ICreatable item)
		{
			// ToCreateJson builds the POST body; the undisposed response goes back to the caller
			// to parse and dispose.
			string json = item.ToCreateJson();
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(new Uri(_serviceRootUrl), path));
			request.Content = new StringContent(json, RequestEncoding, "application/json");
			return await SendAsync(request).ConfigureAwait(false);
		}

		private async Task<HttpResponseMessage> PatchAsync(string path, IUpdatable item, System.Collections.Generic.IList<string> propertyNames)
		{
			string json = item.ToUpdateJson(propertyNames);
			HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), new Uri(new Uri(_serviceRootUrl), path));
			request.Content = new StringContent(json, RequestEncoding, "application/json");
			return await SendAsync(request).ConfigureAwait(false);
		}

		private async Task DeleteAsync(string path)
		{
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, new Uri(new Uri(_serviceRootUrl), path)))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						// The failure is reported with the absolute request URI; on success the
						// body is never read and the response is disposed.
						await OnRequestError(response, request.RequestUri.ToString(), null).ConfigureAwait(false);
					}
				}
			}
		}

		private static async Task<Teams.OnlineMeeting> ToOnlineMeetingAsync(HttpResponseMessage response)
		{
			using (response)
			{
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, Convert.ToString(response.RequestMessage?.RequestUri), null).ConfigureAwait(false);
				}

				using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
				{
					// The JSON root is cast to JsonObject, so a body whose root is an array or a
					// scalar throws InvalidCastException.
					return new Teams.OnlineMeeting((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
				}
			}
		}

		private async Task<string> GetOnlineMeetingIdAsync(Teams.OnlineMeeting onlineMeeting, string meetingsPath)
		{
			if (onlineMeeting.Id != null)
			{
				return onlineMeeting.Id;
			}

			// Example: meetingsPath "/v1.0/users/me/onlineMeetings" becomes
			// "/v1.0/users/me/onlineMeetings?$filter=joinWebUrl eq '<escaped url>'". Escaping
			// keeps the URL's own '?', '&' and '/' inside the filter value.
			string path = meetingsPath + "?$filter=joinWebUrl eq '" + Uri.EscapeDataString(onlineMeeting.JoinWebUrl) + "'";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(_serviceRootUrl), path)))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, request.RequestUri.ToString(), null).ConfigureAwait(false);
					}

					using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						// Only the first element of the "value" array is used, because the loop
						// returns on its first pass; an empty array falls through to null.
						foreach (JsonValue item in ((JsonObject)new JsonParser(new StreamReader(stream)).Parse()).GetArrayValues("value"))
						{
							return ((JsonObject)item).GetStringValue("id");
						}
					}
				}
			}

			return null;
		}
	}
}
