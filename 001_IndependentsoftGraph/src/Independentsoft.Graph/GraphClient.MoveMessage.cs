using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace Independentsoft.Graph;

public partial class GraphClient
{
    /// <summary>
    /// Create a new folder given its immediate parent as a <see cref="MailFolder" /> object.
    /// </summary>
    /// <param name="mailFolderId">The id of the immediate parent <see cref="MailFolder" />.</param>
    /// <param name="displayName">The new <see cref="MailFolder" />'s display name.</param>
    /// <param name="userId">User id or user principal name.</param>
    /// <returns>Returns a <see cref="MailFolder" /> containing the new <see cref="MailFolder" />.</returns>
    public async Task<MailFolder> CreateChildFolder(string mailFolderId, string displayName, UserId userId = null)
    {
        MailFolder mailFolder;
        if (mailFolderId == null)
        {
            throw new ArgumentNullException("mailFolderId");
        }
        if (displayName == null)
        {
            throw new ArgumentNullException("displayName");
        }
        string url = _serviceRootUrl + (userId ?? new UserId()).Path + "/mailFolders/" + mailFolderId + "/childFolders";
        string jsonData = "{ \"displayName\" : \"" + JsonWriter.EscapeJson(displayName) + "\"}";
        mailFolder = null;
        HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
        try
        {
            requestMessage.Content = new StringContent(jsonData, RequestEncoding, "application/json");
            HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext: false);
            try
            {
                if (!responseMessage.IsSuccessStatusCode)
                {
                    await OnRequestError(responseMessage, url, jsonData).ConfigureAwait(continueOnCapturedContext: false);
                    return mailFolder;
                }

                using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false);
                if (new JsonParser(new StreamReader(stream)).Parse() is JsonObject jsonObject)
                {
                    mailFolder = new MailFolder(jsonObject);
                }
            }
            finally
            {
                responseMessage?.Dispose();
            }
        }
        finally
        {
            requestMessage?.Dispose();
        }
        return mailFolder;
    }

    /// <summary>
    /// Move a message into a folder.
    /// </summary>
    /// <param name="messageId">The <see cref="Message" /> id.</param>
    /// <param name="destinationId">The id of the destination <see cref="MailFolder" />.</param>
    /// <returns>Returns a <see cref="Message" /> that represents an Outlook messages.</returns>
    public async Task<Message> MoveMessage(string messageId, string destinationId)
    {
        return await MoveMessage(messageId, destinationId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
    }

    /// <summary>
    /// Move a message into a folder.
    /// </summary>
    /// <param name="messageId">The <see cref="Message" /> id.</param>
    /// <param name="destinationId">StandardMailboxFolder folder.</param>
    /// <returns>Returns a <see cref="Message" /> that represents an Outlook messages.</returns>
    public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder destinationId)
    {
        return await MoveMessage(messageId, destinationId, new UserId()).ConfigureAwait(continueOnCapturedContext: false);
    }

    /// <summary>
    /// Move a message into a folder.
    /// </summary>
    /// <param name="messageId">The <see cref="Message" /> id.</param>
    /// <param name="destinationId">StandardMailboxFolder folder.</param>
    /// <param name="userId">User id or user principal name.</param>
    /// <returns>Returns a <see cref="Message" /> that represents an Outlook messages.</returns>
    public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder destinationId, UserId userId)
    {
        return await MoveMessage(messageId, EnumStrings.StandardMailboxFolderToString(destinationId), userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Move a message into a folder.
    /// </summary>
    /// <param name="messageId">The <see cref="Message" /> id.</param>
    /// <param name="destinationId">The id of the destination <see cref="MailFolder" />.</param>
    /// <param name="userId">User id or user principal name.</param>
    /// <returns>Returns a <see cref="Message" /> that represents an Outlook messages.</returns>
    public async Task<Message> MoveMessage(string messageId, string destinationId, UserId userId)
    {
        return await MoveMessageInternal(messageId, destinationId, userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Move a message into a folder.
    /// </summary>
    /// <param name="messageId">The <see cref="Message" /> id.</param>
    /// <param name="destinationId">The id of the destination <see cref="MailFolder" />.</param>
    /// <param name="userPrincipalName">User principal name.</param>
    /// <returns>Returns a <see cref="Message" /> that represents an Outlook messages.</returns>
    public async Task<Message> MoveMessage(string messageId, string destinationId, string userPrincipalName)
    {
        return await MoveMessage(messageId, destinationId, new UserId(userPrincipalName)).ConfigureAwait(continueOnCapturedContext: false);
    }

    /// <summary>
    /// Move a message into a folder.
    /// </summary>
    /// <param name="messageId">The <see cref="Message" /> id.</param>
    /// <param name="destinationId">StandardMailboxFolder folder.</param>
    /// <param name="userPrincipalName">User principal name.</param>
    /// <returns>Returns a <see cref="Message" /> that represents an Outlook messages.</returns>
    public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder destinationId, string userPrincipalName)
    {
        return await MoveMessage(messageId, destinationId, new UserId(userPrincipalName)).ConfigureAwait(continueOnCapturedContext: false);
    }

    internal async Task<Message> MoveMessageInternal(string messageId, string destinationId, UserId userId)
    {
        Message message;
        if (messageId == null)
        {
            throw new ArgumentNullException("messageId");
        }
        if (destinationId == null)
        {
            throw new ArgumentNullException("destinationId");
        }
        string url = _serviceRootUrl + userId.Path + "/messages/" + messageId + "/move";
        string jsonData = "{ \"destinationId\" : \"" + JsonWriter.EscapeJson(destinationId) + "\"}";
        message = null;
        HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, url);
        try
        {
            requestMessage.Content = new StringContent(jsonData, RequestEncoding, "application/json");
            HttpResponseMessage responseMessage = await SendAsync(requestMessage).ConfigureAwait(continueOnCapturedContext: false);
            try
            {
                if (!responseMessage.IsSuccessStatusCode)
                {
                    await OnRequestError(responseMessage, url, jsonData).ConfigureAwait(continueOnCapturedContext: false);
                    return message;
                }

                using Stream stream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false);
                if (new JsonParser(new StreamReader(stream)).Parse() is JsonObject jsonObject)
                {
                    message = new Message(jsonObject);
                }
            }
            finally
            {
                responseMessage?.Dispose();
            }
        }
        finally
        {
            requestMessage?.Dispose();
        }
        return message;
    }
}
