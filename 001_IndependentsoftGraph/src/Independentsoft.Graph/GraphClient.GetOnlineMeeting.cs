using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		/// <summary>
		/// Allow a participant to obtain the online meeting object.
		/// </summary>
		/// <param name="joinWebUrl">The join web URL of the specified online meeting.</param>
		/// <returns>A online meeting object.</returns>
		public async Task<OnlineMeeting> GetOnlineMeeting(string joinWebUrl)
        {
            return await GetOnlineMeeting(joinWebUrl, new UserId()).ConfigureAwait(false);
        }

		/// <summary>
		/// Allow a participant to obtain the online meeting object.
		/// </summary>
		/// <param name="joinWebUrl">The join web URL of the specified online meeting.</param>
		/// <param name="userId">The ID of the target user.</param>
		/// <returns>A online meeting object.</returns>
		public async Task<OnlineMeeting> GetOnlineMeeting(string joinWebUrl, string userId)
        {
            return await GetOnlineMeeting(joinWebUrl, new UserId(userId)).ConfigureAwait(false);
        }

		/// <summary>
		/// Allow a participant to obtain the online meeting object.
		/// </summary>
		/// <param name="joinWebUrl">The join web URL of the specified online meeting.</param>
		/// <param name="userId">Specifies the target user.</param>
		/// <returns>A online meeting object.</returns>
		public async Task<OnlineMeeting> GetOnlineMeeting(string joinWebUrl, UserId userId)
        {
            return await GetOnlineMeetingCore(joinWebUrl, userId).ConfigureAwait(false);
        }

		private async Task<OnlineMeeting> GetOnlineMeetingCore(string joinWebUrl, UserId userId)
        {
            if(joinWebUrl == null)
            {
                throw new ArgumentNullException("joinWebUrl");
            }

            string url = clf(userId) + atj.qum(21092) + joinWebUrl + atj.qum(53815);

            OnlineMeeting onlineMeeting = null;

            using HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, url);

            using HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(false);

            if (responseMessage.IsSuccessStatusCode)
            {
                using System.IO.Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false);
                onlineMeeting = new OnlineMeeting(stream, GraphConstants.XmlNamespace);
            }
            else
            {
                await OnRequestError(responseMessage, url, null).ConfigureAwait(false);
            }
            return onlineMeeting;
        }
	}
}
