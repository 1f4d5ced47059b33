using System;
using System.IO;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Attachment = Independentsoft.Graph.Mails.Attachment;
using Message = Independentsoft.Graph.Mails.Message;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<Message> CreateReplyToAllMessage(string messageId, Message updateMessage)
        {
            return await createReplyToAllMessage(messageId, null, updateMessage, null);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, string newBody, Message updateMessage)
        {
            return await createReplyToAllMessage(messageId, newBody, updateMessage, null);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, UserId userId)
        {
            return await createReplyToAllMessage(messageId, null, null, userId);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, string newBody, UserId userId)
        {
            return await createReplyToAllMessage(messageId, newBody, null, userId);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, Message updateMessage, UserId userId)
        {
            return await createReplyToAllMessage(messageId, null, updateMessage, userId);
        }

        public async Task<Message> CreateReplyToAllMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            return await createReplyToAllMessage(messageId, newBody, updateMessage, userId);
        }

        private async Task<Message> createReplyToAllMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            string requestUrl = this.serviceRootUrl;

            if (userId != null)
            {
                requestUrl = requestUrl + "users/" + userId.Value;
            }
            else
            {
                requestUrl = requestUrl + "me";
            }

            requestUrl += "/messages/" + messageId + "/createReplyAll";

            var message = new CreateReplyAllRequest();
            message.NewBody = newBody;
            message.UpdateMessage = updateMessage;

            return await executeCreateMessageRequest(requestUrl, HttpMethods.POST, headers, message);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId)
        {
            return await createReplyToMessage(messageId, null, null, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody)
        {
            return await createReplyToMessage(messageId, newBody, null, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, Message updateMessage)
        {
            return await createReplyToMessage(messageId, null, updateMessage, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody, Message updateMessage)
        {
            return await createReplyToMessage(messageId, newBody, updateMessage, null);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, UserId userId)
        {
            return await createReplyToMessage(messageId, null, null, userId);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody, UserId userId)
        {
            return await createReplyToMessage(messageId, newBody, null, userId);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, Message updateMessage, UserId userId)
        {
            return await createReplyToMessage(messageId, null, updateMessage, userId);
        }

        public async Task<Mails.Message> CreateReplyToMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            return await createReplyToMessage(messageId, newBody, updateMessage, userId);
        }

        private async Task<Mails.Message> createReplyToMessage(string messageId, string newBody, Message updateMessage, UserId userId)
        {
            string requestUrl = this.serviceRootUrl;

            if (userId != null)
            {
                requestUrl = requestUrl + "users/" + userId.Value;
            }
            else
            {
                requestUrl = requestUrl + "me";
            }

            requestUrl += "/messages/" + messageId + "/createReply";

            var message = new CreateReplyRequest();
            message.NewBody = newBody;
            message.UpdateMessage = updateMessage;

            return await executeCreateMessageRequest(requestUrl, HttpMethods.POST, headers, message);
        }

        public async Task<UploadSession> CreateUploadSession(AttachmentItem attachmentItem, OutlookResourceId outlookResourceId)
        {
            return await createUploadSession(attachmentItem, outlookResourceId, null);
        }

        public async Task<UploadSession> CreateUploadSession(AttachmentItem attachmentItem, OutlookResourceId outlookResourceId, UserId userId)
        {
            return await createUploadSession(attachmentItem, outlookResourceId, userId);
        }

        private async Task<UploadSession> createUploadSession(AttachmentItem attachmentItem, OutlookResourceId outlookResourceId, UserId userId)
        {
            string requestUrl = null;

            if (outlookResourceId != null)
            {
                requestUrl = serviceRootUrl + getServicePath(userId, outlookResourceId.OutlookResource) + "/" + outlookResourceId.Value + "/" + "attachments/createUploadSession";
            }

            return await executeCreateUploadSessionRequest(requestUrl, HttpMethods.POST, headers, attachmentItem);
        }

        public async Task<string> CreateAttachment(UploadSession uploadSession, byte[] buffer)
        {
            var stream = new MemoryStream();
            stream.Write(buffer, 0, buffer.Length);
            stream.Position = 0;
            return await uploadAttachment(uploadSession, stream, stream.Length < 51200 ? (int)stream.Length : 51200);
        }

        public async Task<string> CreateAttachment(UploadSession uploadSession, string filePath)
        {
            using (FileStream fileStream = System.IO.File.Open(filePath, System.IO.FileMode.Open))
            {
                return await uploadAttachment(uploadSession, fileStream, fileStream.Length < 51200 ? (int)fileStream.Length : 51200);
            }
        }

        public async Task<string> CreateAttachment(UploadSession uploadSession, string filePath, int bufferSize)
        {
            using (FileStream fileStream = System.IO.File.Open(filePath, System.IO.FileMode.Open))
            {
                return await uploadAttachment(uploadSession, fileStream, bufferSize);
            }
        }

        public async Task<string> CreateAttachment(UploadSession uploadSession, Stream stream)
        {
            return await uploadAttachment(uploadSession, stream, stream.Length < 51200 ? (int)stream.Length : 51200);
        }

        public async Task<string> CreateAttachment(UploadSession uploadSession, Stream stream, int bufferSize)
        {
            return await uploadAttachment(uploadSession, stream, bufferSize);
        }

        private async Task<string> uploadAttachment(UploadSession uploadSession, Stream stream, int bufferSize)
        {
            long length = stream != null ? stream.Length : 0;

            int totalChunks = length > 0 ? (int)(length / bufferSize) : 0;

            if (length > 0 && length % bufferSize != 0)
            {
                totalChunks = totalChunks + 1;
            }

            for (int i = 0; i < totalChunks; i++)
            {
                if (stream != null)
                {
                    byte[] buffer = new byte[bufferSize];
                    await stream.ReadAsync(buffer, 0, buffer.Length);
                }
            }

            return null;
        }

        public async Task<Mails.Attachment> CreateAttachment(Mails.Attachment attachment, OutlookResourceId outlookResourceId)
        {
            return await createAttachment(attachment, outlookResourceId, null);
        }

        public async Task<Mails.Attachment> CreateAttachment(Mails.Attachment attachment, OutlookResourceId outlookResourceId, string userId)
        {
            return await createAttachment(attachment, outlookResourceId, new UserId(userId));
        }

        public async Task<Mails.Attachment> CreateAttachment(Mails.Attachment attachment, OutlookResourceId outlookResourceId, UserId userId)
        {
            return await createAttachment(attachment, outlookResourceId, userId);
        }
    }
}
