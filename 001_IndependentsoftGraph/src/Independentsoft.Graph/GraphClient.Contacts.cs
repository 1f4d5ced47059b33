using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Group = Independentsoft.Graph.Groups.Group;
using Mail = System.Net.Mail;
using User = Independentsoft.Graph.Users.User;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region GetContacts

		/// <summary>
		/// Get the collection of contacts in the specified contact folder.
		/// </summary>
		/// <param name="contactFolderId">A contact folder ID</param> 
		/// <returns>A list of contact objects</returns>
		public async Task<IList<Contact>> GetContacts(string contactFolderId, string userId)
		{
			return await GetContacts(contactFolderId, userId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get the collection of contacts in the specified contact folder.
		/// </summary>
		/// <param name="contactFolderId">A contact folder ID</param> 
		/// <returns>A list of contact objects</returns>
		public async Task<IList<Contact>> GetContacts(string contactFolderId, UserId userId)
		{
			return await GetContacts(contactFolderId, userId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get the collection of contacts in the specified contact folder.
		/// </summary>
		/// <param name="contactFolderId">A contact folder ID</param> 
		/// <param name="query">OData query</param> 
		/// <returns>A list of contact objects</returns>
		public async Task<IList<Contact>> GetContacts(string contactFolderId, string userId, Query query)
		{
			return await GetContactsInternal(contactFolderId, new UserId(userId), query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get the collection of contacts in the specified contact folder.
		/// </summary>
		/// <param name="contactFolderId">A contact folder ID</param> 
		/// <param name="query">OData query</param> 
		/// <returns>A list of contact objects</returns>
		public async Task<IList<Contact>> GetContacts(string contactFolderId, UserId userId, Query query)
		{
			return await GetContactsInternal(contactFolderId, userId, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<IList<Contact>> GetContactsInternal(string contactFolderId, UserId userId, Query query)
		{
			string uri = _serviceRootUrl + (userId ?? new UserId()).Path + "/contactFolders/" + contactFolderId + "/contacts";

			if (query != null)
			{
				uri += query;
			}

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, uri, null).ConfigureAwait(continueOnCapturedContext: false);
					}

					IList<Contact> contacts = new List<Contact>();

					foreach (JsonValue value in ((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false)).Parse()).GetArrayValues("value"))
					{
						contacts.Add(new Contact((JsonObject)value));
					}

					return contacts;
				}
			}
		}
		#endregion

		#region GetContact

		/// <summary>
		/// Get the properties and relationships of the specified contact.
		/// </summary>
		/// <param name="contactId">A contact ID</param>
		/// <returns>A contact</returns>
		public async Task<Contact> GetContact(string contactId)
		{
			return await GetContactInternal(contactId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get the properties and relationships of the specified contact.
		/// </summary>
		/// <param name="contactId">A contact ID</param>
		/// <returns>A contact</returns>
		public async Task<Contact> GetContact(string contactId, string userId)
		{
			return await GetContactInternal(contactId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get the properties and relationships of the specified contact.
		/// </summary>
		/// <param name="contactId">A contact ID</param>
		/// <returns>A contact</returns>
		public async Task<Contact> GetContact(string contactId, UserId userId)
		{
			return await GetContactInternal(contactId, userId).ConfigureAwait(continueOnCapturedContext: false);
		}


		private async Task<Contact> GetContactInternal(string contactId, UserId userId)
		{
			string uri = _serviceRootUrl + (userId ?? new UserId()).Path + "/contacts/" + contactId;

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, uri, null).ConfigureAwait(continueOnCapturedContext: false);
					}

					return new Contact((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false)).Parse());
				}
			}
		}
	
		#endregion

		#region UpdateContact

		/// <summary>
		/// Update contact. Any properties not included in the request will be preserved.
		/// </summary>
		/// <param name="contact">A contact to update</param>
		/// <returns>A contact</returns>
		public async Task<Contact> UpdateContact(Contact contact)
		{
			return await UpdateContact(contact, null, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Update contact. Any properties not included in the request will be preserved.
		/// </summary>
		/// <param name="contact">A contact to update</param>
		/// <param name="propertyNames">List of property names</param>
		/// <returns>A contact</returns>
		public async Task<Contact> UpdateContact(Contact contact, IList<string> propertyNames)
		{
			return await UpdateContact(contact, propertyNames, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Update contact. Any properties not included in the request will be preserved.
		/// </summary>
		/// <param name="contact">A contact to update</param>
		/// <returns>A contact</returns>
		public async Task<Contact> UpdateContact(Contact contact, string userId)
		{
			return await UpdateContact(contact, null, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Update contact. Any properties not included in the request will be preserved.
		/// </summary>
		/// <param name="contact">A contact to update</param>
		/// <returns>A contact</returns>
		public async Task<Contact> UpdateContact(Contact contact, UserId userId)
		{
			return await UpdateContact(contact, null, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Update contact. Any properties not included in the request will be preserved.
		/// </summary>
		/// <param name="contact">A contact to update</param>
		/// <param name="propertyNames">List of property names</param>
		/// <returns>A contact</returns>
		public async Task<Contact> UpdateContact(Contact contact, IList<string> propertyNames, UserId userId)
		{
			return await UpdateContactInternal(contact, propertyNames, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<Contact> UpdateContactInternal(Contact contact, IList<string> propertyNames, UserId userId)
		{
			string uri = _serviceRootUrl + (userId ?? new UserId()).Path + "/contacts/" + contact.Id;

			using (HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), uri))
			{
				request.Content = new StringContent(contact.ToUpdateJson(propertyNames), RequestEncoding, "application/json");
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, uri, null).ConfigureAwait(continueOnCapturedContext: false);
					}

					return new Contact((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false)).Parse());
				}
			}
		}

		#endregion

		#region CreateContact

		/// <summary>
		/// Create a new contact in the user's default contacts folder.
		/// </summary>
		/// <param name="contact">A contact object</param>
		/// <returns>A contact</returns>
		public async Task<Contact> CreateContact(Contact contact)
		{
			return await CreateContact(contact, null, (UserId)null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Create a new contact in the specified contact folder.
		/// </summary>
		/// <param name="contact">A contact object</param>
		/// <param name="contactFolderId">A contact folder ID</param>
		/// <returns>A contact</returns>
		public async Task<Contact> CreateContact(Contact contact, string contactFolderId)
		{
			return await CreateContact(contact, contactFolderId, (UserId)null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Create a new contact in the user's default contacts folder.
		/// </summary>
		/// <param name="contact">A contact object</param>
		/// <returns>A contact</returns>
		public async Task<Contact> CreateContact(Contact contact, UserId userId)
		{
			return await CreateContact(contact, null, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Create a new contact in the specified contact folder.
		/// </summary>
		/// <param name="contact">A contact object</param>
		/// <param name="contactFolderId">A contact folder ID</param>
		/// <returns>A contact</returns>
		public async Task<Contact> CreateContact(Contact contact, string contactFolderId, string userId)
		{
			return await CreateContact(contact, contactFolderId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Create a new contact in the specified contact folder.
		/// </summary>
		/// <param name="contact">A contact object</param>
		/// <param name="contactFolderId">A contact folder ID</param>
		/// <returns>A contact</returns>
		public async Task<Contact> CreateContact(Contact contact, string contactFolderId, UserId userId)
		{
			string uri = _serviceRootUrl + (userId ?? new UserId()).Path + "/contacts";

			if (!string.IsNullOrEmpty(contactFolderId))
			{
				uri = _serviceRootUrl + (userId ?? new UserId()).Path + "/contactFolders/" + contactFolderId + "/contacts";
			}

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, uri))
			{
				request.Content = new StringContent(contact.ToCreateJson(), RequestEncoding, "application/json");
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false))
				{
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, uri, null).ConfigureAwait(continueOnCapturedContext: false);
					}

					return new Contact((JsonObject)new JsonParser(await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false)).Parse());
				}
			}
		}
		#endregion
	}
}
