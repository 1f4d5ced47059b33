using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task DeleteServiceProvisioningError(string servicePrincipalId, string serviceProvisioningErrorId)
		{
			await DeleteServiceProvisioningErrorImplementation(servicePrincipalId, serviceProvisioningErrorId).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task DeleteServiceProvisioningErrorImplementation(string servicePrincipalId, string serviceProvisioningErrorId)
		{
			if (servicePrincipalId == null)
			{
				throw new ArgumentNullException("servicePrincipalId");
			}
			if (serviceProvisioningErrorId == null)
			{
				throw new ArgumentNullException("serviceProvisioningErrorId");
			}
			string url = cmc(servicePrincipalId) + "/" + serviceProvisioningErrorId + "/servicePrincipalProvisioningErrors/serviceProvisioningError";
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using HttpResponseMessage response = await bzl(request).ConfigureAwait(continueOnCapturedContext: false);
				if (!response.IsSuccessStatusCode)
				{
					await cmn(response, url).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
		}

		public async Task DeleteMailFolder(string folderId)
		{
			await DeleteMailFolder(folderId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task DeleteMailFolder(string folderId, string userId)
		{
			await DeleteMailFolder(folderId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task DeleteMailFolder(string folderId, UserId userId)
		{
			await DeleteMailFolderImplementation(folderId, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task DeleteMailFolderImplementation(string folderId, UserId userId)
		{
			if (folderId == null)
			{
				throw new ArgumentNullException("folderId");
			}
			string url = ckz(userId, folderId);
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using HttpResponseMessage response = await bzl(request).ConfigureAwait(continueOnCapturedContext: false);
				if (!response.IsSuccessStatusCode)
				{
					await cmn(response, url).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
		}

		public async Task DeleteListItem(string siteId, string listId, string itemId)
		{
			await DeleteListItem(siteId, listId, itemId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task DeleteListItem(string siteId, string listId, string itemId, ResourceId impersonationUser)
		{
			await DeleteListItemImplementation(siteId, listId, itemId, impersonationUser).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task DeleteListItemImplementation(string siteId, string listId, string itemId, ResourceId impersonationUser)
		{
			if (itemId == null)
			{
				throw new ArgumentNullException("itemId");
			}
			if (listId == null)
			{
				throw new ArgumentNullException("listId");
			}
			if (siteId == null)
			{
				throw new ArgumentNullException("siteId");
			}
			string url = ckk(impersonationUser, siteId) + "/" + listId + "/items/" + itemId;
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using HttpResponseMessage response = await bzl(request).ConfigureAwait(continueOnCapturedContext: false);
				if (!response.IsSuccessStatusCode)
				{
					await cmn(response, url).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
		}
	}
}
