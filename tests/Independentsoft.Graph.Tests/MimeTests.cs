using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Independentsoft.Email.Mime;
using Xunit;
using Independentsoft.Graph;
using Mails = Independentsoft.Graph.Mails;
using Msg = Independentsoft.Msg;

namespace Independentsoft.Email.Mime.Tests
{
    // MIME messages (Independentsoft.Email.Mime), their conversion to and from .msg, and a Graph message saved as .msg.
    public class MimeTests
    {
        private static readonly byte[] Data = Enumerable.Range(0, 200).Select(i => (byte)(i * 7)).ToArray();

        private static string B64(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        // From and Subject as encoded words (B and Q), a Latin-1 Q name with "_" for space, a folded To header,
        // multipart/mixed holding multipart/alternative (quoted-printable text, 8bit HTML) and a base64 attachment.
        private static byte[] Sample()
        {
            string data = Convert.ToBase64String(Data);
            string text = "From: =?utf-8?B?" + B64("Jürgen Müller") + "?= <juergen@example.com>\r\n" +
                "To: \"Alex Wilber\" <alex@contoso.com>,\r\n megan@contoso.com\r\n" +
                "Cc: =?iso-8859-1?Q?Ren=E9e_Dupont?= <renee@example.com>\r\n" +
                "Subject: =?utf-8?Q?Gr=C3=BC=C3=9Fe_aus_K=C3=B6ln?=\r\n" +
                "Date: Fri, 14 Mar 2025 10:20:35 +0100\r\n" +
                "Message-ID: <1234@example.com>\r\n" +
                "X-Mailer: Test\r\n" +
                "MIME-Version: 1.0\r\n" +
                "Content-Type: multipart/mixed; boundary=\"outer\"\r\n\r\n" +
                "This is a multi-part message.\r\n" +
                "--outer\r\nContent-Type: multipart/alternative; boundary=\"inner\"\r\n\r\n" +
                "--inner\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\n" +
                "Sch=C3=B6ne Gr=C3=BC=C3=9Fe,=\r\n bis bald\r\n" +
                "--inner\r\nContent-Type: text/html; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n<p>Schöne Grüße</p>\r\n" +
                "--inner--\r\n" +
                "--outer\r\nContent-Type: application/octet-stream; name=\"data.bin\"\r\nContent-Transfer-Encoding: base64\r\n" +
                "Content-Disposition: attachment; filename=\"data.bin\"\r\n\r\n" + data.Substring(0, 76) + "\r\n" + data.Substring(76) + "\r\n" +
                "--outer\r\nContent-Type: message/rfc822\r\n\r\nFrom: alex@contoso.com\r\nSubject: Minutes\r\n\r\nSee you.\r\n" +
                "--outer--\r\n";
            return Encoding.UTF8.GetBytes(text);
        }

        private static void AssertSample(Message message)
        {
            Assert.Equal("Jürgen Müller", message.From.Name);
            Assert.Equal("juergen@example.com", message.From.EmailAddress);
            Assert.Equal(new[] { "Alex Wilber", "" }, message.To.Select(m => m.Name ?? ""));
            Assert.Equal(new[] { "alex@contoso.com", "megan@contoso.com" }, message.To.Select(m => m.EmailAddress));
            Assert.Equal("Renée Dupont", message.Cc.Single().Name);
            Assert.Equal("Grüße aus Köln", message.Subject);
            Assert.Equal(new DateTime(2025, 3, 14, 9, 20, 35, DateTimeKind.Utc).ToLocalTime(), message.Date);
            Assert.Equal("<1234@example.com>", message.MessageID);
            Assert.Equal("Test", message.Headers["X-Mailer"].Value);

            BodyPart alternative = message.BodyParts[0];
            Assert.Equal("alternative", alternative.ContentType.SubType);
            Assert.Equal("Schöne Grüße, bis bald", alternative.BodyParts[0].Body);
            Assert.Equal("<p>Schöne Grüße</p>", alternative.BodyParts[1].Body);

            Assert.Equal("Minutes", new Message(Encoding.UTF8.GetBytes(message.BodyParts[2].Body)).Subject);

            Attachment attachment = message.GetAttachments(false).Single();
            Assert.Equal("data.bin", attachment.Name);
            Assert.Equal(Data, attachment.GetBytes());
        }

        [Fact]
        public void ParseMimeMessageAndWriteItBack()
        {
            Message message = new Message(Sample());
            AssertSample(message);

            string written = message.ToString();
            string head = written.Substring(0, written.IndexOf("\r\n\r\n"));
            Assert.True(head.All(c => c < 128), head);
            Assert.True(head.Split("\r\n").All(line => line.Length <= 998));

            AssertSample(new Message(Encoding.UTF8.GetBytes(written)));
        }

        [Fact]
        public void AttachmentFromFileNamesItsContentDisposition()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".bin");
            File.WriteAllBytes(path, Data);

            try
            {
                Attachment attachment = new Attachment(path);

                Assert.Equal(Path.GetFileName(path), attachment.ContentDisposition.Parameters["name"].Value);
                Assert.Equal(Data, attachment.GetBytes());
            }
            finally
            {
                File.Delete(path);
            }
        }
        private static void AssertConverted(Message message)
        {
            Assert.Equal("Grüße aus Köln", message.Subject);
            Assert.Equal("Jürgen Müller", message.From.Name);
            Assert.Equal("juergen@example.com", message.From.EmailAddress);
            Assert.Equal(new[] { "Alex Wilber", "megan@contoso.com" }, message.To.Select(m => m.Name));
            Assert.Equal(new[] { "alex@contoso.com", "megan@contoso.com" }, message.To.Select(m => m.EmailAddress));
            Assert.Equal("renee@example.com", message.Cc.Single().EmailAddress);
        }

        [Fact]
        public void Windows1252MessageReadsUmlauts()
        {
            byte[] head = Encoding.ASCII.GetBytes("Subject: =?windows-1252?Q?Gr=FC=DFe_aus_K=F6ln?=\r\nContent-Type: text/plain; charset=windows-1252\r\n\r\n");
            Message message = new Message(head.Concat(Encoding.Latin1.GetBytes("Grüße aus Köln")).ToArray());

            Assert.Equal("Grüße aus Köln", message.Subject);
            Assert.Equal("Grüße aus Köln", message.Body);
        }

        [Fact]
        public void MimeToMsgAndBack()
        {
            Msg.Message msg = new Msg.Message(new Message(Sample()));
            Msg.Message opened = new Msg.Message(new MemoryStream(msg.GetBytes()));

            Assert.Equal("Grüße aus Köln", opened.Subject);
            Assert.Equal("Jürgen Müller", opened.SenderName);
            Assert.Equal("juergen@example.com", opened.SenderEmailAddress);
            Assert.Equal(new[] { Msg.RecipientType.To, Msg.RecipientType.To, Msg.RecipientType.Cc }, opened.Recipients.Select(r => r.RecipientType));
            Assert.Equal(new[] { "Alex Wilber", "megan@contoso.com", "Renée Dupont" }, opened.Recipients.Select(r => r.DisplayName));
            Assert.Equal("Schöne Grüße, bis bald", opened.Body);
            Assert.Equal("<p>Schöne Grüße</p>", opened.BodyHtmlText);
            Assert.Equal("Minutes", opened.Attachments[0].EmbeddedMessage.Subject);
            Assert.Equal("See you.", opened.Attachments[0].EmbeddedMessage.Body);
            Assert.Equal("data.bin", opened.Attachments[1].LongFileName);
            Assert.Equal(Data, opened.Attachments[1].Data);
            Assert.Contains("Message-ID: <1234@example.com>", opened.TransportMessageHeaders);

            Message back = new Message(Encoding.UTF8.GetBytes(opened.ConvertToMimeMessage().ToString()));

            AssertConverted(back);
            Assert.Equal("<1234@example.com>", back.MessageID);
            Assert.Equal("related", back.BodyParts[1].ContentType.SubType);
            BodyPart alternative = back.BodyParts[1].BodyParts[0];
            Assert.Equal("Schöne Grüße, bis bald", alternative.BodyParts[0].Body);
            Assert.Equal("<p>Schöne Grüße</p>", alternative.BodyParts[1].Body);
            Assert.Equal("Minutes", new Message(Encoding.UTF8.GetBytes(back.BodyParts[0].Body)).Subject);
            Attachment attachment = back.GetAttachments(false).Single();
            Assert.Equal("data.bin", attachment.Name);
            Assert.Equal(Data, attachment.GetBytes());
        }

        [Fact]
        public void MsgWithWindows1252HtmlConvertsToMime()
        {
            Msg.Message msg = new Msg.Message { Encoding = Encoding.Unicode, InternetCodePage = 1252, Subject = "Köln" };
            msg.BodyHtml = CodePagesEncodingProvider.Instance.GetEncoding(1252).GetBytes("<p>Grüße aus Köln – 5 €</p>");

            Message back = new Message(Encoding.UTF8.GetBytes(msg.ConvertToMimeMessage().ToString()));

            Assert.Equal("<p>Grüße aus Köln – 5 €</p>", back.BodyParts.Single().BodyParts.Single().BodyParts.Single().Body);
        }

        // Hands the requests to the stand-in, keeping their queries.
        private class RecordingService : HttpClientHandler
        {
            public readonly List<string> Queries = new List<string>();
            private readonly HttpMessageInvoker service = new HttpMessageInvoker(Independentsoft.Graph.Tests.Service.Create());

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Queries.Add(Uri.UnescapeDataString(request.RequestUri.Query));
                return service.SendAsync(request, cancellationToken);
            }
        }

        [Fact]
        public async Task GraphMessageSavedAsMsg()
        {
            RecordingService service = new RecordingService();
            GraphClient client = new GraphClient(service) { ClientId = Independentsoft.Graph.Tests.Service.ClientId, Tenant = Independentsoft.Graph.Tests.Service.Tenant, Username = "adele@contoso.com", Password = "Adele-Pass1" };
            Mails.Message message = new Mails.Message { Subject = "Budget", Body = new ItemBody("See the numbers."), From = new EmailAddress("alex@contoso.com", "Alex Wilber"), Importance = Importance.High };
            message.ToRecipients.Add(new EmailAddress("adele@contoso.com", "Adele Vance"));
            message.CcRecipients.Add(new EmailAddress("megan@contoso.com", "Megan Bowen"));
            ExtendedPropertyName projectCode = new ExtendedPropertyName("ProjectCode", "{4A3F2C1B-0D9E-4F8A-B7C6-5E4D3C2B1A09}", ExtendedPropertyType.String);
            ExtendedPropertyName revision = new ExtendedPropertyName("Revision", "{4A3F2C1B-0D9E-4F8A-B7C6-5E4D3C2B1A09}", ExtendedPropertyType.Integer);
            message.ExtendedProperties.Add(new SingleValueExtendedProperty(projectCode, "PX-42"));
            message.ExtendedProperties.Add(new SingleValueExtendedProperty(revision, 7));
            string id = (await client.CreateMessage(message, StandardMailboxFolder.Inbox)).Id;

            Mails.Message minutes = new Mails.Message { Subject = "Minutes", Body = new ItemBody("Agreed.") };
            minutes.ToRecipients.Add(new EmailAddress("alex@contoso.com", "Alex Wilber"));
            await client.CreateAttachment(new FileAttachment(Data, "numbers.bin", "application/octet-stream"), new Mails.MessageId(id));
            await client.CreateAttachment(new ItemAttachment(minutes, "Minutes"), new Mails.MessageId(id));

            Msg.Message opened = new Msg.Message(new MemoryStream((await client.GetMessageFile(id)).GetBytes()));

            Assert.Equal("Budget", opened.Subject);
            Assert.Equal("Alex Wilber", opened.SenderName);
            Assert.Equal("alex@contoso.com", opened.SenderEmailAddress);
            Assert.Equal(new[] { Msg.RecipientType.Cc, Msg.RecipientType.To }, opened.Recipients.Select(r => r.RecipientType));
            Assert.Equal(new[] { "megan@contoso.com", "adele@contoso.com" }, opened.Recipients.Select(r => r.EmailAddress));
            Assert.Equal(new[] { "Megan Bowen", "Adele Vance" }, opened.Recipients.Select(r => r.DisplayName));
            Assert.Equal("See the numbers.", opened.Body);
            Assert.Equal(Msg.Importance.High, opened.Importance);

            Assert.Equal(2, opened.Attachments.Count);
            Assert.Equal("numbers.bin", opened.Attachments[0].LongFileName);
            Assert.Equal(Data, opened.Attachments[0].Data);
            Msg.Message attached = opened.Attachments[1].EmbeddedMessage;
            Assert.Equal("Minutes", attached.Subject);
            Assert.Equal("Agreed.", attached.Body);
            Assert.Equal("alex@contoso.com", attached.Recipients.Single().EmailAddress);
            Assert.Equal("Budget", (await client.GetMessageFile(id, "adele@contoso.com")).Subject);

            Msg.Message withProperties = new Msg.Message(new MemoryStream((await client.GetMessageFile(id, "adele@contoso.com", new List<ExtendedPropertyId> { projectCode, revision })).GetBytes()));
            Assert.Contains(service.Queries, query => query.Contains("'" + projectCode + "'"));
            Msg.ExtendedProperty code = withProperties.ExtendedProperties.Single(p => p.Tag is Msg.ExtendedPropertyName && ((Msg.ExtendedPropertyName)p.Tag).Name == "ProjectCode");
            Assert.Equal("PX-42", Encoding.Unicode.GetString(code.Value));
            Msg.ExtendedProperty number = withProperties.ExtendedProperties.Single(p => p.Tag is Msg.ExtendedPropertyName && ((Msg.ExtendedPropertyName)p.Tag).Name == "Revision");
            Assert.Equal(7, BitConverter.ToInt32(number.Value, 0));
        }

        [Fact]
        public void QuotedPrintableBodyKeepsTextAndShortLines()
        {
            string text = "Preis: 5 € = fünf Euro.\r\n" + string.Join(" ", Enumerable.Repeat("Zeile", 40)) + "\r\n\tEnde";
            Message message = new Message { ContentType = new ContentType("text", "plain", "utf-8"), ContentTransferEncoding = ContentTransferEncoding.QuotedPrintable, Body = text };

            string written = message.ToString();
            string body = written.Substring(written.IndexOf("\r\n\r\n") + 4);

            Assert.Contains("=3D", body);
            Assert.Contains("=E2=82=AC", body);
            Assert.All(body.Split("\r\n"), line => Assert.True(line.Length <= 76, line));
            Assert.Equal(text, new Message(Encoding.UTF8.GetBytes(written)).Body);
        }

        [Fact]
        public void FoldedHeadersUnfoldToOneValue()
        {
            Message parsed = new Message(Encoding.UTF8.GetBytes("Subject: Minutes of the\r\n meeting\r\nTo: a@example.com,\r\n\tb@example.com\r\n\r\nHi"));
            Assert.Equal("Minutes of the meeting", parsed.Subject);
            Assert.Equal(new[] { "a@example.com", "b@example.com" }, parsed.To.Select(m => m.EmailAddress));
            Assert.Equal("Hi", parsed.Body);

            string subject = string.Join(" ", Enumerable.Range(1, 30).Select(i => "word" + i));
            string written = new Message { Subject = subject }.ToString();

            Assert.All(written.Split("\r\n"), line => Assert.True(line.Length <= 76, line));
            Assert.Equal(subject, new Message(Encoding.UTF8.GetBytes(written)).Subject);
        }

        [Fact]
        public void AddressListIsSplitBeforeNamesAreDecoded()
        {
            Message parsed = new Message(Encoding.UTF8.GetBytes("To: =?utf-8?Q?M=C3=BCller=2C_J=C3=BCrgen?= <jm@example.com>, b@example.com\r\n\r\n"));

            Assert.Equal(new[] { "Müller, Jürgen", null }, parsed.To.Select(m => m.Name));
            Assert.Equal(new[] { "jm@example.com", "b@example.com" }, parsed.To.Select(m => m.EmailAddress));
        }

        [Fact]
        public void WrittenNamesAndParametersReadBackElsewhere()
        {
            Message message = new Message(Encoding.UTF8.GetBytes("Content-Type: multipart/mixed; boundary=\"----=_Part_7\"\r\n\r\n" +
                "------=_Part_7\r\nContent-Type: text/plain\r\nContent-Disposition: attachment; filename=\"Q1 report.txt\"\r\n\r\nHi\r\n------=_Part_7--\r\n"));
            message.From = new Mailbox("ines@example.com", "Inès Laurent");

            string written = message.ToString();

            Assert.Contains("From: =?utf-8?B?" + B64("Inès Laurent") + "?= <ines@example.com>\r\n", written);
            Assert.Contains("boundary=\"----=_Part_7\"\r\n", written);
            Assert.Contains("filename=\"Q1 report.txt\"\r\n", written);
        }

        [Fact]
        public void EncodedWordUnderscoreIsSpaceOnlyInQEncoding()
        {
            Message parsed = new Message(Encoding.UTF8.GetBytes("Subject: =?utf-8?Q?a_b=5Fc?= =?utf-8?B?" + B64("_d_") + "?=\r\n\r\n"));
            Assert.Equal("a b_c_d_", parsed.Subject);

            string written = new Message { Subject = "file_name ä" }.ToString();
            Assert.Equal("file_name ä", new Message(Encoding.UTF8.GetBytes(written)).Subject);
        }

        [Fact]
        public void MalformedMessageIsRefused()
        {
            Assert.Throws<MessageFormatException>(() => new Message(Encoding.UTF8.GetBytes("Subject: fine\r\nthis line has no colon\r\n\r\nbody")));
            Assert.Throws<MessageFormatException>(() => new Message(Encoding.UTF8.GetBytes("Content-Type: multipart/mixed\r\n\r\n--x\r\n\r\npart\r\n--x--\r\n")));
        }
    }
}
