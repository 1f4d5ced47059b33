/*
 * Creates a contact or a contact folder through a set of overloads that fill in omitted arguments
 * and forward them until one of two core methods, CreateContactCoreAsync or
 * CreateContactFolderCoreAsync, does the work. An omitted folder id becomes null, an omitted user
 * becomes a UserId built with no arguments, and a string user id is wrapped in a new UserId. Every
 * await uses ConfigureAwait(false), so continuations don't resume on the caller's synchronization
 * context.
 */
using System.Threading.Tasks;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph;

public partial class GraphClient
{
	public async Task<Contact> CreateContact(Contact contact)
	{
		// With only a contact given, this passes a null folder and a no-argument UserId, ending in
		// the three-argument overload below.
		return await CreateContact(contact, null, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<Contact> CreateContact(Contact contact, string contactFolderId)
	{
		return await CreateContact(contact, contactFolderId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<Contact> CreateContact(Contact contact, UserId userId)
	{
		return await CreateContact(contact, null, userId).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<Contact> CreateContact(Contact contact, string contactFolderId, string userId)
	{
		return await CreateContact(contact, contactFolderId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
	}

	/// <summary>
	/// All five contact overloads end here, and the core method gets these arguments unchanged.
	/// </summary>
	public async Task<Contact> CreateContact(Contact contact, string contactFolderId, UserId userId)
	{
		return await CreateContactCoreAsync(contact, contactFolderId, userId).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<ContactFolder> CreateContactFolder(string displayName)
	{
		return await CreateContactFolder(displayName, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId)
	{
		return await CreateContactFolder(displayName, parentFolderId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<ContactFolder> CreateContactFolder(string displayName, UserId userId)
	{
		// This skips the five-argument overload and calls the core method directly with a null
		// parent, which passes the same arguments it would have.
		return await CreateContactFolderCoreAsync(displayName, null, userId).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId, string userId)
	{
		return await CreateContactFolder(displayName, parentFolderId, new UserId(userId)).ConfigureAwait(continueOnCapturedContext: false);
	}

	public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId, UserId userId)
	{
		// All five folder overloads end here.
		return await CreateContactFolderCoreAsync(displayName, parentFolderId, userId).ConfigureAwait(continueOnCapturedContext: false);
	}
}
