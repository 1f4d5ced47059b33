/*
 * Creates Teams online meetings and Outlook categories for a user by POSTing each object's
 * creation JSON and turning the JSON reply into a new object of the same type. Each resource has
 * three public overloads that build a Users.UserId and funnel into one private core method. The
 * core methods share the same sequence: check the argument, build the URL, serialize, send, then
 * parse or hand off the failure.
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
		/// <summary>
		/// Passes a UserId built with no arguments, so the URL comes from whatever
		/// GetOnlineMeetingsUrl produces for that default.
		/// </summary>
		public async Task<Teams.OnlineMeeting> CreateOnlineMeeting(Teams.OnlineMeeting onlineMeeting)
		{
			return await CreateOnlineMeeting(onlineMeeting, new Users.UserId()).ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> CreateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, string userId)
		{
			return await CreateOnlineMeeting(onlineMeeting, new Users.UserId(userId)).ConfigureAwait(false);
		}

		public async Task<Teams.OnlineMeeting> CreateOnlineMeeting(Teams.OnlineMeeting onlineMeeting, Users.UserId userId)
		{
			return await CreateOnlineMeetingCore(onlineMeeting, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Returns null when the reply parses to null, or when ProcessErrorResponse returns instead
		/// of throwing.
		/// </summary>
		private async Task<Teams.OnlineMeeting> CreateOnlineMeetingCore(Teams.OnlineMeeting onlineMeeting, Users.UserId userId)
		{
			// The check runs before any URL, JSON or request is built, so a null meeting never
			// reaches the network.
			if (onlineMeeting == null)
			{
				throw new ArgumentNullException(StringResources.Get(19183));
			}

			string url = GetOnlineMeetingsUrl(userId);
			string json = onlineMeeting.ToCreateJson();
			Teams.OnlineMeeting result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, StringResources.Get(20516));

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// A null parse result passes through the cast and is filtered below,
							// but any non-object JSON value makes the cast throw
							// InvalidCastException.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Teams.OnlineMeeting(jsonObject);
							}
						}
					}
					else
					{
						// The request URL and the JSON that was sent are passed along with the
						// response, so the failure can be tied to the request that caused it.
						await ProcessErrorResponse(response, url, json).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category)
		{
			return await CreateOutlookCategory(category, new Users.UserId()).ConfigureAwait(false);
		}

		public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, string userId)
		{
			return await CreateOutlookCategory(category, new Users.UserId(userId)).ConfigureAwait(false);
		}

		public async Task<OutlookCategory> CreateOutlookCategory(OutlookCategory category, Users.UserId userId)
		{
			return await CreateOutlookCategoryCore(category, userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Same flow as CreateOnlineMeetingCore, differing only in the URL builder, argument name
		/// and result type.
		/// </summary>
		private async Task<OutlookCategory> CreateOutlookCategoryCore(OutlookCategory category, Users.UserId userId)
		{
			if (category == null)
			{
				throw new ArgumentNullException(StringResources.Get(19197));
			}

			string url = GetOutlookCategoriesUrl(userId);
			string json = category.ToCreateJson();
			OutlookCategory result = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, StringResources.Get(20516));

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new OutlookCategory(jsonObject);
							}
						}
					}
					else
					{
						await ProcessErrorResponse(response, url, json).ConfigureAwait(false);
					}
				}
			}

			return result;
		}
    }
}
