/*
 * Sends a sharing invitation for a drive item addressed by path, and updates mailbox settings.
 * Every invitation overload funnels into one private method that builds the invite URL, posts the
 * message's JSON and turns a successful response into a DriveItem. The mailbox-settings overloads
 * wrap their user argument in a UserId and hand off to UpdateMailboxSettings.
 */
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
        public Task<DriveItem> SendSharingInvitation(SharingInvitationMessage message, string sharingDriveItemPath)
        {
            // The null cast picks the ResourceId overload, so the URL falls back to the "/me"
            // drive.
            return SendSharingInvitation(message, sharingDriveItemPath, (ResourceId)null);
        }

        public async Task<DriveItem> SendSharingInvitation(SharingInvitationMessage message, string sharingDriveItemPath, ResourceId userId)
        {
            return await SendSharingInvitationInternal(message, sharingDriveItemPath, userId).ConfigureAwait(false);
        }

        private async Task<DriveItem> SendSharingInvitationInternal(SharingInvitationMessage message, string sharingDriveItemPath, ResourceId userId)
        {
            // Both arguments are checked before any URL is built or request sent.
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            if (sharingDriveItemPath == null)
            {
                throw new ArgumentNullException(nameof(sharingDriveItemPath));
            }

            // For example, with userId null and path "Docs/a.txt" the link is _serviceRootUrl +
            // "/me/drive/root:/Docs/a.txt:/microsoft.graph.invite".
            string link = _serviceRootUrl + (userId != null ? userId.Path : "/me") + "/drive/root:/" + sharingDriveItemPath + ":/microsoft.graph.invite";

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
                            // The response body is parsed straight from the stream and cast to a
                            // JsonObject.
                            JsonObject jsonObject = (JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

                            // If the parser yields null, result stays null and null is returned.
                            if (jsonObject != null)
                            {
                                result = new DriveItem(jsonObject);
                            }
                        }
                    }
                    else
                    {
                        // Failures go to OnRequestError with the link and request body; if it
                        // returns, the method returns null.
                        await OnRequestError(httpResponseMessage, link, json).ConfigureAwait(false);
                    }
                }
            }

            return result;
        }

		public Task<MailboxSettings> SetMailboxSettings(MailboxSettings setting)
		{
			// With no user given, a default-constructed UserId is passed on.
			return SetMailboxSettings(setting, new UserId());
		}

		public Task<MailboxSettings> SetMailboxSettings(MailboxSettings setting, string userId)
		{
			return SetMailboxSettings(setting, new UserId(userId));
		}

		public async Task<MailboxSettings> SetMailboxSettings(MailboxSettings setting, UserId userId)
		{
			// The actual request is made by UpdateMailboxSettings.
			return await UpdateMailboxSettings(setting, userId).ConfigureAwait(false);
		}
	}
}
