using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph;

public partial class GraphClient
{
    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients)
    {
        // Each overload awaits with ConfigureAwait(false) so the continuation does not resume on
        // the caller's captured synchronization context.
        await ForwardMessageCoreAsync(messageId, toRecipients, null, null, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    /// <param name="newBody">A new body of the message.</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody)
    {
        await ForwardMessageCoreAsync(messageId, toRecipients, newBody, null, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    /// <param name="updateMessage">Message object that contains properties that are to be updated.</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message updateMessage)
    {
        await ForwardMessageCoreAsync(messageId, toRecipients, null, updateMessage, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    /// <param name="newBody">A new body of the message.</param>
    /// <param name="updateMessage">Message object that contains properties that are to be updated.</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage)
    {
        await ForwardMessageCoreAsync(messageId, toRecipients, newBody, updateMessage, null).ConfigureAwait(false);
    }

    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    /// <param name="userId">Specify the user who owns the resource.</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, UserId userId)
    {
        await ForwardMessageCoreAsync(messageId, toRecipients, null, null, userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    /// <param name="newBody">A new body of the message.</param>
    /// <param name="userId">Specify the user who owns the resource.</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, UserId userId)
    {
        await ForwardMessageCoreAsync(messageId, toRecipients, newBody, null, userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    /// <param name="updateMessage">Message object that contains properties that are to be updated.</param>
    /// <param name="userId">Specify the user who owns the resource.</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, Message updateMessage, UserId userId)
    {
        await ForwardMessageCoreAsync(messageId, toRecipients, null, updateMessage, userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Forward a message.
    /// </summary>
    /// <param name="messageId">Message identifier</param>
    /// <param name="toRecipients">Expected recipients</param>
    /// <param name="newBody">A new body of the message.</param>
    /// <param name="updateMessage">Message object that contains properties that are to be updated.</param>
    /// <param name="userId">Specify the user who owns the resource.</param>
    public async Task ForwardMessage(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage, UserId userId)
    {
        await ForwardMessageCoreAsync(messageId, toRecipients, newBody, updateMessage, userId).ConfigureAwait(false);
    }

    /// <summary>
    /// Every ForwardMessage overload funnels here. A null newBody, updateMessage or userId means
    /// that part is left out, so each overload passes null for what it does not take.
    /// </summary>
    private async Task ForwardMessageCoreAsync(string messageId, IList<EmailAddress> toRecipients, string newBody, Message updateMessage, UserId userId)
    {
        // Only messageId is checked here. An empty string passes this check, and toRecipients is
        // handed to ToJson as given.
        if (messageId == null)
        {
            throw new ArgumentNullException(nameof(messageId));
        }

        // This runs before ToJson, so anything AssignNewBooleans sets on updateMessage is included
        // in the serialized request body.
        if (updateMessage is not null)
        {
            AssignNewBooleans(updateMessage, false, "MessageUpdate");
        }

        string json = ForwardMessageObject.ToJson(toRecipients, newBody, updateMessage);

        // With no userId the request targets the signed-in user's mailbox through "me". For
        // example, messageId "abc" posts to "me/messages/abc/forward". Otherwise the path is built
        // from GetUri(userId) under "users/".
        if (userId is not null)
        {
            await PostAsync("users/" + GetUri(userId) + "/messages/" + messageId + "/forward", json).ConfigureAwait(false);
        }
        else
        {
            await PostAsync("me/messages/" + messageId + "/forward", json).ConfigureAwait(false);
        }
    }
}
