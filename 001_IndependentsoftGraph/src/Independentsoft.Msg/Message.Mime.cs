/*
 * Converts between this message type and a MIME message in both directions. The constructor runs
 * ParseMessage, which first turns each embedded message part into an attachment through
 * ParseMimeMessage, then copies headers, recipients, dates, priority, sender, body text and
 * attachments. FlattenBodyParts gives both methods one flat list of a nested part tree.
 * ConvertToMimeMessage rebuilds a MIME tree from the stored properties, starting from the saved
 * transport headers when there are any. RemoveBracketsFromHeaders rewrites the recipient headers
 * of a MIME message as comma-joined lists.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Independentsoft.Email.Mime;

namespace Independentsoft.Msg
{
	public partial class Message
	{
		/// <summary>
		/// Chains to the parameterless constructor first, so collections such as Recipients and
		/// Attachments exist before ParseMessage adds to them.
		/// </summary>
		public Message(Independentsoft.Email.Mime.Message mimeMessage):this()
		{
			ParseMessage(mimeMessage);
		}

		/// <summary>
		/// A null message leaves the object as the parameterless constructor built it.
		/// ParseMimeMessage runs before the attachment loop at the end, so embedded-message
		/// attachments come before the regular ones in Attachments.
		/// </summary>
		private void ParseMessage(Email.Mime.Message message)
		{
			if (message == null)
			{
				return;
			}

			// Starts from an empty string so that each header below can be appended with the same
			// separator after it.
			this.transportMessageHeaders = "";
			ParseMimeMessage(message);

			for (int num = 0; num < message.Headers.Count; num++)
			{
				this.transportMessageHeaders = this.transportMessageHeaders + message.Headers[num].ToString() + atj.qum(28700);
			}

			// The To, Cc and Bcc loops follow the same pattern: one Recipient per mailbox, the
			// mailbox name as display name or the address when the name is null or empty, and the
			// display string joined with a separator placed only between entries. With To names
			// "A" and "B", DisplayTo gets "A", then the separator, then "B".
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

			// The single MIME Date value fills all three time properties.
			this.CreationTime = message.Date;
			this.MessageDeliveryTime = message.Date;
			this.ClientSubmitTime = message.Date;
			this.InternetMessageId = message.MessageID;

			// The lookups run in the order of the if-chain below, so the first header that matches
			// decides. A value in the xPriority header beats the priority header, and that one
			// beats the importance header. When nothing matches, Priority and Importance keep
			// their current values. The xPriority and importance values are lower-cased before
			// they are compared, but the priority value is compared exactly.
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

			// The Sender mailbox is used when it is present, and From only when it is not. The
			// sent-representing fields below always come from From. SenderEntryId is set only when
			// the address is non-null.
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
				this.sentRepresentingEmailAddress = message.From.EmailAddress;
				this.sentRepresentingName = message.From.Name;
				this.sentRepresentingAddressType = atj.qum(28697);
			}

			this.Subject = message.Subject;

			Email.Mime.BodyPartList list = new Email.Mime.BodyPartList();

			// With no content type, the raw body becomes the plain body. For a single-part HTML
			// body with a charset, the text is stored as bytes in that charset and
			// InternetCodePage records the charset's code page. Without a charset, the text goes
			// to BodyHtmlText and code page 65001 is recorded.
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
					System.Text.Encoding encoding = MimeUtil.GetEncoding(message.ContentType.CharSet);
					this.InternetCodePage = encoding.CodePage;

					if (message.Body != null)
					{
						this.BodyHtml = MimeUtil.GetEncoding(message.ContentType.CharSet).GetBytes(message.Body);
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
				// Multipart case: the part tree is flattened so nested alternatives and related
				// parts are reached. A part with no Content-Disposition counts as inline.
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
						// The first inline plain part wins, and later ones are skipped once Body
						// is set.
						if (this.Body != null)
						{
							continue;
						}

						if (bodyPart.ContentType.CharSet != null)
						{
							System.Text.Encoding encoding = MimeUtil.GetEncoding(bodyPart.ContentType.CharSet);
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
							System.Text.Encoding encoding = MimeUtil.GetEncoding(bodyPart.ContentType.CharSet);
							this.InternetCodePage = encoding.CodePage;

							if (bodyPart.Body != null)
							{
								this.BodyHtml = MimeUtil.GetEncoding(bodyPart.ContentType.CharSet).GetBytes(bodyPart.Body);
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

			// Each MIME attachment is copied by name and bytes. The content description fills
			// FileName and DisplayName only when the Attachment constructor left both of them
			// null.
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

			// ConvertMimeMessage checks for this exact value to decide whether to decode the HTML
			// from the BodyHtml bytes.
			this.Encoding = System.Text.Encoding.Unicode;
		}

		/// <summary>
		/// Finds every message/rfc822 part at any depth and parses its body, read as UTF-8 bytes,
		/// into a nested Message through the public constructor. This recursion handles messages
		/// embedded inside embedded messages. The nested subject becomes the attachment's display
		/// name.
		/// </summary>
		private void ParseMimeMessage(Email.Mime.Message message)
		{
			foreach (Email.Mime.BodyPart bodyPart in Message.FlattenBodyParts(message.BodyParts))
			{
				if (bodyPart.ContentType != null && bodyPart.ContentType.Type != null && bodyPart.ContentType.Type.ToLower() == "message"
					&& bodyPart.ContentType.SubType != null && bodyPart.ContentType.SubType.ToLower() == "rfc822" && bodyPart.Body != null)
				{
					Email.Mime.Message embeddedMessage = new Email.Mime.Message(System.Text.Encoding.UTF8.GetBytes(bodyPart.Body));

					Attachment attachment = new Attachment();
					attachment.Method = AttachmentMethod.EmbeddedMessage;
					attachment.EmbeddedMessage = new Message(embeddedMessage);
					attachment.DisplayName = embeddedMessage.Subject;

					this.Attachments.Add(attachment);
				}
			}
		}

		/// <summary>
		/// Returns the parts in post-order: each part's descendants come before the part itself,
		/// and containers are kept as well. For a part A with children B and C, where B has child
		/// D, the result is D, B, C, A. An empty list returns an empty list.
		/// </summary>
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

		public Independentsoft.Email.Mime.Message ConvertToMimeMessage()
		{
			return ConvertMimeMessage();
		}

		/// <summary>
		/// Builds the tree in this order: multipart/mixed at the top, a multipart/related part
		/// holding a multipart/alternative (plain, then HTML) and the inline attachments, and after
		/// it the other attachments. Embedded messages are added to the top level during the
		/// attachment loop, so they come before the related part.
		/// </summary>
		private Independentsoft.Email.Mime.Message ConvertMimeMessage()
		{
			Independentsoft.Email.Mime.Message mimeMessage = new Independentsoft.Email.Mime.Message();	

			// Saved transport headers are parsed so their header lines carry over. The body parts
			// and To, Cc and Bcc lists they bring are then cleared so that only the Recipients
			// collection fills them, and duplicates are avoided.
			if (TransportMessageHeaders != null)
			{
				string temp = TransportMessageHeaders;

				// Makes sure the header text ends with a NUL character before it is encoded with
				// Encoding.Default and parsed.
				if (!temp.EndsWith("\0"))
				{
					temp += "\0";
				}

				mimeMessage = new Independentsoft.Email.Mime.Message(Encoding.Default.GetBytes(temp));

				mimeMessage.BodyParts.Clear();
				mimeMessage.To.Clear();
				mimeMessage.Cc.Clear();
				mimeMessage.Bcc.Clear();
			}

			for (int i = 0; i < Recipients.Count; i++)
			{
				Mailbox address = new Mailbox();

				// For the display name, the order is DisplayName, then SmtpAddress, then
				// EmailAddress. For the address, SmtpAddress is preferred over EmailAddress.
				// Recipients of any type other than To, Cc or Bcc are not added.
				if (Recipients[i].DisplayName != null && Recipients[i].DisplayName.Length > 0)
				{
					address.Name = Recipients[i].DisplayName;
				}
				else if (Recipients[i].SmtpAddress != null)
				{
					address.Name = Recipients[i].SmtpAddress;
				}
				else
				{
					address.Name = Recipients[i].EmailAddress;
				}

				if (Recipients[i].SmtpAddress != null)
				{
					address.EmailAddress = Recipients[i].SmtpAddress;
				}
				else
				{
					address.EmailAddress = Recipients[i].EmailAddress;
				}		
				
				if (Recipients[i].RecipientType == RecipientType.To)
				{
					mimeMessage.To.Add(address);
				}
				else if (Recipients[i].RecipientType == RecipientType.Cc)
				{
					mimeMessage.Cc.Add(address);
				}					
				else if (Recipients[i].RecipientType == RecipientType.Bcc)
				{
					mimeMessage.Bcc.Add(address);
				}
			}

			// A From header from the parsed transport headers is kept as it is. Otherwise From is
			// built from the sender fields, and InternetAccountName is used as the address only
			// when it contains "@".
			if (mimeMessage.From == null)
			{
				Mailbox address = new Mailbox();

				if (SenderName != null && SenderName.Length > 0)
				{
					address.Name = SenderName;
				}
				else
				{
                    address.Name = SenderEmailAddress;
				}

				if (InternetAccountName != null)
				{
					if (InternetAccountName.Contains("@"))
					{
						address.EmailAddress = InternetAccountName;
					}
					else
					{
						address.EmailAddress = SenderEmailAddress;
					}
				}
				else
				{
					address.EmailAddress = SenderEmailAddress;
				}

				mimeMessage.From = address;
			}
			
			mimeMessage.Subject = Subject;
			mimeMessage.Date = ClientSubmitTime;

			mimeMessage.ContentType = new Independentsoft.Email.Mime.ContentType("multipart", "mixed");
			
			BodyPart contentAlternativeBodyPart = new BodyPart();
			contentAlternativeBodyPart.ContentType = new Independentsoft.Email.Mime.ContentType("multipart", "alternative");

			BodyPart contentMixedBodyPart = new BodyPart();
			contentMixedBodyPart.ContentType = new Independentsoft.Email.Mime.ContentType("multipart", "related");

			// The plain body is always labelled utf-8 and quoted-printable, whatever
			// InternetCodePage holds.
			if (Body != null && Body.Length > 0)
			{
				BodyPart bodyPart = new BodyPart();
				bodyPart.ContentType = new Independentsoft.Email.Mime.ContentType("text", "plain", "utf-8");
				bodyPart.ContentTransferEncoding = Independentsoft.Email.Mime.ContentTransferEncoding.QuotedPrintable;
				bodyPart.Body = Body;

				contentAlternativeBodyPart.BodyParts.Add(bodyPart);
			}

			string bodyHtml = BodyHtmlText;
			if (bodyHtml != null && bodyHtml.Length > 0)
			{
				// The default decoder comes from InternetCodePage with the label "utf-8". A
				// charset= declared in the HTML changes the label and, when .NET recognises the
				// name, the decoder too. For text containing charset="iso-8859-1", the value is
				// read from the 8 characters after "charset=" up to the next double quote, giving
				// iso-8859-1. A match at index 0 is not used.
				Encoding htmlEncoding = Util.GetEncoding(InternetCodePage);
				string charset = "utf-8";

				int startIndex = bodyHtml.IndexOf("charset=");

				if (startIndex > 0)
				{
					int endIndex = bodyHtml.IndexOf("\"", startIndex);

					if (endIndex != -1)
					{
						charset = bodyHtml.Substring(startIndex + 8, endIndex - startIndex - 8);
						
						try
						{
                            // An unknown charset name throws. The exception is swallowed, so the
                            // decoder from InternetCodePage stays, but the extracted charset label
                            // is still written to the part.
                            htmlEncoding = System.Text.Encoding.GetEncoding(charset);
						}
						catch
						{
						}
						
					}
				}

				BodyPart bodyPart = new BodyPart();

				byte[] b = BodyHtml;

				// For a message parsed by ParseMessage (Encoding is Unicode) with HTML bytes, the
				// bytes are decoded again. If they pass the UTF-8 check, UTF-8 wins over both the
				// code page and the declared charset. In every other case, BodyHtmlText is used as
				// it is.
				if (Encoding == System.Text.Encoding.Unicode && b != null)
				{
					if (Utf8Helper.IsUTF8Bytes(b, b.Length))
					{
						htmlEncoding = System.Text.Encoding.UTF8;
						charset = "utf-8";
					}

                    bodyPart.Body = htmlEncoding.GetString(b, 0, b.Length);
				}
				else
				{
					bodyPart.Body = bodyHtml;
				}

				bodyPart.ContentType = new Independentsoft.Email.Mime.ContentType("text", "html", charset);
				bodyPart.ContentTransferEncoding = Independentsoft.Email.Mime.ContentTransferEncoding.QuotedPrintable;

				contentAlternativeBodyPart.BodyParts.Add(bodyPart);
			}

			// The alternative part is nested only when it holds at least one body, and the related
			// part only when it holds something.
			if (contentAlternativeBodyPart.BodyParts.Count > 0)
			{
				contentMixedBodyPart.BodyParts.Add(contentAlternativeBodyPart);
			}
			
			List<Independentsoft.Email.Mime.Attachment> embeddedMessagesAttachments = new List<Independentsoft.Email.Mime.Attachment>();

			for (int i = 0; i < Attachments.Count; i++)
			{
				// The top-level type is set again to multipart/mixed for each embedded message.
				// Each one is converted recursively and stored as serialized message/rfc822 text.
				// The name and filename parameters both carry the embedded message's file name in
				// quotes.
				if (Attachments[i].EmbeddedMessage != null)
				{
					Independentsoft.Email.Mime.ContentType contentType = mimeMessage.ContentType;
					contentType.Type = "multipart";
					contentType.SubType = "mixed";                    
					mimeMessage.ContentType = contentType;

					Independentsoft.Email.Mime.Message message = Attachments[i].EmbeddedMessage.ConvertToMimeMessage();

                    BodyPart part = new BodyPart();
                    part.Body = message.ToString();

                    Independentsoft.Email.Mime.ContentType emailContentType = new Independentsoft.Email.Mime.ContentType("message", "rfc822");
                    emailContentType.Parameters.Add(new Independentsoft.Email.Mime.Parameter("name", "\"" + message.GetFileName() + "\""));
                    part.ContentType = emailContentType;

                    Independentsoft.Email.Mime.ContentDisposition emailContentDisposition = new Independentsoft.Email.Mime.ContentDisposition(Independentsoft.Email.Mime.ContentDispositionType.Attachment);
                    emailContentDisposition.Parameters.Add(new Independentsoft.Email.Mime.Parameter("filename", "\"" + message.GetFileName() + "\""));
                    part.ContentDisposition = emailContentDisposition;

					mimeMessage.BodyParts.Add(part);
				}
				else
				{
                    Independentsoft.Email.Mime.Attachment attachment = new Independentsoft.Email.Mime.Attachment(Attachments[i].GetBytes());

					if (Attachments[i].MimeTag != null)
					{
						attachment.ContentType = new Independentsoft.Email.Mime.ContentType(Attachments[i].MimeTag);
					}

                    if (Attachments[i].ContentId != null)
                    {
                        // Wraps the content ID in angle brackets, so "img1" becomes "<img1>". The
                        // stored Attachment itself is changed, so repeated conversions do not add
                        // more brackets.
                        if (!Attachments[i].ContentId.StartsWith("<"))
                        {
                            Attachments[i].ContentId = "<" + Attachments[i].ContentId;
                        }

                        if (!Attachments[i].ContentId.EndsWith(">"))
                        {
                            Attachments[i].ContentId += ">";
                        }

                        attachment.ContentID = Attachments[i].ContentId;
                    }
					
					attachment.ContentLocation = Attachments[i].ContentLocation;

                    // For the attachment name, the order is LongFileName, then DisplayName, then
                    // FileName. With none of them set, no name is assigned.
                    if (Attachments[i].LongFileName != null)
                    {
                        attachment.Name = Attachments[i].LongFileName;
                    }
                    else if (Attachments[i].DisplayName != null)
                    {
                        attachment.Name = Attachments[i].DisplayName;
                    }
                    else if (Attachments[i].FileName != null)
                    {
                        attachment.Name = Attachments[i].FileName;
                    }				
                
                    // Attachments that can be referenced from the HTML (with a content ID or
                    // location, or an inline disposition) go inside the related part next to the
                    // bodies. All others are gathered in embeddedMessagesAttachments and added at
                    // the top level after the related part.
                    if (attachment.ContentID != null || attachment.ContentLocation != null || (attachment.ContentDisposition != null && attachment.ContentDisposition.Type == Independentsoft.Email.Mime.ContentDispositionType.Inline))
					{
						contentMixedBodyPart.BodyParts.Add(attachment);
					}
					else
					{
						embeddedMessagesAttachments.Add(attachment);
					}
				}			
			}

			if (contentMixedBodyPart.BodyParts.Count > 0)
			{
				mimeMessage.BodyParts.Add(contentMixedBodyPart);
			}
		   
			for (int i = 0; i < embeddedMessagesAttachments.Count; i++)
			{
				mimeMessage.BodyParts.Add(embeddedMessagesAttachments[i]);
			}
							
			return mimeMessage;
		}

		/// <summary>
		/// Joins the ToString of each mailbox with ", " and replaces the To, Cc, Bcc and ReplyTo
		/// headers. A list with no text leaves its existing header alone. A null entry adds no text
		/// but still gets its separator, so [a, null, b] gives "a, , b".
		/// </summary>
		private void RemoveBracketsFromHeaders(Independentsoft.Email.Mime.Message msg)
		{
			string to = "";

			for (int i = 0; i < msg.To.Count; i++)
			{
				if (msg.To[i] != null)
				{
					to += msg.To[i].ToString();
				}

				if (i < msg.To.Count - 1)
				{
					to += ", ";
				}
			}

			string cc = "";

			for (int i = 0; i < msg.Cc.Count; i++)
			{
				if (msg.Cc[i] != null)
				{
					cc += msg.Cc[i].ToString();
				}

				if (i < msg.Cc.Count - 1)
				{
					cc += ", ";
				}
			}

			string appointmentMessageClass = "";

			// The Bcc addresses are collected in the variable named appointmentMessageClass, which
			// fills the Bcc header below.
			for (int i = 0; i < msg.Bcc.Count; i++)
			{
				if (msg.Bcc[i] != null)
				{
					appointmentMessageClass += msg.Bcc[i].ToString();
				}

				if (i < msg.Bcc.Count - 1)
				{
					appointmentMessageClass += ", ";
				}
			}

			string replyTo = "";

			for (int i = 0; i < msg.ReplyTo.Count; i++)
			{
				if (msg.ReplyTo[i] != null)
				{
					replyTo += msg.ReplyTo[i].ToString();
				}

				if (i < msg.ReplyTo.Count - 1)
				{
					replyTo += ", ";
				}
			}

			if (to.Length > 0)
			{
				Independentsoft.Email.Mime.Header to1 = new Header((StandardHeader.To), to);
				// The old header is removed before the new one is added, so that each field ends
				// up with a single header.
				msg.Headers.Remove(StandardHeader.To);
				msg.Headers.Add(to1);
			}
			
			if (cc.Length > 0)
			{
				Independentsoft.Email.Mime.Header cc1 = new Header((StandardHeader.Cc), cc);
				msg.Headers.Remove(StandardHeader.Cc);
				msg.Headers.Add(cc1);
			}
			
			if (appointmentMessageClass.Length > 0)
			{
				Independentsoft.Email.Mime.Header bcc1 = new Header((StandardHeader.Bcc), appointmentMessageClass);
				msg.Headers.Remove(StandardHeader.Bcc);
				msg.Headers.Add(bcc1);
			}

			if (replyTo.Length > 0)
			{
				Independentsoft.Email.Mime.Header replyTo1 = new Header((StandardHeader.ReplyTo), replyTo);
				msg.Headers.Remove(StandardHeader.ReplyTo);
				msg.Headers.Add(replyTo1);
			}			
		}
	}	
}
