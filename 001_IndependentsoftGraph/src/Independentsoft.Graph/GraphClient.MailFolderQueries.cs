/*
 * Fetches a user's mail folders through Microsoft Graph: all top-level folders, the child folders
 * of one folder, a single folder, or the folder changes from a delta query. Each public overload
 * turns plain strings into UserId or null and passes on to one private core method per operation.
 * Each core method builds the URL from GetEntityBaseUrl("users", userId) plus a folder path. The
 * collection methods then keep following each page's next link until none is left, and gather
 * every page into the list from the first page. Requests go through CreateHttpRequestMessage and
 * the shared httpClient, or through GetCollectionResponse.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;


namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<MailFolder>> GetMailFolders()
		{
			return await GetMailFolders((UserId)null, (Query)null).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetMailFolders(string userId)
		{
			return await GetMailFolders(userId, (Query)null).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetMailFolders(UserId userId)
		{
			return await GetMailFolders(userId, (Query)null).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetMailFolders(Query query)
		{
			return await GetMailFolders((UserId)null, query).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetMailFolders(string userId, Query query)
		{
			// A null string stays a null UserId rather than being wrapped, so GetEntityBaseUrl
			// receives null in that case.
			UserId id = null;
			if (userId != null)
			{
				id = new UserId(userId);
			}
			return await GetMailFolders(id, query).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetMailFolders(UserId userId, Query query)
		{
			return await GetMailFoldersCore(userId, query).ConfigureAwait(false);
		}

		private async Task<IList<MailFolder>> GetMailFoldersCore(UserId userId, Query query)
		{
			// The query is appended as is, so the text from Query.ToString becomes the tail of the
			// URL right after "/mailFolders".
			string baseUrl = GetEntityBaseUrl("users", userId) + "/mailFolders";
			if (query != null)
			{
				baseUrl += query.ToString();
			}
			HttpRequestMessage httpRequestMessage = await CreateHttpRequestMessage(HttpMethod.Get, baseUrl).ConfigureAwait(false);
			HttpResponseMessage httpResponseMessage = await httpClient.SendAsync(httpRequestMessage).ConfigureAwait(false);
			if (httpResponseMessage.IsSuccessStatusCode)
			{
				string responseBody = await httpResponseMessage.Content.ReadAsStringAsync().ConfigureAwait(false);
				// baseUrl is reused to hold the next page's URL; a null next link ends paging.
				// With three pages there is the first request plus two loop passes.
				baseUrl = JsonBaseParser.GetNextLink(responseBody);
				// Later pages are appended to this first-page list, so the caller gets one
				// combined list in server order.
				IList<MailFolder> list = MailFolder.ParseCollectionFromJson(responseBody);
				while (baseUrl != null)
				{
					HttpRequestMessage httpRequestMessage2 = await CreateHttpRequestMessage(HttpMethod.Get, baseUrl).ConfigureAwait(false);
					HttpResponseMessage httpResponseMessage2 = await httpClient.SendAsync(httpRequestMessage2).ConfigureAwait(false);
					// A failing later page throws, and the pages already gathered are dropped with
					// it.
					if (!httpResponseMessage2.IsSuccessStatusCode)
					{
						throw await GraphException.CreateFromResponseAsync(httpResponseMessage2).ConfigureAwait(false);
					}
					responseBody = await httpResponseMessage2.Content.ReadAsStringAsync().ConfigureAwait(false);
					baseUrl = JsonBaseParser.GetNextLink(responseBody);
					IList<MailFolder> collection = MailFolder.ParseCollectionFromJson(responseBody);
					list.AddRange(collection);
				}
				return list;
			}
			// Reached only when the first request fails; its response is turned into a
			// GraphException.
			throw await GraphException.CreateFromResponseAsync(httpResponseMessage).ConfigureAwait(false);
		}

		public async Task<MailFolderChanges> GetMailFolderChanges()
		{
			return await GetMailFolderChanges((string)null, (UserId)null, (Query)null).ConfigureAwait(false);
		}

		public async Task<MailFolderChanges> GetMailFolderChanges(string nextLinkOrDeltaLink)
		{
			return await GetMailFolderChanges(nextLinkOrDeltaLink, null, null).ConfigureAwait(false);
		}

		public async Task<MailFolderChanges> GetMailFolderChanges(UserId userId)
		{
			return await GetMailFolderChanges(null, userId, null).ConfigureAwait(false);
		}

		public async Task<MailFolderChanges> GetMailFolderChanges(Query query)
		{
			return await GetMailFolderChanges(null, null, query).ConfigureAwait(false);
		}

		public async Task<MailFolderChanges> GetMailFolderChanges(UserId userId, Query query)
		{
			return await GetMailFolderChanges(null, userId, query).ConfigureAwait(false);
		}

		private async Task<MailFolderChanges> GetMailFolderChanges(string nextLinkOrDeltaLink, UserId userId, Query query)
		{
			// A given next or delta link is used as the whole request URL, and userId and query
			// are then ignored.
			string baseUrl = nextLinkOrDeltaLink ?? "";
			if (nextLinkOrDeltaLink == null)
			{
				baseUrl += GetEntityBaseUrl("users", userId);
				baseUrl += "/mailFolders/delta";
				if (query != null)
				{
					// Concatenating the Query object appends its ToString output, as in the other
					// methods.
					baseUrl += query;
				}
			}
			// Unlike GetMailFoldersCore, this path sends the request and reads the body through
			// GetCollectionResponse and does no status check of its own.
			MailFolderCollectionResponse mailFolderCollectionResponse = MailFolderCollectionResponse.ParseFromJson(await GetCollectionResponse(baseUrl).ConfigureAwait(false));
			IList<MailFolder> mailFolders = mailFolderCollectionResponse.GetValue();
			string nextLink = mailFolderCollectionResponse.GetNextLink();
			string deltaLink = mailFolderCollectionResponse.GetDeltaLink();
			// Both branches only look for a delta link. The paging branch takes it from whichever
			// page carries one, and the single-page branch takes it from the first response.
			if (nextLink != null)
			{
				while (nextLink != null)
				{
					mailFolderCollectionResponse = MailFolderCollectionResponse.ParseFromJson(await GetCollectionResponse(nextLink).ConfigureAwait(false));
					nextLink = mailFolderCollectionResponse.GetNextLink();
					IList<MailFolder> value = mailFolderCollectionResponse.GetValue();
					mailFolders.AddRange(value);
					// The delta link is replaced only when a page has one, so a page without it
					// does not clear a value found earlier.
					if (mailFolderCollectionResponse.GetDeltaLink() != null)
					{
						deltaLink = mailFolderCollectionResponse.GetDeltaLink();
					}
				}
			}
			else if (mailFolderCollectionResponse.GetDeltaLink() != null)
			{
				deltaLink = mailFolderCollectionResponse.GetDeltaLink();
			}
			// The delta link may be null if no page carried one. Passing a non-null one back into
			// the string overload requests the changes made since this call.
			return new MailFolderChanges(mailFolders, deltaLink);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string mailFolderId)
		{
			return await GetChildMailFolders(mailFolderId, (UserId)null, (Query)null).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string mailFolderId, string userId)
		{
			return await GetChildMailFolders(mailFolderId, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string mailFolderId, UserId userId)
		{
			return await GetChildMailFolders(mailFolderId, userId, null).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string mailFolderId, Query query)
		{
			return await GetChildMailFolders(mailFolderId, (UserId)null, query).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string mailFolderId, string userId, Query query)
		{
			UserId userId2 = null;
			if (userId != null)
			{
				userId2 = new UserId(userId);
			}
			return await GetChildMailFolders(mailFolderId, userId2, query).ConfigureAwait(false);
		}

		public async Task<IList<MailFolder>> GetChildMailFolders(string mailFolderId, UserId userId, Query query)
		{
			return await GetChildMailFoldersCore(mailFolderId, userId, query).ConfigureAwait(false);
		}

		private async Task<IList<MailFolder>> GetChildMailFoldersCore(string mailFolderId, UserId userId, Query query)
		{
			// mailFolderId is inserted into the path unescaped, so it must already be a valid path
			// segment.
			string requestUrl = GetEntityBaseUrl("users", userId) + "/mailFolders/" + mailFolderId + "/childFolders";
			if (query != null)
			{
				requestUrl += query.ToString();
			}
			MailFolderCollectionResponse collectionResponse = MailFolderCollectionResponse.ParseFromJson(await GetCollectionResponse(requestUrl).ConfigureAwait(false));
			IList<MailFolder> childFolders = collectionResponse.GetValue();
			string nextLink = collectionResponse.GetNextLink();
			// Paging matches the delta path, but any delta link is ignored and only the folders
			// are kept.
			while (nextLink != null)
			{
				collectionResponse = MailFolderCollectionResponse.ParseFromJson(await GetCollectionResponse(nextLink).ConfigureAwait(false));
				nextLink = collectionResponse.GetNextLink();
				childFolders.AddRange(collectionResponse.GetValue());
			}
			return childFolders;
		}

		public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder)
		{
			// The enum member's name becomes the folder id segment of the URL. For example, a
			// member named Inbox requests "/mailFolders/Inbox".
			return await GetMailFolder(standardMailboxFolder.ToString(), (UserId)null).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder, string userId)
		{
			return await GetMailFolder(standardMailboxFolder.ToString(), new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(StandardMailboxFolder standardMailboxFolder, UserId userId)
		{
			return await GetMailFolder(standardMailboxFolder.ToString(), userId).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(string mailFolderId)
		{
			return await GetMailFolder(mailFolderId, (UserId)null).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(string mailFolderId, string userId)
		{
			UserId userId2 = null;
			if (userId != null)
			{
				userId2 = new UserId(userId);
			}
			return await GetMailFolder(mailFolderId, userId2).ConfigureAwait(false);
		}

		public async Task<MailFolder> GetMailFolder(string mailFolderId, UserId userId)
		{
			return await GetMailFolderCore(mailFolderId, userId).ConfigureAwait(false);
		}

		private async Task<MailFolder> GetMailFolderCore(string mailFolderId, UserId userId)
		{
			// A single GET with no query options and no paging, because the response is one folder
			// object rather than a collection.
			string requestUrl = GetEntityBaseUrl("users", userId) + "/mailFolders/" + mailFolderId;
			HttpRequestMessage request = await CreateHttpRequestMessage(HttpMethod.Get, requestUrl).ConfigureAwait(false);
			HttpResponseMessage response = await httpClient.SendAsync(request).ConfigureAwait(false);
			if (!response.IsSuccessStatusCode)
			{
				throw await GraphException.CreateFromResponseAsync(response).ConfigureAwait(false);
			}
			string responseBody = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
			// The body is parsed as a single folder, not as a collection wrapper.
			return MailFolder.ParseFromJson(responseBody);
		}
	}
}
