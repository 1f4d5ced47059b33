using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		public async Task<IList<MailFolder>> GetChildMailFolders(UserId userId, string parentId, Independentsoft.Graph.QueryOptions.Query query)
		{
			if (parentId == null)
			{
				throw new ArgumentNullException(atj.qum(17625));
			}
			string uri = _serviceRootUrl + userId.Path + "/mailFolders/" + parentId + "/childFolders";

			if (query != null)
			{
				uri += query.ToString();
			}

			IList<MailFolder> result = new List<MailFolder>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))  
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject responseJson = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseJson != null)
							{
								foreach (JsonObject jsonObject in responseJson.GetArrayValues(atj.qum(31983)))
								{
									MailFolder mailFolder = new MailFolder(jsonObject);
									result.Add(mailFolder);
								}
							}
                        }
					}
					else
					{
						await OnRequestError(response, uri, null).ConfigureAwait(false);
					}
				}
			} 

			return result;
		}
		
		public async Task<Contact> GetContact(string id)
		{
			return await GetContact(id, new UserId()).ConfigureAwait(false);
		}
		
		public async Task<Contact> GetContact(string id, string fileAs)
		{
			return await GetContact(id, new UserId(fileAs)).ConfigureAwait(false);
		}
		
		public async Task<Contact> GetContact(string id, UserId userId)
		{
			return await GetContactCore(id, userId).ConfigureAwait(false);
		}
		
		public async Task<ContactChanges> GetContactChanges()
		{
			return await GetContactChangesCore(null, null).ConfigureAwait(false);
		}
		
		public async Task<ContactChanges> GetContactChanges(Independentsoft.Graph.QueryOptions.Query query)
		{
			return await GetContactChangesCore(null, query).ConfigureAwait(false);
		}

		public async Task<ContactChanges> GetContactChanges(string deltaToken)
		{
			return await GetContactChangesCore(deltaToken, null).ConfigureAwait(false);
		}

		public async Task<ContactChanges> GetContactChanges(string deltaToken, Independentsoft.Graph.QueryOptions.Query query)
		{
			if (deltaToken == null)
			{
				throw new ArgumentNullException(atj.qum(17276));
			}

			string uri = _serviceRootUrl + "/me/contacts/delta?$deltatoken=" + deltaToken; 
			if (query != null)
			{
				uri += query.ToString();
			}

			ContactChanges contactChanges = new ContactChanges();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))  
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject responseJson = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (responseJson != null)
							{
								foreach (JsonObject jsonObject in responseJson.GetArrayValues(atj.qum(31983)))
								{
									Contact item = new Contact(jsonObject);
									contactChanges.Contacts.Add(item);
								}

								contactChanges.NextLink = responseJson.GetStringValue(atj.qum(8989));

								contactChanges.DeltaLink = responseJson.GetStringValue("@odata.deltaLink");
							}
						}	
					}
					else
					{
						await OnRequestError(response, uri, null).ConfigureAwait(false);
					}
				}
			}
			
			return contactChanges;
		}

		private async Task<Contact> GetContactCore(string id, UserId userId)
		{
			if (id == null)
			{
				throw new ArgumentNullException(nameof(id));
			}

			string uri = _serviceRootUrl + userId.Path + "/contacts/" + id;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, uri, null).ConfigureAwait(false);
					}

					using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						return new Contact((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
					}
				}
			}
		}

		private async Task<ContactChanges> GetContactChangesCore(string deltaToken, Independentsoft.Graph.QueryOptions.Query query)
		{
			if (deltaToken != null)
			{
				return await GetContactChanges(deltaToken, query).ConfigureAwait(false);
			}

			string uri = _serviceRootUrl + new UserId().Path + "/contacts/delta";

			if (query != null)
			{
				uri += query.ToString();
			}

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, uri, null).ConfigureAwait(false);
					}

					using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						return new ContactChanges((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
					}
				}
			}
		}
    }
}
