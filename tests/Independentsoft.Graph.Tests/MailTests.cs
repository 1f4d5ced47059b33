using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Xunit;

namespace Independentsoft.Graph.Tests
{
    // Mail messages and their attachments through GraphClient against the Graph stand-in.
    public class MailTests
    {
        private static Message NewMessage(string subject)
        {
            Message message = new Message { Subject = subject, Body = new ItemBody("Hello from Adele") };
            message.ToRecipients.Add(new EmailAddress("alex@contoso.com", "Alex"));
            return message;
        }

        // A message that reached Adele's inbox from Alex, with Megan also on it.
        private static async Task<Message> Received(GraphClient client, string subject)
        {
            Message message = new Message { Subject = subject, Body = new ItemBody("Hi Adele"), From = new EmailAddress("alex@contoso.com", "Alex") };
            message.ToRecipients.Add(new EmailAddress("adele@contoso.com", "Adele"));
            message.ToRecipients.Add(new EmailAddress("megan@contoso.com", "Megan"));
            return await client.CreateMessage(message, StandardMailboxFolder.Inbox);
        }

        private static async Task<IList<string>> Subjects(GraphClient client, StandardMailboxFolder folder)
        {
            return (await client.GetMessages(folder)).Select(m => m.Subject).ToList();
        }

        [Fact]
        public async Task CreateDraftMessage()
        {
            GraphClient client = Service.SignedIn();

            Message draft = await client.CreateMessage(NewMessage("Plans\u0001\v"));

            Assert.NotNull(draft.Id);
            Assert.Equal("alex@contoso.com", draft.ToRecipients.Single().Address);
            Assert.Equal(new[] { "Plans\u0001\v" }, await Subjects(client, StandardMailboxFolder.Drafts));
            Assert.Equal((await client.GetMailFolder("drafts")).Id, draft.ParentFolderId);
        }

        [Fact]
        public async Task ListMessages()
        {
            GraphClient client = Service.SignedIn();
            await client.CreateMessage(NewMessage("One"));
            await Received(client, "Two");

            Assert.Equal(new[] { "One", "Two" }, (await client.GetMessages()).Select(m => m.Subject));
            Assert.Equal(new[] { "Two" }, (await client.GetMessagesAsync(new UserId(), "inbox", null)).Select(m => m.Subject));
            Assert.IsType<Message>((await client.GetMessagesAsync(new UserId(), "inbox", null)).Single());
            Assert.Equal(new[] { "One" }, (await client.GetMessages(new QueryOptions.Query { Filter = new QueryOptions.IsEqualTo("subject", "One") })).Select(m => m.Subject));
            Assert.Equal(new[] { "Two" }, (await client.GetMessages(new QueryOptions.Query { Top = 1, Skip = 1 })).Select(m => m.Subject));
        }

        [Fact]
        public async Task ListMessagesHoldingMeetingRequest()
        {
            GraphService.GraphServiceHandler service = Service.Create();
            GraphClient client = Service.SignedIn(service);
            string id = await Service.Seed(service, client, HttpMethod.Post, "/me/mailFolders/inbox/messages", "{\"@odata.type\": \"#microsoft.graph.eventMessage\", \"subject\": \"Review\", \"event\": {\"id\": \"review\", \"subject\": \"Review\"}}");

            Assert.Equal(id, Assert.IsType<Calendars.EventMessage>((await client.GetMessagesAsync(new UserId(), "inbox", null)).Single()).Id);
            Assert.Equal("Review", (await client.GetEvent(new Calendars.EventMessageId(id))).Subject);
        }

        [Fact]
        public async Task GetMessage()
        {
            GraphClient client = Service.SignedIn();
            Message created = await Received(client, "Question");

            Message message = await client.GetMessage(created.Id);

            Assert.Equal("Question", message.Subject);
            Assert.Equal((await client.GetMailFolder("inbox")).Id, created.ParentFolderId);
            Assert.Equal("alex@contoso.com", message.From.Address);
            Assert.Equal("Question", (await client.GetMessage(created.Id, "adele@contoso.com")).Subject);
        }

        [Fact]
        public async Task UnknownMessageGivesServiceError()
        {
            GraphClient client = Service.SignedIn();

            GraphException e = await Assert.ThrowsAsync<GraphException>(() => client.GetMessage("0123456789abcdef0123456789abcdef"));

            Assert.Equal("itemNotFound", e.Code);
        }

        [Fact]
        public async Task UpdateMessage()
        {
            GraphClient client = Service.SignedIn();
            Message draft = await client.CreateMessage(NewMessage("Draft"));
            draft.Subject = "Final";

            Message updated = await client.UpdateMessage(draft, new List<string> { "subject" });

            Assert.Equal("Final", updated.Subject);
            Assert.Equal("Final", (await client.GetMessage(draft.Id)).Subject);
        }

        [Fact]
        public async Task DeleteMessage()
        {
            GraphClient client = Service.SignedIn();
            Message draft = await client.CreateMessage(NewMessage("Gone"));

            await client.DeleteMessage(draft.Id);

            Assert.Empty(await client.GetMessages());
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.DeleteMessage(draft.Id))).Code);
        }

        [Fact]
        public async Task SendNewMessage()
        {
            GraphClient client = Service.SignedIn();

            await client.SendMessage(NewMessage("Sent at once"));
            await client.SendMail(NewMessage("Sent by sendMail"), true);
            await client.SendMessage(NewMessage("Not kept"), false);

            IList<Message> sent = await client.GetMessages(StandardMailboxFolder.SentItems);
            Assert.Equal(new[] { "Sent at once", "Sent by sendMail" }, sent.Select(m => m.Subject));
            Assert.False(sent[0].IsDraft);
        }

        [Fact]
        public async Task SendDraftMessage()
        {
            GraphClient client = Service.SignedIn();
            Message draft = await client.CreateMessage(NewMessage("Draft to send"));
            await client.CreateAttachment(new FileAttachment(new byte[] { 1 }, "a.bin", "application/octet-stream"), new MessageId(draft.Id));

            await client.SendMessage(draft.Id);

            Assert.Empty(await client.GetMessages(StandardMailboxFolder.Drafts));
            Message sent = await client.GetMessage(draft.Id);
            Assert.Equal((await client.GetMailFolder("sentitems")).Id, sent.ParentFolderId);
            Assert.False(sent.IsDraft);
            Assert.Equal("a.bin", (await client.GetAttachments(new MessageId(draft.Id))).Single().Name);
        }

        [Fact]
        public async Task MessageExtendedPropertiesReadBack()
        {
            GraphClient client = Service.SignedIn();
            Message message = NewMessage("Tagged");
            message.ExtendedProperties.Add(new SingleValueExtendedProperty(new ExtendedPropertyName("ProjectCode", "{4A3F2C1B-0D9E-4F8A-B7C6-5E4D3C2B1A09}", ExtendedPropertyType.String), "P-7"));
            message.ExtendedProperties.Add(new SingleValueExtendedProperty(new MapiPropertyTag(0x0070, ExtendedPropertyType.String), "Tagged"));
            message.ExtendedProperties.Add(new MultiValueExtendedProperty(new MapiPropertyTag(0x8001, ExtendedPropertyType.StringArray), new List<string> { "a", "b" }));

            Message read = await client.GetMessage((await client.CreateMessage(message)).Id);

            Assert.Equal(new[] { "String {4A3F2C1B-0D9E-4F8A-B7C6-5E4D3C2B1A09} Name ProjectCode", "String 0x0070", "StringArray 0x8001" }, read.ExtendedProperties.Select(p => p.Id?.ToString()));
        }

        [Fact]
        public async Task ReplyReplyAllAndForward()
        {
            GraphClient client = Service.SignedIn();
            Message received = await Received(client, "Lunch");

            await client.ReplyTo(received.Id, "Yes");
            await client.ReplyToAll(received.Id, "Yes, all of us");
            await client.ForwardMessage(received.Id, new List<EmailAddress> { new EmailAddress("nestor@contoso.com") }, "FYI", new UserId());
            await client.ForwardMail(received.Id, "Have a look", new UserId());

            IList<Message> sent = await client.GetMessages(StandardMailboxFolder.SentItems);
            Assert.Equal(new[] { "RE: Lunch", "RE: Lunch", "FW: Lunch", "FW: Lunch" }, sent.Select(m => m.Subject));
            Assert.Equal(new[] { "alex@contoso.com" }, sent[0].ToRecipients.Select(r => r.Address));
            Assert.Equal("Yes", sent[0].Body.Content);
            Assert.Equal(new[] { "alex@contoso.com", "adele@contoso.com", "megan@contoso.com" }, sent[1].ToRecipients.Select(r => r.Address));
            Assert.Equal(new[] { "nestor@contoso.com" }, sent[2].ToRecipients.Select(r => r.Address));
        }

        [Fact]
        public async Task ReplyAndReplyAllWithCommentAndUpdatedMessage()
        {
            GraphClient client = Service.SignedIn();
            Message received = await Received(client, "Lunch");

            await client.ReplyTo(received.Id, "Yes", new Message { Subject = "Lunch at noon" });
            await client.ReplyToAll(received.Id, "Yes, all of us", new Message { Subject = "Lunch at noon" });

            Assert.Equal(new[] { "Lunch at noon", "Lunch at noon" }, await Subjects(client, StandardMailboxFolder.SentItems));
        }

        [Fact]
        public async Task CreateReplyReplyAllAndForwardDrafts()
        {
            GraphClient client = Service.SignedIn();
            Message received = await Received(client, "Budget");

            Message reply = await client.CreateReplyToMessage(received.Id, "Looks good");
            Message replyAll = await client.CreateReplyToAllMessage(received.Id);
            Message forward = await client.CreateForwardMessage(received.Id, new List<EmailAddress> { new EmailAddress("nestor@contoso.com") }, "See below");
            Message forwarded = await client.ForwardMail(received.Id, new Message { Subject = "Budget for Lynne" }, new List<EmailAddress> { new EmailAddress("lynne@contoso.com") });

            Assert.Equal(new[] { "RE: Budget", "RE: Budget", "FW: Budget", "Budget for Lynne" }, new[] { reply, replyAll, forward, forwarded }.Select(m => m.Subject));
            Assert.True(reply.IsDraft);
            Assert.Equal(3, replyAll.ToRecipients.Count);
            Assert.Equal("nestor@contoso.com", forward.ToRecipients.Single().Address);
            Assert.Equal(4, (await client.GetMessages(StandardMailboxFolder.Drafts)).Count);
            Assert.Equal("lynne@contoso.com", (await client.GetMessage(forwarded.Id)).ToRecipients.Single().Address);
        }

        [Fact]
        public async Task MoveAndCopyMessage()
        {
            GraphClient client = Service.SignedIn();
            Message received = await Received(client, "Old news");
            await client.CreateAttachment(new FileAttachment(new byte[] { 1 }, "a.bin", "application/octet-stream"), new MessageId(received.Id));

            Message copy = await client.CopyMessage(received.Id, "archive");
            Message moved = await client.MoveMessage(received.Id, StandardMailboxFolder.DeletedItems);

            Assert.NotEqual(received.Id, copy.Id);
            Assert.Empty(await client.GetMessages(StandardMailboxFolder.Inbox));
            Assert.Equal(new[] { "Old news" }, await Subjects(client, StandardMailboxFolder.DeletedItems));
            Assert.Equal(new[] { "Old news" }, await Subjects(client, StandardMailboxFolder.Archive));
            Assert.Equal((await client.GetMailFolder("deleteditems")).Id, (await client.GetMessage(moved.Id)).ParentFolderId);
            Assert.Single(await client.GetAttachments(new MessageId(moved.Id)));
            Assert.Single(await client.GetAttachments(new MessageId(copy.Id)));
        }

        [Fact]
        public async Task MessageChanges()
        {
            GraphClient client = Service.SignedIn();
            Message first = await Received(client, "First");

            MessageChanges changes = await client.GetMessageChanges(StandardMailboxFolder.Inbox);
            Assert.Equal(new[] { "First" }, changes.Messages.Select(m => m.Subject));
            Assert.NotNull(changes.DeltaLink);

            await Received(client, "Second");
            await client.DeleteMessage(first.Id);
            MessageChanges next = await client.GetMessageChanges(changes.DeltaLink);

            Assert.Equal(new[] { "Second", null }, next.Messages.Select(m => m.Subject));
            Assert.Equal(first.Id, next.Messages[1].Id);
        }

        [Fact]
        public async Task MimeContentAndSendMime()
        {
            GraphClient client = Service.SignedIn();
            Message received = await Received(client, "Report");

            string mime = await client.GetMessageMimeContent(received.Id);
            Assert.Contains("Subject: Report\r\n", mime);
            Assert.Contains("To: adele@contoso.com, megan@contoso.com\r\n", mime);

            string outgoing = "From: adele@contoso.com\r\nTo: alex@contoso.com\r\nSubject: MIME hello\r\nContent-Type: text/plain\r\n\r\nSent as MIME.";
            await client.SendMimeMessage(outgoing);

            Message sent = (await client.GetMessages(StandardMailboxFolder.SentItems)).Single();
            Assert.Equal("MIME hello", sent.Subject);
            Assert.Equal(outgoing, await client.GetMessageMimeContent(sent.Id));
        }

        [Fact]
        public async Task Attachments()
        {
            GraphClient client = Service.SignedIn();
            Message draft = await client.CreateMessage(NewMessage("With file"));
            MessageId messageId = new MessageId(draft.Id);

            Attachment added = await client.CreateAttachment(new FileAttachment(new byte[] { 1, 2, 3 }, "a.bin", "application/octet-stream"), messageId);
            IList<Attachment> listed = await client.GetAttachments(messageId);
            FileAttachment read = (FileAttachment)await client.GetAttachment(added.Id, messageId, (QueryOptions.Query)null);

            Assert.Equal("a.bin", listed.Single().Name);
            Assert.Equal("a.bin", (await client.GetAttachments(new UserId(), messageId)).Single().Name);
            Assert.Equal(new byte[] { 1, 2, 3 }, read.Content);
            MemoryStream saved = new MemoryStream();
            read.Save(saved);
            Assert.Equal(3, saved.Length);

            Attachment linked = await client.CreateAttachment(new ReferenceAttachment { Name = "Plan.docx", SourceUrl = "https://contoso-my.sharepoint.com/personal/adele/Documents/Plan.docx", ProviderType = ReferenceAttachmentProvider.OneDriveBusiness, Permission = ReferenceAttachmentPermission.Edit }, messageId);
            ReferenceAttachment link = (ReferenceAttachment)await client.GetAttachment(linked.Id, messageId, (QueryOptions.Query)null);
            Assert.Equal("https://contoso-my.sharepoint.com/personal/adele/Documents/Plan.docx", link.SourceUrl);
            Assert.Equal(ReferenceAttachmentProvider.OneDriveBusiness, link.ProviderType);
            Assert.Equal(ReferenceAttachmentPermission.Edit, link.Permission);
            await client.DeleteAttachment(linked.Id, messageId);

            await client.DeleteAttachment(added.Id, messageId);
            Assert.Empty(await client.GetAttachments(messageId));
            Assert.Equal("itemNotFound", (await Assert.ThrowsAsync<GraphException>(() => client.GetAttachment(added.Id, messageId, (QueryOptions.Query)null))).Code);
        }

        [Fact]
        public async Task LargeAttachmentThroughUploadSession()
        {
            GraphClient client = Service.SignedIn();
            Message draft = await client.CreateMessage(NewMessage("Big file"));
            MessageId messageId = new MessageId(draft.Id);
            byte[] content = Enumerable.Range(0, 2500).Select(i => (byte)i).ToArray();

            UploadSession session = await client.CreateUploadSession(new AttachmentItem("big.bin", AttachmentType.File, content.Length), messageId);
            string location = await client.CreateAttachment(session, new MemoryStream(content), 1000);

            UploadSession second = await client.CreateOutlookItemAttachmentUploadSessionAsync(messageId, new AttachmentItem("small.bin", AttachmentType.File, 10), new UserId());
            await client.UploadLargeAttachment(second, new MemoryStream(content, 0, 10), 0);
            Assert.NotNull(client.OAuthToken);

            IList<Attachment> attachments = await client.GetAttachments(messageId);
            Assert.Equal(new[] { "big.bin", "small.bin" }, attachments.Select(a => a.Name));
            Assert.EndsWith("/attachments/" + attachments[0].Id, location);
            Assert.Equal(content, ((FileAttachment)attachments[0]).Content);
        }
    }
}
