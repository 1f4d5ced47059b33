/*
 * Creates mail folders and messages in a user's mailbox over HTTP. The mail folder overloads fill
 * in a user identifier and all lead to one private method, which posts the folder's create JSON
 * and builds a MailFolder from the reply. The message overloads default the parent folder to
 * Drafts and pass its string form, with the user identifier, to the overload that takes a folder
 * name.
 */
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using System;
using System.Net.Http;
using System.IO;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<MailFolder> CreateMailFolder(MailFolder folder)
		{
			// When no user is given, a parameterless UserId is used, and its Path supplies the
			// user segment of the URL.
			return await CreateMailFolder(folder, new UserId()).ConfigureAwait(false);
		}

		public async Task<MailFolder> CreateMailFolder(MailFolder folder, string userId)
		{
			return await CreateMailFolder(folder, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<MailFolder> CreateMailFolder(MailFolder folder, UserId userId)
		{
			return await CreateMailFolderInternal(folder, userId).ConfigureAwait(false);
		}

		private async Task<MailFolder> CreateMailFolderInternal(MailFolder folder, UserId userId)
		{
			// The null check runs before any URL or JSON is built, so a null folder never reaches
			// the network.
			if (folder == null)
			{
				throw new ArgumentNullException(nameof(folder));
			}

			// The parts are joined as plain strings, with no separator added between the service
			// root and the user path.
			string url = _serviceRootUrl + userId.Path + "/mailFolders";

			string json = folder.ToCreateJson();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url))
			{
				request.Content = new StringContent(json, RequestEncoding, "application/json");

				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

						using (StreamReader streamReader = new StreamReader(stream))
						{
							JsonParser parser = new JsonParser(streamReader);

							// The cast assumes the reply body is a JSON object; any other parsed
							// type throws InvalidCastException.
							JsonObject jsonObject = (JsonObject)parser.Parse();

							if (jsonObject != null)
							{
								return new MailFolder(jsonObject);
							}
						}
					}
					else
					{
						// The error handler gets the URL and the request JSON. If it returns, the
						// method falls through to return null.
						await OnRequestError(response, url, json).ConfigureAwait(false);
					}
				}
			}
			// This null is returned after a failed status or when the parser yields null, so
			// callers must check for null.
			return null;
		}

		public async Task<Message> CreateMessage(Message message)
		{
			// Drafts is the default parent for both overloads that take no folder.
			return await CreateMessage(message, StandardMailboxFolder.Drafts).ConfigureAwait(false);
		}

		public async Task<Message> CreateMessage(Message message, StandardMailboxFolder parentFolder)
		{
			return await CreateMessage(message, parentFolder, new UserId()).ConfigureAwait(false);
		}

		public async Task<Message> CreateMessage(Message message, StandardMailboxFolder parentFolder, string userId)
		{
			return await CreateMessage(message, parentFolder, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<Message> CreateMessage(Message message, UserId userId)
		{
			return await CreateMessage(message, StandardMailboxFolder.Drafts, userId).ConfigureAwait(false);
		}

		public async Task<Message> CreateMessage(Message message, StandardMailboxFolder parentFolder, UserId userId)
		{
			// The enum is turned into its string name, so every message overload ends in the one
			// that takes a folder name.
			return await CreateMessage(message, EnumStrings.StandardMailboxFolderToString(parentFolder), userId).ConfigureAwait(false);
		}
	}
}
