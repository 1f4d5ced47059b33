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
			string url = _serviceRootUrl + "/servicePrincipals/" + servicePrincipalId + "/" + serviceProvisioningErrorId + "/servicePrincipalProvisioningErrors/serviceProvisioningError";
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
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
			string url = _serviceRootUrl + (impersonationUser != null ? impersonationUser.Path : "") + "/sites/" + siteId + "/lists" + "/" + listId + "/items/" + itemId;
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
		}
	}
}
