using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Independentsoft.Email.Mime
{
	/// <summary>Represents an Internet message in the MIME format.</summary>
	public class Message : BodyPart
	{
		private Mailbox from;
		private Mailbox sender;
		private IList<Mailbox> to = new List<Mailbox>();
		private IList<Mailbox> cc = new List<Mailbox>();
		private IList<Mailbox> bcc = new List<Mailbox>();
		private IList<Mailbox> replyTo = new List<Mailbox>();
		private string subject;
		private DateTime date = DateTime.MinValue;
		private string messageID;

		/// <summary>Creates and initializes a Message instance with default settings.</summary>
		public Message()
		{
		}

		/// <summary>Creates a Message from its MIME text.</summary>
		/// <param name="buffer">The message as bytes.</param>
		/// <exception cref="MessageFormatException">The message is malformed.</exception>
		public Message(byte[] buffer)
		{
			Parse(buffer);
		}

		internal override void ParseHeader(StandardHeader name, string value)
		{
			switch (name)
			{
				case StandardHeader.From:
					from = value.Trim().Length > 0 ? ParseMailboxes(value)[0] : null;
					break;
				case StandardHeader.Sender:
					sender = value.Trim().Length > 0 ? ParseMailboxes(value)[0] : null;
					break;
				case StandardHeader.To:
					AddMailboxes(to, value);
					break;
				case StandardHeader.Cc:
					AddMailboxes(cc, value);
					break;
				case StandardHeader.Bcc:
					AddMailboxes(bcc, value);
					break;
				case StandardHeader.ReplyTo:
					AddMailboxes(replyTo, value);
					break;
				case StandardHeader.Subject:
					subject = MimeUtil.DecodeHeaderValue(value, ref headerEncoding);
					break;
				case StandardHeader.Date:
					date = MimeUtil.ParseDate(value).ToLocalTime();
					break;
				case StandardHeader.MessageID:
					messageID = value;
					break;
				default:
					base.ParseHeader(name, value);
					break;
			}
		}

		private void AddMailboxes(IList<Mailbox> list, string value)
		{
			if (value.Trim().Length > 0)
			{
				foreach (Mailbox mailbox in ParseMailboxes(value))
				{
					list.Add(mailbox);
				}
			}
		}

		/// <summary>Splits an address list on its commas, then decodes the encoded words of each name.</summary>
		private IList<Mailbox> ParseMailboxes(string value)
		{
			IList<Mailbox> list = MimeUtil.ParseMailboxes(value);

			foreach (Mailbox mailbox in list)
			{
				if (mailbox.Name != null)
				{
					mailbox.Name = MimeUtil.DecodeHeaderValue(mailbox.Name, ref headerEncoding);
				}
			}

			return list;
		}

		internal override bool IsWritten(StandardHeader name)
		{
			return name == StandardHeader.From || name == StandardHeader.Sender || name == StandardHeader.To || name == StandardHeader.Cc || name == StandardHeader.Bcc || name == StandardHeader.ReplyTo || name == StandardHeader.Subject || name == StandardHeader.Date || name == StandardHeader.MessageID || name == StandardHeader.MimeVersion || base.IsWritten(name);
		}

		internal override void WriteHeaders(StringBuilder text)
		{
			if (from != null)
			{
				WriteMailboxes(text, StandardHeader.From, new Mailbox[] { from });
			}

			if (sender != null)
			{
				WriteMailboxes(text, StandardHeader.Sender, new Mailbox[] { sender });
			}

			WriteMailboxes(text, StandardHeader.ReplyTo, replyTo);
			WriteMailboxes(text, StandardHeader.To, to);
			WriteMailboxes(text, StandardHeader.Cc, cc);
			WriteMailboxes(text, StandardHeader.Bcc, bcc);

			if (subject != null)
			{
				WriteHeader(text, new Header(StandardHeader.Subject, subject));
			}

			if (date != DateTime.MinValue)
			{
				DateTimeOffset value = new DateTimeOffset(date);
				string offset = (value.Offset < TimeSpan.Zero ? "-" : "+") + value.Offset.ToString("hhmm", CultureInfo.InvariantCulture);
				WriteHeader(text, new Header(StandardHeader.Date, value.ToString("ddd, dd MMM yyyy HH:mm:ss ", CultureInfo.InvariantCulture) + offset));
			}

			if (messageID != null)
			{
				WriteHeader(text, new Header(StandardHeader.MessageID, messageID));
			}

			WriteHeader(text, new Header(StandardHeader.MimeVersion, "1.0"));

			base.WriteHeaders(text);
		}

		private void WriteMailboxes(StringBuilder text, StandardHeader name, IList<Mailbox> list)
		{
			if (list.Count > 0)
			{
				string[] values = new string[list.Count];

				for (int i = 0; i < list.Count; i++)
				{
					values[i] = list[i].Name != null && MimeUtil.ContainsNonAscii(list[i].Name) ? MimeUtil.EncodeHeaderValue(list[i].Name.Trim(), "utf-8", headerEncoding).Trim() + " <" + list[i].EmailAddress + ">" : list[i].ToString();
				}

				WriteHeader(text, new Header(name, string.Join(", ", values)));
			}
		}

		/// <summary>Gets the attachments of the message, in all its body parts.</summary>
		/// <param name="includeInline">Whether inline parts other than the text bodies (e.g. images the HTML body shows) count as attachments.</param>
		public Attachment[] GetAttachments(bool includeInline)
		{
			List<Attachment> attachments = new List<Attachment>();
			AddAttachments(BodyParts, attachments, includeInline);
			return attachments.ToArray();
		}

		/// <summary>Gets a file name for the message: its subject, without the characters a file name cannot hold, and ".eml".</summary>
		public string GetFileName()
		{
			string name = subject != null && subject.Trim().Length > 0 ? subject.Trim() : "message";

			foreach (char c in "*\\/:?\t|><\"'#")
			{
				name = name.Replace(c.ToString(), "");
			}

			return name + ".eml";
		}

		/// <summary>Gets or sets the author (From).</summary>
		public Mailbox From
		{
			get{return from;}
			set{from=value;}
		}

		/// <summary>Gets or sets the sender (Sender), when it is not the author.</summary>
		public Mailbox Sender
		{
			get{return sender;}
			set{sender=value;}
		}

		/// <summary>Gets the To recipients.</summary>
		public IList<Mailbox> To
		{
			get{return to;}
		}

		/// <summary>Gets the Cc recipients.</summary>
		public IList<Mailbox> Cc
		{
			get{return cc;}
		}

		/// <summary>Gets the Bcc recipients.</summary>
		public IList<Mailbox> Bcc
		{
			get{return bcc;}
		}

		/// <summary>Gets the Reply-To mailboxes.</summary>
		public IList<Mailbox> ReplyTo
		{
			get{return replyTo;}
		}

		/// <summary>Gets or sets the subject.</summary>
		public string Subject
		{
			get{return subject;}
			set{subject=value;}
		}

		/// <summary>Gets or sets the date (local time); DateTime.MinValue when the message has none.</summary>
		public DateTime Date
		{
			get{return date;}
			set{date=value;}
		}

		/// <summary>Gets or sets the Message-ID.</summary>
		public string MessageID
		{
			get{return messageID;}
			set{messageID=value;}
		}
	}
}
