using System;
using System.IO;

namespace Independentsoft.Msg
{
	public partial class Message
	{
		private void ParseMessage(Email.Mime.Message message)
		{
			if (message == null)
			{
				return;
			}

			this.baw = "";
			ParseMimeMessage(message);

			for (int num = 0; num < message.Headers.Count; num++)
			{
				this.baw = this.baw + message.Headers[num].ToString() + atj.qum(28700);
			}

			for (int num2 = 0; num2 < message.To.Count; num2++)
			{
				Email.Mime.Mailbox mailbox = message.To[num2];
				Recipient recipient = new Recipient();
				recipient.AddressType = atj.qum(28697);
				recipient.RecipientType = RecipientType.To;
				recipient.EmailAddress = mailbox.EmailAddress;
				recipient.EntryId = Message.SmtpToNativeAddress(mailbox.EmailAddress);

				if (mailbox.Name != null && mailbox.Name.Length > 0)
				{
					recipient.DisplayName = mailbox.Name;
					this.DisplayTo += mailbox.Name;
				}
				else
				{
					recipient.DisplayName = mailbox.EmailAddress;
					this.DisplayTo += mailbox.EmailAddress;
				}

				if (num2 < message.To.Count - 1)
				{
					this.DisplayTo += atj.qum(28692);
				}

				this.Recipients.Add(recipient);
			}

			for (int num3 = 0; num3 < message.Cc.Count; num3++)
			{
				Email.Mime.Mailbox mailbox2 = message.Cc[num3];
				Recipient recipient2 = new Recipient();
				recipient2.AddressType = atj.qum(28697);
				recipient2.RecipientType = RecipientType.Cc;
				recipient2.EmailAddress = mailbox2.EmailAddress;
				recipient2.EntryId = Message.SmtpToNativeAddress(mailbox2.EmailAddress);

				if (mailbox2.Name != null && mailbox2.Name.Length > 0)
				{
					recipient2.DisplayName = mailbox2.Name;
					this.DisplayCc += mailbox2.Name;
				}
				else
				{
					recipient2.DisplayName = mailbox2.EmailAddress;
					this.DisplayCc += mailbox2.EmailAddress;
				}

				if (num3 < message.Cc.Count - 1)
				{
					this.DisplayCc += atj.qum(28692);
				}

				this.Recipients.Add(recipient2);
			}

			for (int num4 = 0; num4 < message.Bcc.Count; num4++)
			{
				Email.Mime.Mailbox mailbox3 = message.Bcc[num4];
				Recipient recipient3 = new Recipient();
				recipient3.AddressType = atj.qum(28697);
				recipient3.RecipientType = RecipientType.Bcc;
				recipient3.EmailAddress = mailbox3.EmailAddress;
				recipient3.EntryId = Message.SmtpToNativeAddress(mailbox3.EmailAddress);

				if (mailbox3.Name != null && mailbox3.Name.Length > 0)
				{
					recipient3.DisplayName = mailbox3.Name;
					this.DisplayBcc += mailbox3.Name;
				}
				else
				{
					recipient3.DisplayName = mailbox3.EmailAddress;
					this.DisplayBcc += mailbox3.EmailAddress;
				}

				if (num4 < message.Bcc.Count - 1)
				{
					this.DisplayBcc += atj.qum(28692);
				}

				this.Recipients.Add(recipient3);
			}

			this.CreationTime = message.Date;
			this.MessageDeliveryTime = message.Date;
			this.ClientSubmitTime = message.Date;
			this.InternetMessageId = message.MessageID;

			Email.Mime.Header xPriorityHeader = message.Headers[atj.qum(28689)];
			Email.Mime.Header priorityHeader = message.Headers[atj.qum(28730)];
			Email.Mime.Header importanceHeader = message.Headers[atj.qum(29130)];

			string xPriority = xPriorityHeader != null ? xPriorityHeader.Value : null;
			string priority = priorityHeader != null ? priorityHeader.Value : null;
			string importance = importanceHeader != null ? importanceHeader.Value : null;

			if (xPriority != null && xPriority.ToLower() == atj.qum(28712))
			{
				this.Priority = Priority.High;
				this.Importance = Importance.High;
			}
			else if (xPriority != null && xPriority.ToLower() == atj.qum(28705))
			{
				this.Priority = Priority.Low;
				this.Importance = Importance.Low;
			}
			else if (priority != null && priority == atj.qum(29135))
			{
				this.Priority = Priority.High;
				this.Importance = Importance.High;
			}
			else if (priority != null && priority == atj.qum(29129))
			{
				this.Priority = Priority.Low;
				this.Importance = Importance.Low;
			}
			else if (importance != null && importance.ToLower() == atj.qum(29151))
			{
				this.Priority = Priority.High;
				this.Importance = Importance.High;
			}
			else if (importance != null && importance.ToLower() == atj.qum(29146))
			{
				this.Priority = Priority.Low;
				this.Importance = Importance.Low;
			}

			if (message.Sender != null)
			{
				if (message.Sender.Name != null && message.Sender.Name.Length > 0)
				{
					this.SenderName = message.Sender.Name;
				}
				else
				{
					this.SenderName = message.Sender.EmailAddress;
				}

				this.SenderEmailAddress = message.Sender.EmailAddress;
				this.SenderAddressType = atj.qum(28697);

				if (message.Sender.EmailAddress != null)
				{
					this.SenderEntryId = Message.SmtpToNativeAddress(message.Sender.EmailAddress);
				}
			}
			else if (message.From != null)
			{
				if (message.From.Name != null && message.From.Name.Length > 0)
				{
					this.SenderName = message.From.Name;
				}
				else
				{
					this.SenderName = message.From.EmailAddress;
				}

				this.SenderEmailAddress = message.From.EmailAddress;
				this.SenderAddressType = atj.qum(28697);

				if (message.From.EmailAddress != null)
				{
					this.SenderEntryId = Message.SmtpToNativeAddress(message.From.EmailAddress);
				}
			}

			if (message.From != null)
			{
				this.bar = message.From.EmailAddress;
				this.bau = message.From.Name;
				this.baq = atj.qum(28697);
			}

			this.Subject = message.Subject;

			Email.Mime.BodyPartList list = new Email.Mime.BodyPartList();

			if (message.ContentType == null)
			{
				this.Body = message.Body;
			}
			else if (message.ContentType.Type != null && message.ContentType.Type.ToLower() == atj.qum(28762)
				&& message.ContentType.SubType != null && message.ContentType.SubType.ToLower() == atj.qum(28753))
			{
				this.Body = message.Body;
			}
			else if (message.ContentType.Type != null && message.ContentType.Type.ToLower() == atj.qum(28762)
				&& message.ContentType.SubType != null && message.ContentType.SubType.ToLower() == atj.qum(28773))
			{
				if (message.ContentType.CharSet != null)
				{
					System.Text.Encoding encoding = atb.qsn(message.ContentType.CharSet);
					this.InternetCodePage = encoding.CodePage;

					if (message.Body != null)
					{
						this.BodyHtml = atb.qsn(message.ContentType.CharSet).GetBytes(message.Body);
					}
				}
				else
				{
					this.InternetCodePage = 65001L;
					this.BodyHtmlText = message.Body;
				}
			}
			else
			{
				foreach (Email.Mime.BodyPart bodyPart in Message.FlattenBodyParts(message.BodyParts))
				{
					list.Add(bodyPart);
				}

				foreach (Email.Mime.BodyPart bodyPart in list)
				{
					bool isInline = bodyPart.ContentDisposition == null || bodyPart.ContentDisposition.Type == Email.Mime.ContentDispositionType.Inline;

					bool isText = bodyPart.ContentType != null && bodyPart.ContentType.Type != null
						&& bodyPart.ContentType.Type.ToLower() == atj.qum(28762) && bodyPart.ContentType.SubType != null;

					if (isText && bodyPart.ContentType.SubType.ToLower() == atj.qum(28753) && isInline)
					{
						if (this.Body != null)
						{
							continue;
						}

						if (bodyPart.ContentType.CharSet != null)
						{
							System.Text.Encoding encoding = atb.qsn(bodyPart.ContentType.CharSet);
							this.InternetCodePage = encoding.CodePage;
							this.Body = bodyPart.Body;
						}
						else
						{
							this.InternetCodePage = 65001L;
							this.Body = bodyPart.Body;
						}
					}
					else if (isText && bodyPart.ContentType.SubType.ToLower() == atj.qum(28773) && isInline)
					{
						if (bodyPart.ContentType.CharSet != null)
						{
							System.Text.Encoding encoding = atb.qsn(bodyPart.ContentType.CharSet);
							this.InternetCodePage = encoding.CodePage;

							if (bodyPart.Body != null)
							{
								this.BodyHtml = atb.qsn(bodyPart.ContentType.CharSet).GetBytes(bodyPart.Body);
							}
						}
						else
						{
							this.InternetCodePage = 65001L;
							this.BodyHtmlText = bodyPart.Body;
						}
					}
				}
			}

			Email.Mime.Attachment[] attachments = message.GetAttachments(true);

			for (int num5 = 0; num5 < attachments.Length; num5++)
			{
				Attachment item = new Attachment(attachments[num5].Name, attachments[num5].GetBytes());
				item.ContentId = attachments[num5].ContentID;
				item.ContentLocation = attachments[num5].ContentLocation;

				if (item.FileName == null && item.DisplayName == null && attachments[num5].ContentDescription != null)
				{
					item.FileName = attachments[num5].ContentDescription;
					item.DisplayName = attachments[num5].ContentDescription;
				}

				this.Attachments.Add(item);
			}

			this.Encoding = System.Text.Encoding.Unicode;
		}

		private static Email.Mime.BodyPartList FlattenBodyParts(Email.Mime.BodyPartList parts)
		{
			Email.Mime.BodyPartList bodyPartList = new Email.Mime.BodyPartList();

			for (int num = 0; num < parts.Count; num++)
			{
				foreach (Email.Mime.BodyPart bodyPart in Message.FlattenBodyParts(parts[num].BodyParts))
				{
					bodyPartList.Add(bodyPart);
				}

				bodyPartList.Add(parts[num]);
			}

			return bodyPartList;
		}

		private static byte[] SmtpToNativeAddress(string smtpAddress)
		{
			byte[] array = new byte[]
			{
				0,
				0,
				0,
				0,
				0x81,
				0x2B,
				0x1F,
				0xA4,
				0xBE,
				0xA3,
				0x10,
				0x19,
				0x9D,
				0x6E,
				0,
				0xDD,
				0x1,
				0xF,
				0x54,
				2,
				0,
				0,
				1,
				0x80
			};
			string text = smtpAddress + atj.qum(29142) + smtpAddress + atj.qum(31787);
			byte[] array6 = System.Text.Encoding.Unicode.GetBytes(text);
			byte[] array2 = new byte[array.Length + array6.Length];
			Array.Copy(array, 0, array2, 0, array.Length);
			Array.Copy(array6, 0, array2, array.Length, array6.Length);
			return array2;
		}

		public System.Text.Encoding Encoding
		{
			get
			{
				return this.bgx;
			}
			set
			{
				this.bgx = value;
			}
		}

		public string MessageClass
		{
			get
			{
				return this.ayc;
			}
			set
			{
				this.ayc = value;
			}
		}

		public string Subject
		{
			get
			{
				return this.ayd;
			}
			set
			{
				this.ayd = value;
			}
		}

		public string SubjectPrefix
		{
			get
			{
				return this.aye;
			}
			set
			{
				this.aye = value;
			}
		}

		public string ConversationTopic
		{
			get
			{
				return this.ayf;
			}
			set
			{
				this.ayf = value;
			}
		}

		public string DisplayBcc
		{
			get
			{
				return this.ayg;
			}
			set
			{
				this.ayg = value;
			}
		}

		public string DisplayCc
		{
			get
			{
				return this.ayh;
			}
			set
			{
				this.ayh = value;
			}
		}

		public string DisplayTo
		{
			get
			{
				return this.ayi;
			}
			set
			{
				this.ayi = value;
			}
		}

		public string OriginalDisplayTo
		{
			get
			{
				return this.ayj;
			}
			set
			{
				this.ayj = value;
			}
		}

		public string ReplyTo
		{
			get
			{
				return this.ayk;
			}
			set
			{
				this.ayk = value;
			}
		}

		public string NormalizedSubject
		{
			get
			{
				return this.ayl;
			}
			set
			{
				this.ayl = value;
			}
		}

		public string Body
		{
			get
			{
				return this.aym;
			}
			set
			{
				this.aym = value;
			}
		}

		public byte[] BodyRtf
		{
			get
			{
				if (this.ayn != null && this.ayn.Length != 0)
				{
					return h.bkt(this.ayn);
				}

				return null;
			}
			set
			{
				if (value != null)
				{
					using (MemoryStream stream = new MemoryStream(value.Length))
					{
						BinaryWriter writer = new BinaryWriter(stream);
						writer.Write((uint)(value.Length + 12));
						writer.Write((uint)value.Length);
						writer.Write(1095517517);

						a crc = new a();
						crc.avo(value, 0, value.Length);
						writer.Write(crc.qxz);
						writer.Write(value);

						this.ayn = new byte[stream.Length];
						Array.Copy(stream.ToArray(), 0, this.ayn, 0, this.ayn.Length);
						this.RtfInSync = true;
					}
				}
			}
		}

		public byte[] RtfCompressed
		{
			get
			{
				return this.ayn;
			}
			set
			{
				this.ayn = value;
			}
		}

		public byte[] SearchKey
		{
			get
			{
				return this.ayo;
			}
			set
			{
				this.ayo = value;
			}
		}

		public byte[] ChangeKey
		{
			get
			{
				return this.ayp;
			}
			set
			{
				this.ayp = value;
			}
		}

		public byte[] EntryId
		{
			get
			{
				return this.ayq;
			}
			set
			{
				this.ayq = value;
			}
		}

		public byte[] ReadReceiptEntryId
		{
			get
			{
				return this.ayr;
			}
			set
			{
				this.ayr = value;
			}
		}

		public byte[] ReadReceiptSearchKey
		{
			get
			{
				return this.ays;
			}
			set
			{
				this.ays = value;
			}
		}

		public DateTime CreationTime
		{
			get
			{
				return this.ayt;
			}
			set
			{
				this.ayt = value;
			}
		}

		public DateTime LastModificationTime
		{
			get
			{
				return this.ayu;
			}
			set
			{
				this.ayu = value;
			}
		}

		public DateTime MessageDeliveryTime
		{
			get
			{
				return this.ayv;
			}
			set
			{
				this.ayv = value;
			}
		}

		public DateTime ClientSubmitTime
		{
			get
			{
				return this.ayw;
			}
			set
			{
				this.ayw = value;
			}
		}

		public DateTime DeferredDeliveryTime
		{
			get
			{
				return this.ayx;
			}
			set
			{
				this.ayx = value;
			}
		}

		public DateTime ProviderSubmitTime
		{
			get
			{
				return this.ayy;
			}
			set
			{
				this.ayy = value;
			}
		}

		public DateTime ReportTime
		{
			get
			{
				return this.ayz;
			}
			set
			{
				this.ayz = value;
			}
		}

		public DateTime LastVerbExecutionTime
		{
			get
			{
				return this.bax;
			}
			set
			{
				this.bax = value;
			}
		}

		public string ReportText
		{
			get
			{
				return this.aza;
			}
			set
			{
				this.aza = value;
			}
		}

		public string CreatorName
		{
			get
			{
				return this.azb;
			}
			set
			{
				this.azb = value;
			}
		}

		public string LastModifierName
		{
			get
			{
				return this.azc;
			}
			set
			{
				this.azc = value;
			}
		}

		public string InternetMessageId
		{
			get
			{
				return this.azd;
			}
			set
			{
				this.azd = value;
			}
		}

		public string InReplyTo
		{
			get
			{
				return this.aze;
			}
			set
			{
				this.aze = value;
			}
		}

		public string InternetReferences
		{
			get
			{
				return this.azf;
			}
			set
			{
				this.azf = value;
			}
		}

		public long MessageCodePage
		{
			get
			{
				return this.azg;
			}
			set
			{
				this.azg = (uint)value;
			}
		}

		public long IconIndex
		{
			get
			{
				return this.azh;
			}
			set
			{
				this.azh = (uint)value;
			}
		}

		public long Size
		{
			get
			{
				return this.azi;
			}
			set
			{
				this.azi = (uint)value;
			}
		}

		public long InternetCodePage
		{
			get
			{
				return this.azj;
			}
			set
			{
				this.azj = (uint)value;
			}
		}

		public byte[] ConversationIndex
		{
			get
			{
				return this.azk;
			}
			set
			{
				this.azk = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return this.azl;
			}
			set
			{
				this.azl = value;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return this.azm;
			}
			set
			{
				this.azm = value;
			}
		}

		public bool IsSystem
		{
			get
			{
				return this.azn;
			}
			set
			{
				this.azn = value;
			}
		}

		public bool DisableFullFidelity
		{
			get
			{
				return this.azo;
			}
			set
			{
				this.azo = value;
			}
		}

		public bool HasAttachment
		{
			get
			{
				return this.azp;
			}
			set
			{
				this.azp = value;
			}
		}

		public bool RtfInSync
		{
			get
			{
				return this.azq;
			}
			set
			{
				this.azq = value;
			}
		}

		public bool ReadReceiptRequested
		{
			get
			{
				return this.azr;
			}
			set
			{
				this.azr = value;
			}
		}

		public bool DeliveryReportRequested
		{
			get
			{
				return this.azs;
			}
			set
			{
				this.azs = value;
			}
		}

		public byte[] BodyHtml
		{
			get
			{
				byte[] bodyRtf = this.BodyRtf;

				if (this.azt != null)
				{
					return this.azt;
				}

				if (bodyRtf == null || bodyRtf.Length == 0)
				{
					return null;
				}

				c htmlContent = h.bks(bodyRtf);

				if (htmlContent != null && htmlContent.qya != null)
				{
					return System.Text.Encoding.UTF8.GetBytes(htmlContent.qya);
				}

				return null;
			}
			set
			{
				this.azt = value;
			}
		}
	}
}
