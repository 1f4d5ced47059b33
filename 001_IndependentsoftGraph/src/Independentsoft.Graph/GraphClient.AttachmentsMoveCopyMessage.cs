using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    /// <summary>
    /// This class provides methods for accessing Microsoft Graph.
    /// </summary>
    public partial class GraphClient
    {
        /// <summary>
        /// Deletes specified attachment.
        /// </summary>
        /// <param name="attachmentId">Id of the attachment.</param>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <seealso cref="GetAttachments(OutlookResourceId)"/>
        public async Task DeleteAttachment(string attachmentId, OutlookResourceId outlookResourceId)
        {
            await DeleteAttachment(attachmentId, outlookResourceId, "me").ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes specified attachment.
        /// </summary>
        /// <param name="attachmentId">Id of the attachment.</param>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="userId">Id of the user</param>
        /// <seealso cref="GetAttachments(OutlookResourceId)"/>
        public async Task DeleteAttachment(string attachmentId, OutlookResourceId outlookResourceId, string userId)
        {
            await DeleteContent("users/" + userId + "/" + outlookResourceId.Name + "/attachments/" + attachmentId).ConfigureAwait(false);
        }

        /// <summary>
        /// Deletes specified attachment.
        /// </summary>
        /// <param name="attachmentId">Id of the attachment.</param>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="userId">userId object encapsulating id of the user.</param>
        /// <seealso cref="GetAttachments(OutlookResourceId)"/>
        public async Task DeleteAttachment(string attachmentId, OutlookResourceId outlookResourceId, UserId userId)
        {
            if(userId == null)
            {
                userId = new UserId();
            }

            await DeleteContent("users/" + userId.Id + "/" + outlookResourceId.Name + "/attachments/" + attachmentId).ConfigureAwait(false);
        }

        private async Task<Attachment> GetAttachmentCore(string attachmentId, OutlookResourceId outlookResourceId, ResourceId resourceId, QueryOptions.Query query)
        {
            UserId userId = new UserId();

            string queryString = "";

            if(query != null)
            {
                queryString = GetQueryString(query);
            }

            string resourceIdQueryString = "";

            if(resourceId != null)
            {
                resourceIdQueryString = resourceId.GetODataQueryString();
            }


            string response = await GetContent("users/" + userId.Id + "/" + outlookResourceId.Name + "/attachments/" + attachmentId + queryString + resourceIdQueryString).ConfigureAwait(false);
            return XmlHelper.ParseAttachment(response);
        }

        /// <summary>
        /// Fetches a specified file attachment.
        /// </summary>
        /// <param name="attachmentId">Id of the attachment.</param>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <seealso cref="GetAttachments(OutlookResourceId)"/>
        public async Task<Attachment> GetAttachment(string attachmentId, OutlookResourceId outlookResourceId)
        {
            return await GetAttachmentCore(attachmentId, outlookResourceId, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches a specified file attachment.
        /// </summary>
        /// <param name="attachmentId">Id of the attachment.</param>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="query">Query object to specify query parameters.</param>
        /// <seealso cref="GetAttachments(OutlookResourceId, QueryOptions.Query)"/>
        public async Task<Attachment> GetAttachment(string attachmentId, OutlookResourceId outlookResourceId, QueryOptions.Query query)
        {
            return await GetAttachmentCore(attachmentId, outlookResourceId, null, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches a specified file attachment.
        /// </summary>
        /// <param name="attachmentId">Id of the attachment.</param>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="resourceId">Id of the request or reply to get attachment for.</param>
        /// <seealso cref="GetAttachments(OutlookResourceId, ResourceId)"/>
        public async Task<Attachment> GetAttachment(string attachmentId, OutlookResourceId outlookResourceId, ResourceId resourceId)
        {
            return await GetAttachmentCore(attachmentId, outlookResourceId, resourceId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Fetches a specified file attachment.
        /// </summary>
        /// <param name="attachmentId">Id of the attachment.</param>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="resourceId">Id of the request or reply to get attachment for.</param>
        /// <param name="query">Query object to specify query parameters.</param>
        /// <seealso cref="GetAttachments(OutlookResourceId, ResourceId)"/>
        public async Task<Attachment> GetAttachment(string attachmentId, OutlookResourceId outlookResourceId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetAttachmentCore(attachmentId, outlookResourceId, resourceId, query).ConfigureAwait(false);
        }

        private async Task<IList<Attachment>> GetAttachmentsCore(OutlookResourceId outlookResourceId, ResourceId resourceId, QueryOptions.Query query)
        {
            UserId userId = new UserId();

            string queryString = "";

            if (query != null)
            {
                queryString = GetQueryString(query);
            }

            string resourceIdQueryString = "";

            if (resourceId != null)
            {
                resourceIdQueryString = resourceId.GetODataQueryString();
            }

            List<Attachment> attachments = new List<Attachment>();
            var response = await GetContent("users/"+ userId.Id + "/" + outlookResourceId.Name + "/attachments/" + queryString + resourceIdQueryString).ConfigureAwait(false);

            List<string> nextLinks;

            attachments.AddRange(XmlHelper.ParseAttachments(response, out nextLinks));

            while (nextLinks.Count > 0)
            {
                var responseTask = await GetContentAbsoluteUrl(nextLinks[0]).ConfigureAwait(false);
                nextLinks.RemoveAt(0);
                attachments.AddRange(XmlHelper.ParseAttachments(responseTask, out List<string> nextUrls));
                nextLinks.AddRange(nextUrls);
            }

            return attachments;
        }

        /// <summary>
        /// Lists file attachments for an item.
        /// </summary>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <seealso cref="GetAttachment(string, OutlookResourceId)"/>
        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId outlookResourceId)
        {
            return await GetAttachmentsCore(outlookResourceId, null, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists file attachments for an item.
        /// </summary>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="query">Query object to specify query parameters.</param>
        /// <seealso cref="GetAttachment(string, OutlookResourceId, QueryOptions.Query)"/>
        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId outlookResourceId, QueryOptions.Query query)
        {
            return await GetAttachmentsCore(outlookResourceId, null, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists file attachments for an item.
        /// </summary>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="resourceId">Id of the request or reply to get attachments for.</param>
        /// <seealso cref="GetAttachment(string, OutlookResourceId, ResourceId)"/>
        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId outlookResourceId, ResourceId resourceId)
        {
            return await GetAttachmentsCore(outlookResourceId, resourceId, null).ConfigureAwait(false);
        }

        /// <summary>
        /// Lists file attachments for an item.
        /// </summary>
        /// <param name="outlookResourceId">OutlookResourceId object encapsulating id of the user or group(O365).</param>
        /// <param name="resourceId">Id of the request or reply to get attachments for.</param>
        /// <param name="query">Query object to specify query parameters.</param>
        /// <seealso cref="GetAttachment(string, OutlookResourceId, ResourceId, QueryOptions.Query)"/>
        public async Task<IList<Attachment>> GetAttachments(OutlookResourceId outlookResourceId, ResourceId resourceId, QueryOptions.Query query)
        {
            return await GetAttachmentsCore(outlookResourceId, resourceId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// Move specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="standardMailboxFolder">Name of the standard mailbox folder.</param>
        /// <seealso cref="GetMessage(string)"/>
        /// <seealso cref="CopyMessage(string, StandardMailboxFolder)"/>
        public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder standardMailboxFolder)
        {
            return await MoveMessage(messageId, standardMailboxFolder, "me").ConfigureAwait(false);
        }

        /// <summary>
        /// Move specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="standardMailboxFolder">Name of the standard mailbox folder.</param>
        /// <param name="userId">Id of the user.</param>
        /// <seealso cref="GetMessage(string, string)"/>
        /// <seealso cref="CopyMessage(string, StandardMailboxFolder, string)"/>
        public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder standardMailboxFolder, string userId)
        {
            MoveOrCopyRequest request = new MoveOrCopyRequest();
            request.DestintionFolderId = standardMailboxFolder.ToString();

            var response = await PostContent("users/"+ userId + "/messages/" + messageId + "/move", request.ToJsonString()).ConfigureAwait(false);
            return JsonConverter.GetMessageFromMoveOrCopyResponse(response);
        }

        /// <summary>
        /// Move specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="standardMailboxFolder">Name of the standard mailbox folder.</param>
        /// <param name="userId">UserId object to specify user id.</param>
        /// <seealso cref="GetMessage(string, Independentsoft.Graph.Users.UserId)"/>
        /// <seealso cref="CopyMessage(string, StandardMailboxFolder, Independentsoft.Graph.Users.UserId)"/>
        public async Task<Message> MoveMessage(string messageId, StandardMailboxFolder standardMailboxFolder, UserId userId)
        {
            return await MoveMessage(messageId, standardMailboxFolder, userId.Id).ConfigureAwait(false);
        }

        /// <summary>
        /// Move specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="destintionFolderId">Id of the destination mail folder.</param>
        /// <seealso cref="GetMessage(string)"/>
        /// <seealso cref="CopyMessage(string, string)"/>
        public async Task<Message> MoveMessage(string messageId, string destintionFolderId)
        {
            return await MoveMessage(messageId, destintionFolderId, "me").ConfigureAwait(false);
        }

        /// <summary>
        /// Move specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="destintionFolderId">Id of the destination mail folder.</param>
        /// <param name="userId">Id of the user.</param>
        /// <seealso cref="GetMessage(string, string)"/>
        /// <seealso cref="CopyMessage(string, string, string)"/>
        public async Task<Message> MoveMessage(string messageId, string destintionFolderId, string userId)
        {
            MoveOrCopyRequest request = new MoveOrCopyRequest();
            request.DestintionFolderId = destintionFolderId;

            var response = await PostContent("users/" + userId + "/messages/" + messageId + "/move", request.ToJsonString()).ConfigureAwait(false);
            return JsonConverter.GetMessageFromMoveOrCopyResponse(response);
        }

        /// <summary>
        /// Move specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="destintionFolderId">Id of the destination mail folder.</param>
        /// <param name="userId">UserId object to specify user id.</param>
        /// <seealso cref="GetMessage(string, Independentsoft.Graph.Users.UserId)"/>
        /// <seealso cref="CopyMessage(string, string, Independentsoft.Graph.Users.UserId)"/>
        public async Task<Message> MoveMessage(string messageId, string destintionFolderId, UserId userId)
        {
            return await MoveMessage(messageId, destintionFolderId, userId.Id).ConfigureAwait(false);
        }

        /// <summary>
        /// Copy specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="standardMailboxFolder">Name of the standard mailbox folder.</param>
        /// <seealso cref="GetMessage(string)"/>
        /// <seealso cref="MoveMessage(string, StandardMailboxFolder)"/>
        public async Task<Message> CopyMessage(string messageId, StandardMailboxFolder standardMailboxFolder)
        {
            return await CopyMessage(messageId, standardMailboxFolder, "me").ConfigureAwait(false);
        }

        /// <summary>
        /// Copy specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="standardMailboxFolder">Name of the standard mailbox folder.</param>
        /// <param name="userId">Id of the user.</param>
        /// <seealso cref="GetMessage(string, string)"/>
        /// <seealso cref="MoveMessage(string, StandardMailboxFolder, string)"/>
        public async Task<Message> CopyMessage(string messageId, StandardMailboxFolder standardMailboxFolder, string userId)
        {
            MoveOrCopyRequest request = new MoveOrCopyRequest();
            request.DestintionFolderId = standardMailboxFolder.ToString();

            var response = await PostContent("users/" + userId + "/messages/" + messageId + "/copy", request.ToJsonString()).ConfigureAwait(false);
            return JsonConverter.GetMessageFromMoveOrCopyResponse(response);
        }

        /// <summary>
        /// Copy specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="standardMailboxFolder">Name of the standard mailbox folder.</param>
        /// <param name="userId">UserId object to specify user id.</param>
        /// <seealso cref="GetMessage(string, Independentsoft.Graph.Users.UserId)"/>
        /// <seealso cref="MoveMessage(string, StandardMailboxFolder, Independentsoft.Graph.Users.UserId)"/>
        public async Task<Message> CopyMessage(string messageId, StandardMailboxFolder standardMailboxFolder, UserId userId)
        {
            return await CopyMessage(messageId, standardMailboxFolder, userId.Id).ConfigureAwait(false);
        }

        /// <summary>
        /// Copy specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="destintionFolderId">Id of the destination mail folder.</param>
        /// <seealso cref="GetMessage(string)"/>
        /// <seealso cref="MoveMessage(string, string)"/>
        public async Task<Message> CopyMessage(string messageId, string destintionFolderId)
        {
            return await CopyMessage(messageId, destintionFolderId, "me").ConfigureAwait(false);
        }

        /// <summary>
        /// Copy specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="destintionFolderId">Id of the destination mail folder.</param>
        /// <param name="userId">Id of the user.</param>
        /// <seealso cref="GetMessage(string, string)"/>
        /// <seealso cref="MoveMessage(string, string, string)"/>
        public async Task<Message> CopyMessage(string messageId, string destintionFolderId, string userId)
        {
            MoveOrCopyRequest request = new MoveOrCopyRequest();
            request.DestintionFolderId = destintionFolderId;

            var response = await PostContent("users/" + userId + "/messages/" + messageId + "/copy", request.ToJsonString()).ConfigureAwait(false);
            return JsonConverter.GetMessageFromMoveOrCopyResponse(response);
        }

        /// <summary>
        /// Copy specific message to another folder within the specified user’s mailbox.
        /// </summary>
        /// <param name="messageId">Id of the message.</param>
        /// <param name="destintionFolderId">Id of the destination mail folder.</param>
        /// <param name="userId">UserId object to specify user id.</param>
        /// <seealso cref="GetMessage(string, Independentsoft.Graph.Users.UserId)"/>
        /// <seealso cref="MoveMessage(string, string, Independentsoft.Graph.Users.UserId)"/>
        public async Task<Message> CopyMessage(string messageId, string destintionFolderId, UserId userId)
        {
            return await CopyMessage(messageId, destintionFolderId, userId.Id).ConfigureAwait(false);
        }
    }
}
