/*
 * Deletes one provisioning error under a service principal with an HTTP DELETE: the public method
 * awaits a private implementation that checks both ids, builds the URL from the shared service
 * root, sends it through SendAsync and passes any non-success response to OnRequestError.
 */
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
			// Only null is rejected, before any request is made; empty ids still go into the URL.
			if (servicePrincipalId == null)
			{
				throw new ArgumentNullException("servicePrincipalId");
			}
			if (serviceProvisioningErrorId == null)
			{
				throw new ArgumentNullException("serviceProvisioningErrorId");
			}
			string url = _serviceRootUrl + "/servicePrincipals/" + servicePrincipalId + "/servicePrincipalProvisioningErrors/" + serviceProvisioningErrorId;
			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Delete, url))
			{
				using HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false);
				// On success nothing is read from the response.
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, url, null).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
		}

	}
}
