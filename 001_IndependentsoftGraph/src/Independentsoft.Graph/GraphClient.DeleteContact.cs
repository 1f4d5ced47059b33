/*
 * Deletes a contact or a drive item by sending an HTTP DELETE request. Each public overload passes
 * its arguments to a private core method. The core method rejects a null id and builds the URL
 * from _serviceRootUrl, a path prefix and the id. It then sends the request through SendAsync and
 * passes any non-success response to OnRequestError.
 */
using Independentsoft.Graph.Users;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		//DELETE /user/contacts/{id}
		public async Task DeleteContact(string contactId)
		{
			await DeleteContact(contactId, new UserId()).ConfigureAwait(false);
		}

		//DELETE /users/{id|userPrincipalName}/contacts/{id}
		public async Task DeleteContact(string contactId, string userId)
		{
			await DeleteContact(contactId, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task DeleteContact(string contactId, UserId userId)
		{
			await DeleteContactCore(contactId, userId).ConfigureAwait(false);
		}

		//DELETE /user/contacts/{id}
		private async Task DeleteContactCore(string contactId, UserId userId)
		{
			if (contactId == null)
			{
				throw new ArgumentNullException(nameof(contactId));
			}

			// The userId's Path forms the segment between the service root and "/contacts/", and
			// contactId is appended as given.
			string requestPath = _serviceRootUrl + userId.Path + "/contacts/" + contactId;

			using (var request = new HttpRequestMessage(HttpMethod.Delete, requestPath))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						// A success status returns without reading the response body.
						await OnRequestError(response, requestPath, null).ConfigureAwait(false);
					}
				}
			}
		}

		//DELETE /drive/items/{id}
		public async Task DeleteDriveItem(string itemId)
		{
			await DeleteDriveItem(itemId, null).ConfigureAwait(false);
		}

		//DELETE /drive/items/{id}?if-match={etag}
		public async Task DeleteDriveItem(string itemId, ResourceId eTag)
		{
			await DeleteDriveItemCore(itemId, eTag).ConfigureAwait(false);
		}

		//DELETE /drive/items/{id}
		private async Task DeleteDriveItemCore(string itemId, ResourceId eTag)
		{
			if (itemId == null)
			{
				throw new ArgumentNullException(nameof(itemId));
			}

			// A null eTag gives the prefix "/me", so itemId "abc" yields _serviceRootUrl +
			// "/me/drive/items/abc". A non-null eTag supplies its own Path in place of "/me".
			string requestPath = _serviceRootUrl + (eTag != null ? eTag.Path : "/me") + "/drive/items/" + itemId;

			using (var request = new HttpRequestMessage(HttpMethod.Delete, requestPath))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, requestPath, null).ConfigureAwait(false);
					}
				}
			}
		}
	}
}
