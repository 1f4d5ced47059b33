using System;
using System.Text;
using System.Collections.Generic;
using Independentsoft.Email.Mime;

namespace Independentsoft.Msg
{
	public partial class Message
	{
		private static int Find(byte[] sourceArray, IList<byte[]> searchArray)
		{
			byte[] tempSearchItem;
			bool allEqual;

			if (sourceArray == null)
			{
				return -1;
			}

			for(int i = 0; i < searchArray.Count; i++)
			{
				tempSearchItem = searchArray[i];

				allEqual = true;

				for(int j = 0; j < 16; j ++)
				{
					if (sourceArray[j] != tempSearchItem[j])
					{
						allEqual = false;
						break;
					}
				}

				if (allEqual)
				{
					return i;
				}
			}

			return -1;
		}

		public Independentsoft.Email.Mime.Message ConvertToMimeMessage()
		{
			return ConvertMimeMessage();
		}

		private Independentsoft.Email.Mime.Message ConvertMimeMessage()
		{
			Independentsoft.Email.Mime.Message mimeMessage = new Independentsoft.Email.Mime.Message();	

			if (TransportMessageHeaders != null)
			{
				string temp = TransportMessageHeaders;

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
			contentMixedBodyPart.ContentType = new Independentsoft.Email.Mime.ContentType("multipart", "plain");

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
				Encoding htmlEncoding = System.Text.Encoding.UTF7;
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
                            htmlEncoding = System.Text.Encoding.GetEncoding(charset);
						}
						catch
						{
						}
						
					}
				}

				BodyPart bodyPart = new BodyPart();

				byte[] b = BodyHtml;

				if (Encoding == System.Text.Encoding.Unicode && b != null)
				{
					if (Utility.IsUtf8(b, b.Length))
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

			if (contentAlternativeBodyPart.BodyParts.Count > 0)
			{
				contentMixedBodyPart.BodyParts.Add(contentAlternativeBodyPart);
			}
			
			List<Independentsoft.Email.Mime.Attachment> embeddedMessagesAttachments = new List<Independentsoft.Email.Mime.Attachment>();

			for (int i = 0; i < Attachments.Count; i++)
			{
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

			string bcc = "";

			for (int i = 0; i < msg.Bcc.Count; i++)
			{
				if (msg.Bcc[i] != null)
				{
					bcc += msg.Bcc[i].ToString();
				}

				if (i < msg.Bcc.Count - 1)
				{
					bcc += ", ";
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
				msg.Headers.Remove(StandardHeader.To);
				msg.Headers.Add(to1);
			}
			
			if (cc.Length > 0)
			{
				Independentsoft.Email.Mime.Header cc1 = new Header((StandardHeader.Cc), cc);
				msg.Headers.Remove(StandardHeader.Cc);
				msg.Headers.Add(cc1);
			}
			
			if (bcc.Length > 0)
			{
				Independentsoft.Email.Mime.Header bcc1 = new Header((StandardHeader.Bcc), bcc);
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
