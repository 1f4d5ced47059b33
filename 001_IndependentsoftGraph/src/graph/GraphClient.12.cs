using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, bool skipAuthorization = false)
		{
			if ((!skipAuthorization) && (OAuthToken == null || OAuthToken.AccessToken == null || (OAuthToken != null && OAuthToken.RefreshToken == null && (OAuthToken.ExpiresOn == DateTime.MinValue || DateTime.Now > OAuthToken.ExpiresOn.AddSeconds(-30)))))
			{
				await InitializeOAuthToken().ConfigureAwait(false);
			}
			else if ((!skipAuthorization) && OAuthToken != null && OAuthToken.RefreshToken != null && (OAuthToken.ExpiresOn == DateTime.MinValue || DateTime.Now > OAuthToken.ExpiresOn.AddSeconds(-30)))
			{
				await RefreshOAuthToken().ConfigureAwait(false);
			}
			
			if (OAuthToken != null && OAuthToken.AccessToken != null && (httpClient.DefaultRequestHeaders.Authorization == null || (httpClient.DefaultRequestHeaders.Authorization != null && httpClient.DefaultRequestHeaders.Authorization.Parameter != OAuthToken.AccessToken)))
			{
				httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", OAuthToken.AccessToken);
			}

			foreach(HttpHeader header in RequestHttpHeaders)
			{
				if (header != null && header.Name != null && header.Name.Length > 0)
				{
					httpClient.DefaultRequestHeaders.Remove(header.Name);
					httpClient.DefaultRequestHeaders.Add(header.Name, header.Value);
				}
			}

			HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false);

			ResponseHttpHeaders = new List<HttpHeader>();

			foreach (var header in response.Headers)
			{
				ResponseHttpHeaders.Add(new HttpHeader(header.Key, String.Join(" ", header.Value)));
			}

			return response;
		}

        public Task<DriveItem> SendSharingInvitation(SharingInvitationMessage message, string sharingDriveItemPath)
        {
            return SendSharingInvitation(message, sharingDriveItemPath, (ResourceId)null);
        }

        public async Task<DriveItem> SendSharingInvitation(SharingInvitationMessage message, string sharingDriveItemPath, ResourceId userId)
        {
            return await SendSharingInvitationInternal(message, sharingDriveItemPath, userId).ConfigureAwait(false);
        }

        private async Task<DriveItem> SendSharingInvitationInternal(SharingInvitationMessage message, string sharingDriveItemPath, ResourceId userId)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            if (sharingDriveItemPath == null)
            {
                throw new ArgumentNullException(nameof(sharingDriveItemPath));
            }

            string link = GetResourceLink(userId, sharingDriveItemPath) + ":/microsoft.graph.invite";

            string json = message.ToCreateJson();

            DriveItem result = null;

            using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, link))
            {
                httpRequestMessage.Content = new StringContent(json, RequestEncoding, "application/json");

                using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
                {
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            JsonObject jsonObject = (JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            if (jsonObject != null)
                            {
                                result = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        await ValidateResponse(httpResponseMessage, link, json).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

		public Task<MailboxSettings> SetMailboxSettings(MailboxSettings setting)
		{
			return SetMailboxSettings(setting, new UserId());
		}

		public Task<MailboxSettings> SetMailboxSettings(MailboxSettings setting, string userId)
		{
			return SetMailboxSettings(setting, new UserId(userId));
		}

		public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings setting, UserId userId)
		{
			return await UpdateMailboxSettings(setting, userId).ConfigureAwait(false);
		}
	}
}
