using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region GetMailFolders
		
		/// <summary>Gets collection of all mail folders for the signed in user. Asynchronous method.</summary>
		/// <returns>The collection of mail folders for the signed in user</returns>
		public async Task<IList<MailFolder>> GetMailFolders()
		{
			return await GetMailFolders(new UserId()).ConfigureAwait(false);
		}

		/// <summary>Gets collection of all mail folders for the signed in user. Asynchronous method.</summary>
		/// <param name="query">The OData system query contains system query options</param>
		/// <returns>The collection of mail folders for the signed in user</returns>
		public async Task<IList<MailFolder>> GetMailFolders(Query query)
		{
			return await GetMailFolders(new UserId(), query).ConfigureAwait(false);
		}

		/// <summary>Gets collection of all mail folders for the specified user. Asynchronous method.</summary>
		/// <param name="id">The unique identifier of the user</param>
		/// <returns>The collection of mail folders for the specified user</returns>
		public async Task<IList<MailFolder>> GetMailFolders(string id)
		{
			UserId userId = new UserId(id);
			return await GetMailFolders(userId).ConfigureAwait(false);
		}

		/// <summary>Gets collection of all mail folders for the specified user. Asynchronous method.</summary>
		/// <param name="id">The unique identifier of the user</param>
		/// <param name="query">The OData system query contains system query options</param>
		/// <returns>The collection of mail folders for the specified user</returns>
		public async Task<IList<MailFolder>> GetMailFolders(string id, Query query)
		{
			UserId userId = new UserId(id);
			return await GetMailFolders(userId, query).ConfigureAwait(false);
		}

		/// <summary>Gets collection of all mail folders for the specified user. Asynchronous method.</summary>
		/// <param name="id">The unique identifier of the user</param>
		/// <returns>The collection of mail folders for the specified user</returns>
		public async Task<IList<MailFolder>> GetMailFolders(UserId id)
		{
			return await GetMailFolders(id, null).ConfigureAwait(false);
		}
		#endregion

		#region GetMailFolder
		
		/// <summary>Gets the specified mail folder of the specified user. Asynchronous method.</summary>
		/// <param name="id">The unique identifier of the folder</param>
		/// <param name="userId">The unique identifier of the user</param>
		/// <returns>The mail folder</returns>
		public async Task<MailFolder> GetMailFolder(string id, UserId userId)
		{
			if (id == null)
			{
				throw new ArgumentNullException("id");
			}

			string serviceUrl = _serviceRootUrl + userId.Path + "/mailFolders/" + id;

			MailFolder mailFolder = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, serviceUrl))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject) new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								mailFolder = new MailFolder(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, serviceUrl, null).ConfigureAwait(false);
					}
				}
			}

			return mailFolder;
		}
		#endregion

		#region GetMailFolderChanges (Asynchronous)

		/// <summary>Gets the mail folder changes for the specified user. Asynchronous method.</summary>
		/// <param name="id">The unique identifier of the user</param>
		/// <param name="query">The OData system query contains system query options</param>
		/// <param name="nextPageLink">The link to the next page of changes</param>
		/// <returns>The mail folder changes for the specified user</returns>
		public async Task<MailFolderChanges> GetMailFolderChanges(UserId id, Query query, string nextPageLink)
		{
			string serviceUrl = nextPageLink;

			if (nextPageLink == null)
			{
				serviceUrl = _serviceRootUrl + id.Path + "/mailFolders/delta";

				if (query != null)
				{
					serviceUrl += query.ToString();
				}
			}

			MailFolderChanges changes = null;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, serviceUrl))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Json.Parser.JsonObject jsonObject = (Json.Parser.JsonObject) new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								changes = new MailFolderChanges(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, serviceUrl, null).ConfigureAwait(false);
					}
				}
			}

			return changes;
		}
		#endregion
	}
}
