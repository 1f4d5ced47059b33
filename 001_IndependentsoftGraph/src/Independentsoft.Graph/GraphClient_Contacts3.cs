using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph;

public partial class GraphClient
{
    private async Task<Contact> CreateContactCoreAsync(Contact contact, string folderId, UserId userId)
    {
        string json = GetJson(contact);

        if (folderId == null || folderId.Length == 0)
        {
            if (userId is not null)
            {
                json = await PostResponseDataAsync("users/" + GetUri(userId) + "/contacts", json).ConfigureAwait(false);
            }
            else
            {
                json = await PostResponseDataAsync("me/contacts", json).ConfigureAwait(false);
            }
        }
        else
        {
            if (userId is not null)
            {
                json = await PostResponseDataAsync("users/" + GetUri(userId) + "/contactFolders/" + folderId + "/contacts", json).ConfigureAwait(false);
            }
            else
            {
                json = await PostResponseDataAsync("me/contactFolders/" + folderId + "/contacts", json).ConfigureAwait(false);
            }
        }

        Json.JsonParser parser = new(json);

        return new Contact(parser.GetObject());
    }
    
    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders()
    {
        return await GetContactFoldersCoreAsync(null, null, null).ConfigureAwait(false);
    }
    
    /// <summary>
    /// Gets the specified child of the user's contact folder.
    /// </summary>
    /// <param name="parentFolderId">A child of the user's contact folder. Send an empty value to send request to root.</param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId)
    {
        return await GetContactFoldersCoreAsync(parentFolderId, null, null).ConfigureAwait(false);
    }
    
    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="query">Use query parameters to change the shape of the response. For more information see: <see href="https://learn.microsoft.com/previous-versions/azure/ad/graph/howto/azure-ad-graph-api-supported-query-filter-and-paging-options">Supported OData Query Options</see></param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(Query query)
    {
        return await GetContactFoldersCoreAsync(null, null, query).ConfigureAwait(false);
    }
    
    /// <summary>
    /// Gets the specified child of the user's contact folder.
    /// </summary>
    /// <param name="parentFolderId">A child of the user's contact folder. Send an empty value to send request to root.</param>
    /// <param name="query">Use query parameters to change the shape of the response. For more information see: <see href="https://learn.microsoft.com/previous-versions/azure/ad/graph/howto/azure-ad-graph-api-supported-query-filter-and-paging-options">Supported OData Query Options</see></param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, Query query)
    {
        return await GetContactFoldersCoreAsync(parentFolderId, null, query).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="userId">Specify the user.</param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(UserId userId)
    {
        return await GetContactFoldersCoreAsync(null, userId, null).ConfigureAwait(false);
    }
    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="userId">Specify the user.</param>
    /// <param name="query">Use query parameters to change the shape of the response. For more information see: <see href="https://learn.microsoft.com/previous-versions/azure/ad/graph/howto/azure-ad-graph-api-supported-query-filter-and-paging-options">Supported OData Query Options</see></param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(UserId userId, Query query)
    {
        return await GetContactFoldersCoreAsync(null, userId, query).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="userId">Specify the user.</param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, string userId)
    {
        return await GetContactFoldersCoreAsync(parentFolderId, userId, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="userId">Specify the user.</param>
    /// <param name="query">Use query parameters to change the shape of the response. For more information see: <see href="https://learn.microsoft.com/previous-versions/azure/ad/graph/howto/azure-ad-graph-api-supported-query-filter-and-paging-options">Supported OData Query Options</see></param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, string userId, Query query)
    {
        return await GetContactFoldersCoreAsync(parentFolderId, userId, query).ConfigureAwait(false);
    }
    
    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="userId">Specify the user.</param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, UserId userId)
    {
        return await GetContactFoldersCoreAsync(parentFolderId, userId, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="userId">Specify the user.</param>
    /// <param name="query">Use query parameters to change the shape of the response. For more information see: <see href="https://learn.microsoft.com/previous-versions/azure/ad/graph/howto/azure-ad-graph-api-supported-query-filter-and-paging-options">Supported OData Query Options</see></param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, UserId userId, Query query)
    {
        return await GetContactFoldersCoreAsync(parentFolderId, userId, query).ConfigureAwait(false);
    }

    /// <summary>
    /// Creates a new contact folder.
    /// </summary>
    /// <param name="displayName">The folder’s display name.</param>
    /// <returns>Task object containing a contact folder object.</returns>
    public async Task<ContactFolder> CreateContactFolder(string displayName)
    {
        return await CreateContactFolderCoreAsync(displayName, null, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Creates a new child of the specified contact folder.
    /// </summary>
    /// <param name="displayName">The folder’s display name.</param>
    /// <param name="parentFolderId">A child of the user's contact folder.</param>
    /// <returns>Task object containing a contact folder object.</returns>
    public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId)
    {
        return await CreateContactFolderCoreAsync(displayName, parentFolderId, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Creates a new contact folder.
    /// </summary>
    /// <param name="displayName">The folder’s display name.</param>
    /// <param name="userId">Specify the user.</param>
    /// <returns>Task object containing a contact folder object.</returns>
    public async Task<ContactFolder> CreateContactFolder(string displayName, UserId userId)
    {
        return await CreateContactFolderCoreAsync(displayName, null, userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Creates a new child of the specified contact folder.
    /// </summary>
    /// <param name="displayName">The folder’s display name.</param>
    /// <param name="parentFolderId">A child of the user's contact folder.</param>
    /// <param name="userId">Specify the user.</param>
    /// <returns>Task object containing a contact folder object.</returns>
    public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId, string userId)
    {
        return await CreateContactFolderCoreAsync(displayName, parentFolderId, userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Creates a new child of the specified contact folder.
    /// </summary>
    /// <param name="displayName">The folder’s display name.</param>
    /// <param name="parentFolderId">A child of the user's contact folder.</param>
    /// <param name="userId">Specify the user.</param>
    /// <returns>Task object containing a contact folder object.</returns>
    public async Task<ContactFolder> CreateContactFolder(string displayName, string parentFolderId, UserId userId)
    {
        return await CreateContactFolderCoreAsync(displayName, parentFolderId, userId).ConfigureAwait(false);
    }

    private async Task<ContactFolder> CreateContactFolderCoreAsync(string displayName, string parentFolderId, UserId userId)
    {
        string json = "{\"displayName\":\"" + displayName?.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"}";

        if (parentFolderId == null || parentFolderId.Length == 0)
        {
            if (userId is not null)
            {
                json = await PostResponseDataAsync("users/" + GetUri(userId) + "/contactFolders/", json).ConfigureAwait(false);
            }
            else
            {
                json = await PostResponseDataAsync("me/contactFolders/", json).ConfigureAwait(false);
            }
        }
        else
        {
            if (userId is not null)
            {
                json = await PostResponseDataAsync("users/" + GetUri(userId) + "/contactFolders/" + parentFolderId + "/childFolders/", json).ConfigureAwait(false);
            }
            else
            {
                json = await PostResponseDataAsync("me/contactFolders/" + parentFolderId + "/childFolders/", json).ConfigureAwait(false);
            }
        }

        Json.JsonParser parser = new(json);
        return new ContactFolder(parser.GetObject());
    }
}
