/*
 * Sends follow and unfollow requests for a drive item to the Graph service. Each request URI joins
 * the service root, a user or resource path and the item id. Follow builds a JSON body by hand
 * from an optional name, the hidden flag and an optional time slot, while unfollow sends no body.
 * Both dispose the request and response, and both pass any non-success response to OnRequestError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public Task FollowDriveItem(string id, bool isHidden, string name, TimeSlot activeTimeSlot, UserId userId)
		{
			return SendFollowDriveItemRequest(id, isHidden, name, activeTimeSlot, userId);
		}


		private async Task SendFollowDriveItemRequest(string id, bool isHidden, string name, TimeSlot activeTimeSlot, UserId userId)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			// When userId is null, a new UserId supplies the path segment, and id is appended as
			// given.
			string requestUri = _serviceRootUrl + (userId ?? new UserId()).Path + "/drive/" + "items/" + id + "/follow";
			StringBuilder requestContent = new StringBuilder();

			// Each field fragment ends with a comma, so the optional fields can be skipped in any
			// combination.
			if (name != null)
			{
				requestContent.Append("\"name\" : \"" + name + "\",");
			}

			requestContent.Append("\"isHidden\" : " + (isHidden ? "true" : "false") + ",");

			if (activeTimeSlot != null)
			{
				requestContent.Append("\"activeTimeSlot\" : " + activeTimeSlot.ToCreateJson() + ",");
			}

			string requestContentString = requestContent.ToString();
			// Removes the comma left by the last field, so "\"isHidden\" : false," becomes
			// "\"isHidden\" : false", which is then wrapped as {"isHidden" : false}.
			requestContentString = requestContentString.TrimEnd(new char[] { ',' });

			requestContentString = "{" + requestContentString + "}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUri))
			{
				request.Content = new StringContent(requestContentString, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{

					if (!response.IsSuccessStatusCode)
					{
						// Passes the URI and the JSON that was sent along with the failed
						// response.
						await OnRequestError(response, requestUri, requestContentString).ConfigureAwait(false);
					}
				}
			}
		}


		public Task UnfollowDriveItem(string id)
		{
			// Casting null to ResourceId picks the two-argument overload, so this call does not
			// resolve back to itself.
			return UnfollowDriveItem(id, (ResourceId)null);
		}


		public Task UnfollowDriveItem(string id, ResourceId resourceId = null)
		{
			return SendUnfollowDriveItemRequest(id, resourceId);
		}


		private async Task SendUnfollowDriveItemRequest(string id, ResourceId resourceId)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			// A null resourceId falls back to a new UserId path, the same as in follow.
			string requestUri = _serviceRootUrl + (resourceId ?? new UserId()).Path + "/" + "drive/items/" + id + "/unfollow";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, requestUri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{

					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, requestUri, null).ConfigureAwait(false);
					}
				}
			}
		}
	}
}
