/*
 * Creates chats and child mail folders by POSTing JSON to the service and turning the JSON reply
 * into a new object. Each request builds its URL from _serviceRootUrl, serializes the input with
 * ToCreateJson, sends it through SendAsync and parses a successful body with JsonParser. A failed
 * status is handed to OnRequestError along with the URL and body. All CreateChildlMailFolder
 * overloads end in CreateChildMailFolderCoreAsync: a plain name is wrapped in a new MailFolder, a
 * string user id in a UserId, and a missing user id becomes a default UserId.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;

using Independentsoft.Graph;
using Independentsoft.Json.Parser;
namespace Independentsoft.Graph
{
	public partial class GraphClient
    {
		/// <summary>
		/// Returns the chat parsed from the reply, or null when the parsed body is null or when
		/// OnRequestError returns without throwing.
		/// </summary>
		public async Task<Teams.Chat> CreateChatAsync(Teams.Chat chat)
		{
			if(chat == null)
			{
				throw new ArgumentNullException(nameof(chat));
			}

			// Unlike the mail folder URL, no user path is inserted here.
			string url = _serviceRootUrl + "/chats";
			string requestBody = chat.ToCreateJson();
			using(HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
			{
				requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext:false))
				{
					if (responseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext:false))
						{
							// The cast assumes the reply is a JSON object; any other top-level
							// JSON value makes the cast throw InvalidCastException.
							JsonObject jsonParentObject = (JsonObject) new JsonParser(new StreamReader(stream)).Parse();
							if (jsonParentObject != null)
							{
								return new Teams.Chat(jsonParentObject);
							}
						}
					}
					else
					{
						// If OnRequestError returns normally, control falls through to the final
						// return null.
						await OnRequestError(responseMessage, url, requestBody).ConfigureAwait(continueOnCapturedContext:false);
					}
				}
			}

			return null;
		}

		/// <summary>
		/// With no user given, a parameterless UserId supplies the path segment used in the URL.
		/// </summary>
		public async Task<Mails.MailFolder> CreateChildlMailFolder(Mails.MailFolder mailFolder, string parentId)
		{
			return await CreateChildlMailFolder(mailFolder, parentId, new Users.UserId()).ConfigureAwait(continueOnCapturedContext:false);
		}

		public async Task<Mails.MailFolder> CreateChildlMailFolder(Mails.MailFolder mailFolder, string parentId, Users.UserId userId)
		{
			return await CreateChildMailFolderCoreAsync(mailFolder, parentId, userId).ConfigureAwait(continueOnCapturedContext:false);
		}

		/// <summary>
		/// Only mailFolder and parentId are null-checked; a null userId throws
		/// NullReferenceException when the URL reads userId.Path.
		/// </summary>
		private async Task<Mails.MailFolder> CreateChildMailFolderCoreAsync(Mails.MailFolder mailFolder, string parentId, Users.UserId userId)
		{
			if (mailFolder == null)
			{
				throw new ArgumentNullException(nameof(mailFolder));
			}

			if(parentId == null)
			{
				throw new ArgumentNullException(nameof(parentId));
			}

			// For example, parentId "inbox" gives _serviceRootUrl + userId.Path +
			// "/mailFolders/inbox/childFolders".
			string url = _serviceRootUrl + userId.Path + "/mailFolders/" + parentId + "/childFolders";
			string requestBody = mailFolder.ToCreateJson();
			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url))
			{
				requestMessage.Content = new StringContent(requestBody, RequestEncoding, "application/json");

				using (HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext:false))
				{
					if(responseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext:false))
						{
							JsonObject jsonParentObject = (JsonObject) new JsonParser(new StreamReader(stream)).Parse();
							if (jsonParentObject != null)
							{
								return new Mails.MailFolder(jsonParentObject);
							}
						}
					}
					else
					{
						await OnRequestError(responseMessage, url, requestBody).ConfigureAwait(continueOnCapturedContext:false);
					}
				}
			}

			return null;
		}

		public async Task<Mails.MailFolder> CreateChildlMailFolder(string parentId, string name)
		{
			return await CreateChildlMailFolder(parentId, name, new Users.UserId()).ConfigureAwait(continueOnCapturedContext:false);
		}

		public async Task<Mails.MailFolder> CreateChildlMailFolder(string parentId, string name, string userId)
		{
			return await CreateChildlMailFolder(parentId, name, new Users.UserId(userId)).ConfigureAwait(continueOnCapturedContext:false);
		}

		public async Task<Mails.MailFolder> CreateChildlMailFolder(string parentId, string name, Users.UserId userId)
		{
			// The name goes into the MailFolder unchecked, so a null name is not rejected here.
			Mails.MailFolder mailFolder = new Mails.MailFolder(name);

			return await CreateChildlMailFolder(mailFolder, parentId, userId).ConfigureAwait(continueOnCapturedContext:false);
		}

		public async Task<Mails.MailFolder> CreateChildlMailFolder(Mails.MailFolder mailFolder, string parentId, string userId)
		{
			return await CreateChildlMailFolder(mailFolder, parentId, new Users.UserId(userId)).ConfigureAwait(continueOnCapturedContext:false);
		}
	}
}
