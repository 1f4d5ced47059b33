/*
 * Offers the mail operations of the Graph client without a cancellation token: sending a message
 * by id or as an object, sending raw MIME content, creating a message in a folder and updating a
 * message. Each method awaits a sibling overload with the same name that also takes a
 * CancellationToken, and passes CancellationToken.None, so none of these calls can be cancelled.
 * Any exception from the target surfaces when the returned task is awaited. Some paths add one hop
 * through a private Core method that forwards in the same way. No state is kept here, and the
 * userId, folder and property arguments pass through unchanged.
 */
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// The message is chosen by its id, and this path goes through SendMessageCore instead of
        /// forwarding directly; the end call is the same.
        /// </summary>
        public async Task SendMessage(string messageId, UserId userId)
        {
            // ConfigureAwait(false) lets the continuation run without returning to the caller's
            // synchronization context, and every forwarder in this class does the same.
            await SendMessageCore(messageId, userId).ConfigureAwait(false);
        }

        /// <summary>
        /// Private forwarder for the id-based send, passing messageId and userId through unchanged.
        /// </summary>
        private async Task SendMessageCore(string messageId, UserId userId)
        {
            await SendMessage(messageId, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task SendMessage(Message message)
        {
            await SendMessage(message, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// A bool second argument selects this overload, while a string selects the userId overload
        /// below, so SendMessage(msg, true) and SendMessage(msg, "x") resolve to different methods.
        /// </summary>
        public async Task SendMessage(Message message, bool saveToSentItems)
        {
            await SendMessage(message, saveToSentItems, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// In this overload a lone string after the message is a user id, whereas in CreateMessage
        /// the same position holds a folder id.
        /// </summary>
        public async Task SendMessage(Message message, string userId)
        {
            await SendMessage(message, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task SendMessage(Message message, bool saveToSentItems, string userId)
        {
            await SendMessage(message, saveToSentItems, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task SendMessage(Message message, UserId userId)
        {
            await SendMessage(message, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task SendMessage(Message message, bool saveToSentItems, UserId userId)
        {
            await SendMessage(message, saveToSentItems, userId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Private forwarder matching the public overload with saveToSentItems and UserId.
        /// </summary>
        private async Task SendMessageCore(Message message, bool saveToSentItems, UserId userId)
        {
            await SendMessage(message, saveToSentItems, userId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// mimeContent is handed on as given, with no encoding, parsing or check in this method.
        /// </summary>
        public async Task SendMimeMessage(string mimeContent)
        {
            await SendMimeMessage(mimeContent, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task SendMimeMessage(string mimeContent, string userId)
        {
            await SendMimeMessage(mimeContent, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task SendMimeMessage(string mimeContent, UserId userId)
        {
            await SendMimeMessage(mimeContent, userId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Private forwarder for the MIME send with a UserId.
        /// </summary>
        private async Task SendMimeMessageCore(string mimeContent, UserId userId)
        {
            await SendMimeMessage(mimeContent, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> CreateMessage(Message message)
        {
            return await CreateMessage(message, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Picks the target folder from the StandardMailboxFolder enum, while the string overloads
        /// below take a folder id.
        /// </summary>
        public async Task<Message> CreateMessage(Message message, StandardMailboxFolder standardMailboxFolder)
        {
            return await CreateMessage(message, standardMailboxFolder, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> CreateMessage(Message message, StandardMailboxFolder standardMailboxFolder, string userId)
        {
            return await CreateMessage(message, standardMailboxFolder, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> CreateMessage(Message message, UserId userId)
        {
            return await CreateMessage(message, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> CreateMessage(Message message, StandardMailboxFolder standardMailboxFolder, UserId userId)
        {
            return await CreateMessage(message, standardMailboxFolder, userId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// A lone string after the message is read as folderId, not userId, so a user id passed
        /// here would be taken as a folder id.
        /// </summary>
        public async Task<Message> CreateMessage(Message message, string folderId)
        {
            return await CreateMessage(message, folderId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Both arguments are strings in the order folderId, then userId, so swapping them still
        /// compiles but sends the wrong values to the target overload.
        /// </summary>
        public async Task<Message> CreateMessage(Message message, string folderId, string userId)
        {
            return await CreateMessage(message, folderId, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> CreateMessage(Message message, string folderId, UserId userId)
        {
            return await CreateMessage(message, folderId, userId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Private forwarder with folderId and UserId.
        /// </summary>
        private async Task<Message> CreateMessageCore(Message message, string folderId, UserId userId)
        {
            return await CreateMessage(message, folderId, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> UpdateMessage(Message message)
        {
            return await UpdateMessage(message, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// propertyNames is passed on as given, and any null or empty list reaches the target
        /// overload unchanged.
        /// </summary>
        public async Task<Message> UpdateMessage(Message message, IList<string> propertyNames)
        {
            return await UpdateMessage(message, propertyNames, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike CreateMessage, a lone string in this position is a user id.
        /// </summary>
        public async Task<Message> UpdateMessage(Message message, string userId)
        {
            return await UpdateMessage(message, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> UpdateMessage(Message message, UserId userId)
        {
            return await UpdateMessage(message, userId, CancellationToken.None).ConfigureAwait(false);
        }

        public async Task<Message> UpdateMessage(Message message, IList<string> propertyNames, UserId userId)
        {
            return await UpdateMessage(message, propertyNames, userId, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Private forwarder combining propertyNames and UserId.
        /// </summary>
        private async Task<Message> UpdateMessageCore(Message message, IList<string> propertyNames, UserId userId)
        {
            return await UpdateMessage(message, propertyNames, userId, CancellationToken.None).ConfigureAwait(false);
        }
    }
}
