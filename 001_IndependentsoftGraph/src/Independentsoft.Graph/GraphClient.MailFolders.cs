using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		/// <summary>
		/// Copies a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolder">The standard mail folder of the parent folder where the folder should be located.</param>
		/// <returns>The copied mail folder object.</returns>
		public async Task<MailFolder> CopyMailFolder(string sourceFolderId, StandardMailboxFolder destinationParentFolder)
		{
			return await CopyMailFolderInternal(sourceFolderId, GetStandardFolderId(destinationParentFolder), new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Copies a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolder">The standard mail folder of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The copied mail folder object.</returns>
		public async Task<MailFolder> CopyMailFolder(string sourceFolderId, StandardMailboxFolder destinationParentFolder, string userId)
		{
			return await CopyMailFolderInternal(sourceFolderId, GetStandardFolderId(destinationParentFolder), new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Copies a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolder">The standard mail folder of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The copied mail folder object.</returns>
		public async Task<MailFolder> CopyMailFolder(string sourceFolderId, StandardMailboxFolder destinationParentFolder, UserId userId)
		{
			return await CopyMailFolderInternal(sourceFolderId, GetStandardFolderId(destinationParentFolder), userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Copies a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolderId">The identifier of the parent folder where the folder should be located.</param>
		/// <returns>The copied mail folder object.</returns>
		public async Task<MailFolder> CopyMailFolder(string sourceFolderId, string destinationParentFolderId)
		{
			return await CopyMailFolderInternal(sourceFolderId, destinationParentFolderId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Copies a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolderId">The identifier of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The copied mail folder object.</returns>
		public async Task<MailFolder> CopyMailFolder(string sourceFolderId, string destinationParentFolderId, string userId)
		{
			return await CopyMailFolderInternal(sourceFolderId, destinationParentFolderId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Copies a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolderId">The identifier of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The copied mail folder object.</returns>
		public async Task<MailFolder> CopyMailFolder(string sourceFolderId, string destinationParentFolderId, UserId userId)
		{
			return await CopyMailFolderInternal(sourceFolderId, destinationParentFolderId, userId).ConfigureAwait(continueOnCapturedContext: false);
		}
		
		private async Task<MailFolder> CopyMailFolderInternal(string sourceFolderId, string destinationParentFolderId, UserId userId)
		{
			string address;

			if(userId.IsMe)
			{
				address = $"{_serviceRootUrl}/me/mailFolders/{HttpUtility.UrlEncode(sourceFolderId)}/copy";
			}
			else 
			{
				address = $"{_serviceRootUrl}/users/{userId.Id}/mailFolders/{HttpUtility.UrlEncode(sourceFolderId)}/copy";
			}

			StringBuilder payload = new StringBuilder();
			payload.Append("{");
			payload.Append($"\"destinationId\": \"{destinationParentFolderId}\"");
			payload.Append("}");

			HttpContent content = new StringContent(payload.ToString(), Encoding.UTF8);
			content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

			HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, address) { Content = content }).ConfigureAwait(continueOnCapturedContext: false);

			if (response != null)
			{
				if (response.IsSuccessStatusCode)
				{
					return new MailFolder((JsonObject)new JsonParser(new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse());
				}
				else
				{
					await OnRequestError(response, address, payload.ToString()).ConfigureAwait(continueOnCapturedContext: false);
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		private static string GetStandardFolderId(StandardMailboxFolder folder)
		{
			if(folder == StandardMailboxFolder.Archive)
			{
				return "archive";
			}
			else if(folder == StandardMailboxFolder.Clutter)
			{
				return "clutter";
			}
			else if(folder == StandardMailboxFolder.Conflicts)
			{
				return "conflicts";
			}
			else if(folder == StandardMailboxFolder.ConversationHistory)
			{
				return "conversationhistory";
			}
			else if(folder == StandardMailboxFolder.DeletedItems)
			{
				return "deleteditems";
			}
			else if(folder == StandardMailboxFolder.Drafts)
			{
				return "drafts";
			}
			else if(folder == StandardMailboxFolder.Inbox)
			{
				return "inbox";
			}
			else if(folder == StandardMailboxFolder.JunkEmail)
			{
				return "junkemail";
			}
			else if(folder == StandardMailboxFolder.LocalFailures)
			{
				return "localfailures";
			}
			else if(folder == StandardMailboxFolder.MailboxRoot)
			{
				return "msgfolderroot";
			}
			else if(folder == StandardMailboxFolder.Outbox)
			{
				return "outbox";
			}
			else if(folder == StandardMailboxFolder.RecoverableItemsDeletions)
			{
				return "recoverableitemsdeletions";
			}
			else if(folder == StandardMailboxFolder.ArchiveRecoverableItemsDeletions)
			{
				return "archiverecoverableitemsdeletions";
			}
			else if(folder == StandardMailboxFolder.RecoverableItemsPurges)
			{
				return "recoverableitemspurges";
			}
			else if(folder == StandardMailboxFolder.ArchiveRecoverableItemsPurges)
			{
				return "archiverecoverableitemspurges";
			}
			else if(folder == StandardMailboxFolder.RecoverableItemsVersions)
			{
				return "recoverableitemsversions";
			}
			else if(folder == StandardMailboxFolder.ArchiveRecoverableItemsVersions)
			{
				return "archiverecoverableitemsversions";
			}
			else if(folder == StandardMailboxFolder.SearchFolders)
			{
				return "searchfolders";
			}
			else if(folder == StandardMailboxFolder.SentItems)
			{
				return "sentitems";
			}
			else if(folder == StandardMailboxFolder.ServerFailures)
			{
				return "serverfailures";
			}
			else if(folder == StandardMailboxFolder.SyncIssues)
			{
				return "syncissues";
			}

			return null;
		}
		
		/// <summary>
		/// Moves a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolder">The standard mail folder of the parent folder where the folder should be located.</param>
		/// <returns>The moved mail folder object.</returns>
		public async Task<MailFolder> MoveMailFolder(string sourceFolderId, StandardMailboxFolder destinationParentFolder)
		{
			return await MoveMailFolderInternal(sourceFolderId, GetStandardFolderId(destinationParentFolder), new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Moves a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolder">The standard mail folder of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The moved mail folder object.</returns>
		public async Task<MailFolder> MoveMailFolder(string sourceFolderId, StandardMailboxFolder destinationParentFolder, string userId)
		{
			return await MoveMailFolderInternal(sourceFolderId, GetStandardFolderId(destinationParentFolder), new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Moves a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolder">The standard mail folder of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The moved mail folder object.</returns>
		public async Task<MailFolder> MoveMailFolder(string sourceFolderId, StandardMailboxFolder destinationParentFolder, UserId userId)
		{
			return await MoveMailFolderInternal(sourceFolderId, GetStandardFolderId(destinationParentFolder), userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Moves a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolderId">The identifier of the parent folder where the folder should be located.</param>
		/// <returns>The moved mail folder object.</returns>
		public async Task<MailFolder> MoveMailFolder(string sourceFolderId, string destinationParentFolderId)
		{
			return await MoveMailFolderInternal(sourceFolderId, destinationParentFolderId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Moves a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolderId">The identifier of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The moved mail folder object.</returns>
		public async Task<MailFolder> MoveMailFolder(string sourceFolderId, string destinationParentFolderId, string userId)
		{
			return await MoveMailFolderInternal(sourceFolderId, destinationParentFolderId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Moves a mailFolder.
		/// </summary>
		/// <param name="sourceFolderId">The identifier of the source folder.</param>
		/// <param name="destinationParentFolderId">The identifier of the parent folder where the folder should be located.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The moved mail folder object.</returns>
		public async Task<MailFolder> MoveMailFolder(string sourceFolderId, string destinationParentFolderId, UserId userId)
		{
			return await MoveMailFolderInternal(sourceFolderId, destinationParentFolderId, userId).ConfigureAwait(continueOnCapturedContext: false);
		}
		
		private async Task<MailFolder> MoveMailFolderInternal(string sourceFolderId, string destinationParentFolderId, UserId userId)
		{
			string address;

			if(userId.IsMe)
			{
				address = $"{_serviceRootUrl}/me/mailFolders/{HttpUtility.UrlEncode(sourceFolderId)}/move";
			}
			else 
			{
				address = $"{_serviceRootUrl}/users/{userId.Id}/mailFolders/{HttpUtility.UrlEncode(sourceFolderId)}/move";
			}

			StringBuilder payload = new StringBuilder();
			payload.Append("{");
			payload.Append($"\"destinationId\": \"{destinationParentFolderId}\"");
			payload.Append("}");

			HttpContent content = new StringContent(payload.ToString(), Encoding.UTF8);
			content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

			HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, address) { Content = content }).ConfigureAwait(continueOnCapturedContext: false);

			if (response != null)
			{
				if (response.IsSuccessStatusCode)
				{
					return new MailFolder((JsonObject)new JsonParser(new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse());
				}
				else
				{
					await OnRequestError(response, address, payload.ToString()).ConfigureAwait(continueOnCapturedContext: false);
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Deletes a mailFolder.
		/// </summary>
		/// <param name="mailFolderId">The identifier of the mail folder.</param>
		/// <returns>The task object representing the asynchronous operation.</returns>
		public async Task DeleteMailFolder(string mailFolderId)
		{
			await DeleteMailFolderInternal(mailFolderId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Deletes a mailFolder.
		/// </summary>
		/// <param name="mailFolderId">The identifier of the mail folder.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The task object representing the asynchronous operation.</returns>
		public async Task DeleteMailFolder(string mailFolderId, string userId)
		{
			await DeleteMailFolderInternal(mailFolderId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Deletes a mailFolder.
		/// </summary>
		/// <param name="mailFolderId">The identifier of the mail folder.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The task object representing the asynchronous operation.</returns>
		public async Task DeleteMailFolder(string mailFolderId, UserId userId)
		{
			await DeleteMailFolderInternal(mailFolderId, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task DeleteMailFolderInternal(string mailFolderId, UserId userId)
		{
			string address;

			if(userId.IsMe)
			{
				address = $"{_serviceRootUrl}/me/mailFolders/{HttpUtility.UrlEncode(mailFolderId)}";
			}
			else 
			{
				address = $"{_serviceRootUrl}/users/{userId.Id}/mailFolders/{HttpUtility.UrlEncode(mailFolderId)}";
			}

			HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Delete, address)).ConfigureAwait(continueOnCapturedContext: false);                                                                             

			if (response != null)
			{
				if (!response.IsSuccessStatusCode)
				{
					await OnRequestError(response, address, null).ConfigureAwait(continueOnCapturedContext: false);
				}
			}
		}

		/// <summary>
		/// Updates a mailFolder.
		/// </summary>
		/// <param name="mailFolder">The mail folder to update.</param>
		/// <returns>The updated mail folder object.</returns>
		public async Task<MailFolder> UpdateMailFolder(MailFolder mailFolder)
		{
			return await UpdateMailFolderInternal(mailFolder, null, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Updates a mailFolder.
		/// </summary>
		/// <param name="mailFolder">The mail folder to update.</param>
		/// <param name="propertyNames">The names of the properties to update.</param>
		/// <returns>The updated mail folder object.</returns>
		public async Task<MailFolder> UpdateMailFolder(MailFolder mailFolder, IList<string> propertyNames)
		{
			return await UpdateMailFolderInternal(mailFolder, propertyNames, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Updates a mailFolder.
		/// </summary>
		/// <param name="mailFolder">The mail folder to update.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The updated mail folder object.</returns>
		public async Task<MailFolder> UpdateMailFolder(MailFolder mailFolder, string userId)
		{
			return await UpdateMailFolderInternal(mailFolder, null, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Updates a mailFolder.
		/// </summary>
		/// <param name="mailFolder">The mail folder to update.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The updated mail folder object.</returns>
		public async Task<MailFolder> UpdateMailFolder(MailFolder mailFolder, UserId userId)
		{
			return await UpdateMailFolderInternal(mailFolder, null, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Updates a mailFolder.
		/// </summary>
		/// <param name="mailFolder">The mail folder to update.</param>
		/// <param name="propertyNames">The names of the properties to update.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The updated mail folder object.</returns>
		public async Task<MailFolder> UpdateMailFolder(MailFolder mailFolder, IList<string> propertyNames, UserId userId)
		{
			return await UpdateMailFolderInternal(mailFolder, propertyNames, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<MailFolder> UpdateMailFolderInternal(MailFolder mailFolder, IList<string> propertyNames, UserId userId)
		{
			string address;

			if(userId.IsMe)
			{
				address = $"{_serviceRootUrl}/me/mailFolders";
			}
			else 
			{
				address = $"{_serviceRootUrl}/users/{userId.Id}/mailFolders";
			}

			if (mailFolder.Id != null)
			{
				if (propertyNames!= null && propertyNames.Count >0)
				{
					address += $"/{HttpUtility.UrlEncode(mailFolder.Id)}?$select=" + string.Join(",", propertyNames);
				}
				else 
				{
					address += $"/{HttpUtility.UrlEncode(mailFolder.Id)}";
				}
			}
			else 
			{
				if(propertyNames!= null && propertyNames.Count >0)
				{
					address += $"?$select=" + string.Join(",", propertyNames);
				}
			}
			
			byte[] payload = Encoding.UTF8.GetBytes(mailFolder.ToUpdateJson(propertyNames));
			
			ByteArrayContent content = new ByteArrayContent(payload);
			content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

			HttpRequestMessage httpRequest = new HttpRequestMessage(new HttpMethod("PATCH"), address);
			httpRequest.Content = content;
			HttpResponseMessage response = await SendAsync(httpRequest).ConfigureAwait(continueOnCapturedContext: false);

			if (response != null)
			{
				if (response.IsSuccessStatusCode)
				{
					return new MailFolder((JsonObject)new JsonParser(new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse());
				}
				else
				{
					await OnRequestError(response, address, null).ConfigureAwait(continueOnCapturedContext: false);
					return null;
				}
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Creates a new mailFolder.
		/// </summary>
		/// <param name="displayName">The display name of the mail folder.</param>
		/// <returns>The created mail folder object.</returns>
		public async Task<MailFolder> CreateMailFolder(string displayName)
		{
			return await CreateMailFolder(displayName, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Creates a new mailFolder.
		/// </summary>
		/// <param name="displayName">The display name of the mail folder.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The created mail folder object.</returns>
		public async Task<MailFolder> CreateMailFolder(string displayName, string userId)
		{
			UserId user = new UserId(userId);
			return await CreateMailFolder(displayName, user).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Creates a new mailFolder.
		/// </summary>
		/// <param name="displayName">The display name of the mail folder.</param>
		/// <param name="userId">The identifier of the user for user specific request.</param>
		/// <returns>The created mail folder object.</returns>
		public async Task<MailFolder> CreateMailFolder(string displayName, UserId userId)
		{
			string address;

			if(userId.IsMe)
			{
				address = $"{_serviceRootUrl}/me/mailFolders";
			}
			else 
			{
				address = $"{_serviceRootUrl}/users/{userId.Id}/mailFolders";
			}

			StringBuilder payload = new StringBuilder();
			
			payload.Append($"{{\"displayName\": \"{HttpUtility.JavaScriptStringEncode(displayName)}\"");

			payload.Append("}");

			HttpContent content = new StringContent(payload.ToString(), Encoding.UTF8);
			content.Headers.ContentType = new MediaTypeHeaderValue("application/json");

			HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, address) { Content = content }).ConfigureAwait(continueOnCapturedContext: false);

			if (response != null)
			{
				if (response.IsSuccessStatusCode)
				{
					return new MailFolder((JsonObject)new JsonParser(new StreamReader(await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))).Parse());
				}
				else
				{
					await OnRequestError(response, address, payload.ToString()).ConfigureAwait(continueOnCapturedContext: false);
					return null;
				}
			}
			else
			{
				return null;
			}
		}
    }
}
