using System;
using System.IO;
using System.Text;
using Independentsoft.IO.StructuredStorage;
using Independentsoft.Msg;
using Xunit;

namespace Independentsoft.Msg.Tests
{
    public class MsgTests
    {
        private static readonly byte[] CustomPropertySet = new Guid("4A3F2C1B-0D9E-4F8A-B7C6-5E4D3C2B1A09").ToByteArray();

        private static byte[] Bytes(int length, int seed)
        {
            byte[] data = new byte[length];
            new Random(seed).NextBytes(data);
            return data;
        }

        private static Message CreateMailMessage()
        {
            Message message = new Message();
            message.Encoding = Encoding.Unicode;
            message.Subject = "Quarterly report";
            message.Body = "Hello Bob,\r\nthe report is attached.";
            message.BodyHtmlText = "<html><body><p>Hello Bob,</p><p>the report is attached.</p></body></html>";
            message.SenderName = "Alice Example";
            message.SenderEmailAddress = "alice@example.com";
            message.SenderAddressType = "SMTP";
            message.DisplayTo = "Bob Example";
            message.DisplayCc = "Carol Example";

            Recipient to = new Recipient();
            to.RecipientType = RecipientType.To;
            to.DisplayName = "Bob Example";
            to.EmailAddress = "bob@example.com";
            to.AddressType = "SMTP";
            message.Recipients.Add(to);

            Recipient cc = new Recipient();
            cc.RecipientType = RecipientType.Cc;
            cc.DisplayName = "Carol Example";
            cc.EmailAddress = "carol@example.com";
            cc.AddressType = "SMTP";
            message.Recipients.Add(cc);

            message.Attachments.Add(new Attachment("report.bin", Bytes(10000, 1)));
            Attachment minutes = new Attachment();
            minutes.Method = AttachmentMethod.EmbeddedMessage;
            minutes.EmbeddedMessage = new Message();
            minutes.EmbeddedMessage.Subject = "Minutes";
            minutes.EmbeddedMessage.Importance = Importance.High;
            message.Attachments.Add(minutes);
            message.Categories.Add("Finance");

            ExtendedPropertyName tag = new ExtendedPropertyName("ProjectCode", CustomPropertySet);
            tag.Type = PropertyType.String;
            ExtendedProperty property = new ExtendedProperty(tag);
            property.Value = Encoding.Unicode.GetBytes("PX-42");
            message.ExtendedProperties.Add(property);

            return message;
        }

        private static void AssertMailMessage(Message message)
        {
            Assert.Equal("IPM.Note", message.MessageClass);
            Assert.Equal("Quarterly report", message.Subject);
            Assert.Equal("Hello Bob,\r\nthe report is attached.", message.Body);
            Assert.Equal("<html><body><p>Hello Bob,</p><p>the report is attached.</p></body></html>", message.BodyHtmlText);
            Assert.Equal("Alice Example", message.SenderName);
            Assert.Equal("alice@example.com", message.SenderEmailAddress);
            Assert.Equal("SMTP", message.SenderAddressType);

            Assert.Equal(2, message.Recipients.Count);
            Assert.Equal(RecipientType.To, message.Recipients[0].RecipientType);
            Assert.Equal("Bob Example", message.Recipients[0].DisplayName);
            Assert.Equal("bob@example.com", message.Recipients[0].EmailAddress);
            Assert.Equal(RecipientType.Cc, message.Recipients[1].RecipientType);
            Assert.Equal("carol@example.com", message.Recipients[1].EmailAddress);

            Assert.Equal(2, message.Attachments.Count);
            Assert.Equal("Minutes", message.Attachments[1].EmbeddedMessage.Subject);
            Assert.Equal(Importance.High, message.Attachments[1].EmbeddedMessage.Importance);
            Assert.Equal("report.bin", message.Attachments[0].FileName);
            Assert.Equal(AttachmentMethod.AttachByValue, message.Attachments[0].Method);
            Assert.Equal(Bytes(10000, 1), message.Attachments[0].Data);

            Assert.Equal(new[] { "Finance" }, message.Categories);

            ExtendedProperty property = message.ExtendedProperties.Find(p => p.Tag is ExtendedPropertyName && ((ExtendedPropertyName)p.Tag).Name == "ProjectCode");
            Assert.NotNull(property);
            Assert.Equal(CustomPropertySet, ((ExtendedPropertyName)property.Tag).Guid);
            Assert.Equal(PropertyType.String, property.Tag.Type);
            Assert.Equal("PX-42", Encoding.Unicode.GetString(property.Value));
        }

        [Fact]
        public void SaveMessageAsMsgToFileStreamAndBytes_OpensBackWithSameValues()
        {
            string path = Path.Combine(Path.GetTempPath(), "msgtests-" + Guid.NewGuid().ToString("N") + ".msg");

            try
            {
                CreateMailMessage().Save(path);
                AssertMailMessage(new Message(path));

                MemoryStream stream = new MemoryStream();
                CreateMailMessage().Save(stream);
                stream.Position = 0;
                AssertMailMessage(new Message(stream));

                AssertMailMessage(new Message(new MemoryStream(CreateMailMessage().GetBytes())));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void NamedPropertyOnMessageAndEmbeddedMessage_BothKeepTheirValues()
        {
            Message message = CreateMailMessage();
            ExtendedPropertyName tag = new ExtendedPropertyName("ProjectCode", CustomPropertySet);
            tag.Type = PropertyType.String;
            ExtendedProperty property = new ExtendedProperty(tag);
            property.Value = Encoding.Unicode.GetBytes("PX-43");
            message.Attachments[1].EmbeddedMessage.ExtendedProperties.Add(property);

            CompoundFile file = new CompoundFile(new MemoryStream(message.GetBytes()));
            Storage embedded = (Storage)((Storage)file.Root.DirectoryEntries["__attach_version1.0_#00000001"]).DirectoryEntries["__substg1.0_3701000D"];

            AssertMailMessage(new Message(new MemoryStream(file.GetBytes())));
            Assert.Contains(embedded.DirectoryEntries, e => e.Name.StartsWith("__substg1.0_8") && Encoding.ASCII.GetString(((Independentsoft.IO.StructuredStorage.Stream)e).Buffer) == "PX-43");
        }

        [Fact]
        public void MessageWithCompressedRtfBody_ReadsRtf()
        {
            // MS-OXRTFCP 3.1.1: "{\rtf1\ansi\ansicpg1252\pard hello world}" CRLF compressed as Outlook stores it,
            // with references into the initial dictionary ("{\rtf1\ansi", "\pard") and into its own output
            byte[] compressed = Convert.FromHexString("2D0000002B0000004C5A4675F1C5C7A703000A0072637067313235423" +
                "20AF32068656C090020627705B06C647D0A800FA0");
            CompoundFile file = new CompoundFile(new MemoryStream(new Message { Subject = "Hello" }.GetBytes()));
            file.Root.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_10090102", compressed));

            Message opened = new Message(new MemoryStream(file.GetBytes()));

            Assert.Equal("{\\rtf1\\ansi\\ansicpg1252\\pard hello world}\r\n", Encoding.ASCII.GetString(opened.BodyRtf));
        }

        [Fact]
        public void MessageWithRtfBodyOnly_ReadsHtmlTextInTheFontCodePage()
        {
            string rtf = "{\\rtf1\\ansi\\ansicpg1252\\fromhtml1 \\deff0{\\fonttbl{\\f0\\fswiss\\cpg1250 Arial CE;}}\\uc0\\pard\\plain\\fswiss Gr\\'fc\\'dfe z Brna}";
            Message message = new Message { InternetCodePage = 1250, BodyRtf = Encoding.ASCII.GetBytes(rtf) };

            Assert.Contains("Grüße z Brna", message.BodyHtmlText);
        }

        [Fact]
        public void HtmlToRtf_TagsNameTheFontExceptLinksAndEndTags()
        {
            string rtf = Util.ConvertHtmlToRtf("<p>Hi <a href=\"x\">there</a></p>", 1252);

            Assert.Contains("{\\htmltagf1252<p>}Hi {\\htmltag<a href=\"x\">}there{\\htmltag</a>}{\\htmltag</p>}", rtf);
            Assert.Equal("<p>Hi <a href=\"x\">there</a></p>", new EncapsulatedHtml(rtf, Encoding.Latin1).Html);
            Assert.Equal(rtf.Split('{').Length, rtf.Split('}').Length);
        }

        [Theory]
        [InlineData(0x000A, RecurrencePatternType.HijriMonth)]
        [InlineData(0x000B, RecurrencePatternType.HijriMonthNth)]
        [InlineData(0x000C, RecurrencePatternType.HijriMonthEnd)]
        public void HijriRecurrencePattern_ReadsItsPatternType(short patternType, RecurrencePatternType expected)
        {
            // MS-OXOCAL 2.2.1.44.1: versions, monthly frequency, pattern type, Hijri calendar, first date, period, sliding flag, pattern data
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((short)0x3004); writer.Write((short)0x3004); writer.Write((short)0x200C); writer.Write(patternType); writer.Write((short)0x0006);
            writer.Write(0); writer.Write(1); writer.Write(0); writer.Write(0);

            Assert.Equal(expected, new RecurrencePattern(stream.ToArray()).PatternType);
        }

        [Fact]
        public void AnsiMessageWithWindowsCodePage_OpensBackWithSameText()
        {
            Message message = new Message();
            message.Encoding = CodePagesEncodingProvider.Instance.GetEncoding(1252);
            message.MessageCodePage = 1252;
            message.Subject = "Grüße aus Köln";

            Assert.Equal("Grüße aus Köln", new Message(new MemoryStream(message.GetBytes())).Subject);
        }

        [Fact]
        public void AnsiMessageWithUtf8InternetCodePage_OpensBackWithSameText()
        {
            Message message = new Message();
            message.Encoding = Encoding.UTF8;
            message.InternetCodePage = 65001;
            message.Subject = "Grüße aus Köln";

            Message opened = new Message(new MemoryStream(message.GetBytes()));

            Assert.Equal("Grüße aus Köln", opened.Subject);
            Assert.Equal(65001, opened.InternetCodePage);
        }

        [Fact]
        public void SaveAppointment_OpensBackWithAppointmentProperties()
        {
            DateTime start = new DateTime(2024, 5, 6, 9, 30, 0);
            DateTime end = start.AddMinutes(90);

            Message appointment = new Message();
            appointment.Encoding = Encoding.Unicode;
            appointment.MessageClass = "IPM.Appointment";
            appointment.Subject = "Planning";
            appointment.Location = "Room 4";
            appointment.AppointmentStartTime = start;
            appointment.AppointmentEndTime = end;
            appointment.Duration = 90;
            appointment.BusyStatus = BusyStatus.Tentative;
            appointment.MeetingStatus = MeetingStatus.Meeting;
            appointment.IsReminderSet = true;
            appointment.ReminderMinutesBeforeStart = 15;

            Message opened = new Message(new MemoryStream(appointment.GetBytes()));

            Assert.Equal("IPM.Appointment", opened.MessageClass);
            Assert.Equal("Planning", opened.Subject);
            Assert.Equal("Room 4", opened.Location);
            Assert.Equal(start, opened.AppointmentStartTime);
            Assert.Equal(end, opened.AppointmentEndTime);
            Assert.Equal(90, opened.Duration);
            Assert.Equal(BusyStatus.Tentative, opened.BusyStatus);
            Assert.Equal(MeetingStatus.Meeting, opened.MeetingStatus);
            Assert.True(opened.IsReminderSet);
            Assert.Equal(15, opened.ReminderMinutesBeforeStart);
        }

        [Fact]
        public void SaveTask_OpensBackWithTaskProperties()
        {
            DateTime start = new DateTime(2024, 6, 3);
            DateTime due = new DateTime(2024, 6, 14);

            Message task = new Message();
            task.MessageClass = "IPM.Task";
            task.Subject = "Write the summary";
            task.Owner = "Alice Example";
            task.TaskStatus = TaskStatus.InProgress;
            task.PercentComplete = 50;
            task.TaskStartDate = start;
            task.TaskDueDate = due;

            Message opened = new Message(new MemoryStream(task.GetBytes()));

            Assert.Equal("IPM.Task", opened.MessageClass);
            Assert.Equal("Write the summary", opened.Subject);
            Assert.Equal("Alice Example", opened.Owner);
            Assert.Equal(TaskStatus.InProgress, opened.TaskStatus);
            Assert.Equal(50, opened.PercentComplete);
            Assert.Equal(start, opened.TaskStartDate);
            Assert.Equal(due, opened.TaskDueDate);
        }

        [Fact]
        public void OpenFileThatIsNotCompoundFile_RefusedWithInvalidFileFormatException()
        {
            string path = Path.Combine(Path.GetTempPath(), "msgtests-" + Guid.NewGuid().ToString("N") + ".msg");

            try
            {
                File.WriteAllText(path, "From: alice@example.com\r\nSubject: not an Outlook file\r\n\r\n" + new string('x', 600));
                Assert.Throws<InvalidFileFormatException>(() => new Message(path));
            }
            finally
            {
                File.Delete(path);
            }

            Assert.Throws<InvalidFileFormatException>(() => new Message(new MemoryStream(Encoding.ASCII.GetBytes("short"))));
        }

        [Fact]
        public void CompoundFileNeedingDifatAndManyEntries_ReadsBackEveryStream()
        {
            CompoundFile file = new CompoundFile();
            Storage storage = new Storage("Folder");
            file.Root.DirectoryEntries.Add(storage);
            file.Root.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("Large", Bytes(8 * 1024 * 1024, 2)));
            file.Root.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("AtCutoff", Bytes(4096, 3)));
            file.Root.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("Empty", new byte[0]));

            for (int i = 0; i < 50; i++)
            {
                storage.DirectoryEntries.Add(new Independentsoft.IO.StructuredStorage.Stream("Item" + i, Bytes(i * 37 + 1, 100 + i)));
            }

            byte[] bytes = file.GetBytes();

            Assert.True(BitConverter.ToUInt32(bytes, 0x48) > 0, "a file with more than 109 FAT sectors keeps the rest in DIFAT sectors");

            CompoundFile opened = new CompoundFile(new MemoryStream(bytes));

            Assert.Equal(Bytes(8 * 1024 * 1024, 2), ((Independentsoft.IO.StructuredStorage.Stream)opened.Root.DirectoryEntries["Large"]).Buffer);
            Assert.Equal(Bytes(4096, 3), ((Independentsoft.IO.StructuredStorage.Stream)opened.Root.DirectoryEntries["AtCutoff"]).Buffer);
            Assert.Empty(((Independentsoft.IO.StructuredStorage.Stream)opened.Root.DirectoryEntries["Empty"]).Buffer);

            Storage openedStorage = (Storage)opened.Root.DirectoryEntries["Folder"];
            Assert.Equal(50, openedStorage.DirectoryEntries.Count);

            for (int i = 0; i < 50; i++)
            {
                Assert.Equal(Bytes(i * 37 + 1, 100 + i), ((Independentsoft.IO.StructuredStorage.Stream)openedStorage.DirectoryEntries["Item" + i]).Buffer);
            }
        }

        [Fact]
        public void DirectoryEntryCollection_SortsByLengthThenName()
        {
            DirectoryEntryCollection entries = new DirectoryEntryCollection();
            entries.Add(new Storage("Folder"));
            entries.Add(new Independentsoft.IO.StructuredStorage.Stream("b", new byte[0]));
            entries.Add(new Independentsoft.IO.StructuredStorage.Stream("A", new byte[0]));

            entries.Sort();

            Assert.Equal(new[] { "A", "b", "Folder" }, Array.ConvertAll(entries.ToArray(), e => e.Name));
        }
    }
}
