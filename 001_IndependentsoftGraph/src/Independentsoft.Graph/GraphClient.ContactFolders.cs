using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph;

public partial class GraphClient
{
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
        return await GetContactFoldersCoreAsync(parentFolderId, new UserId(userId), null).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets the user's contact folders.
    /// </summary>
    /// <param name="userId">Specify the user.</param>
    /// <param name="query">Use query parameters to change the shape of the response. For more information see: <see href="https://learn.microsoft.com/previous-versions/azure/ad/graph/howto/azure-ad-graph-api-supported-query-filter-and-paging-options">Supported OData Query Options</see></param>
    /// <returns>Task object containing a collection of contact folder objects.</returns>
    public async Task<IList<ContactFolder>> GetContactFolders(string parentFolderId, string userId, Query query)
    {
        return await GetContactFoldersCoreAsync(parentFolderId, new UserId(userId), query).ConfigureAwait(false);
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
        return await CreateContactFolderCoreAsync(displayName, parentFolderId, new UserId(userId)).ConfigureAwait(false);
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
        string url;

        if (parentFolderId == null || parentFolderId.Length == 0)
        {
            if (userId is not null)
            {
                url = _serviceRootUrl + userId.Path + "/contactFolders/";
            }
            else
            {
                url = _serviceRootUrl + "/me/contactFolders/";
            }
        }
        else
        {
            if (userId is not null)
            {
                url = _serviceRootUrl + userId.Path + "/contactFolders/" + parentFolderId + "/childFolders/";
            }
            else
            {
                url = _serviceRootUrl + "/me/contactFolders/" + parentFolderId + "/childFolders/";
            }
        }

        using HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Post, url) { Content = new StringContent(json, RequestEncoding, "application/json") }).ConfigureAwait(false);

        if (!response.IsSuccessStatusCode)
        {
            await OnRequestError(response, url, json).ConfigureAwait(false);
        }

        json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

        Json.Parser.JsonParser parser = new(json);
        return new ContactFolder((Json.Parser.JsonObject)parser.Parse());
    }

    private async Task<IList<ContactFolder>> GetContactFoldersCoreAsync(string parentFolderId, UserId userId, Query query)
    {
        string url = _serviceRootUrl + (userId ?? new UserId()).Path + "/contactFolders";

        if (parentFolderId != null && parentFolderId.Length > 0)
        {
            url += "/" + parentFolderId + "/childFolders";
        }

        if (query != null)
        {
            url += query.ToString();
        }

        using HttpResponseMessage response = await SendAsync(new HttpRequestMessage(HttpMethod.Get, url)).ConfigureAwait(false);

        if (!response.IsSuccessStatusCode)
        {
            await OnRequestError(response, url, null).ConfigureAwait(false);
        }

        IList<ContactFolder> folders = new List<ContactFolder>();

        using Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

        foreach (Json.Parser.JsonValue value in ((Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse()).GetArrayValues("value"))
        {
            folders.Add(new ContactFolder((Json.Parser.JsonObject)value));
        }

        return folders;
    }
}
