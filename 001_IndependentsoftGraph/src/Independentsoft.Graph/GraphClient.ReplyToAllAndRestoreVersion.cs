/*
 * Sends reply-all and reply requests for a mail message, and restores a drive item version. The
 * ReplyToAll overloads fill the missing comment, message or sender and pass through the
 * five-argument ReplyToAll into ReplyToAllInternal. That method and ReplyInternal differ only in
 * the path suffix: each builds a JSON body by string concatenation and POSTs it through SendAsync.
 * The RestoreDriveItemVersion overloads forward to RestoreDriveItemVersionInternal.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Cells;
using Independentsoft.Graph.Columns;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.DeviceManagement;
using Independentsoft.Graph.Drives;
using Independentsoft.Graph.DriveUpload;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Identity;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Permissions;
using Independentsoft.Graph.Security;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Sites.Lists;
using Independentsoft.Graph.Tables;
using Independentsoft.Graph.Teams;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;
using Independentsoft.Graph.Worksheets;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Uses a newly constructed UserId as the sender, so GetUserPath receives a default UserId
		/// rather than null.
		/// </summary>
		public async Task ReplyToAll(string userId, string comment, Message message)
		{
			await ReplyToAll(userId, comment, message, new UserId()).ConfigureAwait(false);
		}

		public async Task ReplyToAll(string userId, UserId sender)
		{
			await ReplyToAll(userId, null, null, sender).ConfigureAwait(false);
		}

		public async Task ReplyToAll(string userId, string comment, UserId sender)
		{
			await ReplyToAll(userId, comment, null, sender).ConfigureAwait(false);
		}

		public async Task ReplyToAll(string userId, Message message, UserId sender)
		{
			await ReplyToAll(userId, null, message, sender).ConfigureAwait(false);
		}

		public async Task ReplyToAll(string userId, string comment, Message message, UserId sender)
		{
			await ReplyToAllInternal(userId, comment, message, sender).ConfigureAwait(false);
		}

		/// <summary>
		/// Both comment and message may be null, and the body is then just "{}"; only userId is
		/// required.
		/// </summary>
		private async Task ReplyToAllInternal(string userId, string comment, Message message, UserId sender)
		{
			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}

			// The userId argument is placed after "/messages/", so it fills the message segment of
			// the path, while the sender decides the user part.
			string uri = GetUserPath(sender) + "/messages/" + userId + "/replyall";

			// The body is built by hand. The message property is appended before the comment, so
			// with both given the message comes first.
			string json = "{";

			if (message != null)
			{
				json += JsonHelper.MessageProperty("message", message);
			}

			if (comment != null)
			{
				json += JsonHelper.StringProperty("comment", comment);
			}

			// Strips any trailing comma left after the last appended property before the closing
			// brace is added.
			json = json.TrimEnd(',');
			json += "}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					// A successful response is disposed without reading its body. Otherwise the
					// response, URI and sent JSON go to CheckServiceAsync.
					if (!response.IsSuccessStatusCode)
					{
						await CheckServiceAsync(response, uri, json).ConfigureAwait(false);
					}
				}
			}
		}

		/// <summary>
		/// Mirrors ReplyToAllInternal but posts to "/reply", so changes to body building must be
		/// kept in step in both methods.
		/// </summary>
		private async Task ReplyInternal(string userId, string comment, Message message, UserId sender)
		{
			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}

			string uri = GetUserPath(sender) + "/messages/" + userId + "/reply";

			string json = "{";

			if (message != null)
			{
				json += JsonHelper.MessageProperty("message", message);
			}

			if (comment != null)
			{
				json += JsonHelper.StringProperty("comment", comment);
			}

			json = json.TrimEnd(',');
			json += "}";

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await CheckServiceAsync(response, uri, json).ConfigureAwait(false);
					}
				}
			}
		}

		public async Task RestoreDriveItemVersion(string driveId, string driveItemId, ResourceId id)
		{
			await RestoreDriveItemVersionInternal(driveId, driveItemId, id).ConfigureAwait(false);
		}

		/// <summary>
		/// Passes a null ResourceId, leaving RestoreDriveItemVersionInternal to handle the case
		/// with no version id.
		/// </summary>
		public async Task RestoreDriveItemVersion(string driveId, string driveItemId)
		{
			await RestoreDriveItemVersion(driveId, driveItemId, null).ConfigureAwait(false);
		}
	}
}
