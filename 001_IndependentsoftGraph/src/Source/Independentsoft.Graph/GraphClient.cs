using Independentsoft.Graph.Activities;
using Independentsoft.Graph.Carriers;
using Independentsoft.Graph.Chats;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.DeviceManagementApps;
using Independentsoft.Graph.DeviceManagementDevices;
using Independentsoft.Graph.Directories;
using Independentsoft.Graph.Education;
using Independentsoft.Graph.Events;
using Independentsoft.Graph.Identities;
using Independentsoft.Graph.Insights;
using Independentsoft.Graph.Invitations;
using Independentsoft.Graph.Mail;
using Independentsoft.Graph.Misc;
using Independentsoft.Graph.Notes;
using Independentsoft.Graph.OnlineMeetings;
using Independentsoft.Graph.Orgs;
using Independentsoft.Graph.Outlook;
using Independentsoft.Graph.Payloads;
using Independentsoft.Graph.Photos;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Security;
using Independentsoft.Graph.SharePoint;
using Independentsoft.Graph.StudentAssignments;
using Independentsoft.Graph.Subscriptions;
using Independentsoft.Graph.TeamsApps;
using Independentsoft.Graph.TeamsTabs;
using Independentsoft.Graph.TermStore;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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
			string uri = GetContactFolderUri(userId, contactFolderId) + "/contacts";

			if (query != null)
			{
				uri += query;
			}

			using (HttpRequest request = CreateRequest(uri, MethodType.GET))
			{
				CommonData data = await Send<CommonData>(request).ConfigureAwait(continueOnCapturedContext: false);
				return data.Contacts;
			}
		}
		#endregion

		#region GetContactChanges

		/// <summary>
		/// Get a collection of contacts that have been added, deleted, or updated.
		/// </summary>
		/// <returns>A collection of contacts</returns>
		public async Task<ContactChanges> GetContactChanges()
		{
			return await GetContactChanges((Query)null).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get a collection of contacts that have been added, deleted, or updated from a previous call. 
		/// </summary>
		/// <param name="nextLinkOrDeltaLink">Previous nextLink or deltaLink value</param>
		/// <returns>A collection of contacts</returns>
		public async Task<ContactChanges> GetContactChanges(string nextLinkOrDeltaLink)
		{
			string uri = AddTenantIdToRequestUri(nextLinkOrDeltaLink);

			using (HttpRequest request = CreateRequest(uri, MethodType.GET))
			{
				return await Send<ContactChanges>(request).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		/// <summary>
		/// Get a collection of contacts that have been added, deleted, or updated.
		/// </summary>
		/// <param name="query">OData query</param>
		/// <returns>A collection of contacts</returns>
		public async Task<ContactChanges> GetContactChanges(Query query)
		{
			return await GetContactChanges((string)null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// Get a collection of contacts that have been added, deleted, or updated.
		/// </summary>
		/// <param name="query">OData query</param>
		/// <returns>A collection of contacts</returns>
		private async Task<ContactChanges> GetContactChanges(string userId, Query query)
		{
			if (query == null)
			{
				query = new Query();
			}

			string uri = "me/contacts/delta" + query;

			using (HttpRequest request = CreateRequest(uri, MethodType.GET))
			{
				return await Send<ContactChanges>(request).ConfigureAwait(continueOnCapturedContext: false);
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
			string uri = GetContactsUri(userId) + "/" + contactId;

			using (HttpRequest request = CreateRequest(uri, MethodType.GET))
			{
				return await Send<Contact>(request).ConfigureAwait(continueOnCapturedContext: false);
			}
		}
	
		#endregion

		#region DeleteContact

		public async Task DeleteContact(string contactId)
		{
			await DeleteContactInternal(contactId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task DeleteContact(string contactId, string userId)
		{
			await DeleteContactInternal(contactId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task DeleteContact(string contactId, UserId userId)
		{
			await DeleteContactInternal(contactId, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task DeleteContactInternal(string contactId, UserId userId)
		{
			string uri = GetContactsUri(userId) + "/" + contactId;

			using (HttpRequest request = CreateRequest(uri, MethodType.DELETE))
			{
				await Send(request).ConfigureAwait(continueOnCapturedContext: false);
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
			string uri = GetContactsUri(userId) + "/" + contact.Id;

			using (HttpRequest request = CreateRequest(uri, MethodType.PATCH))
			{
				AddContent(request, contact, false, propertyNames);
				return await Send<Contact>(request).ConfigureAwait(continueOnCapturedContext: false);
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
			string uri = GetContactsUri(userId);

			if (!string.IsNullOrEmpty(contactFolderId))
			{
				uri = GetContactFolderUri(userId, contactFolderId) + "/contacts";
			}

			using (HttpRequest request = CreateRequest(uri, MethodType.POST))
			{
				AddContent(request, contact);
				return await Send<Contact>(request).ConfigureAwait(continueOnCapturedContext: false);
			}
		}
		#endregion
	}
}
