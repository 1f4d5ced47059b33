using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Email.Mime
{
	/// <summary>Represents a MIME body part: its headers and either its body or the body parts it is made of.</summary>
	public class BodyPart
	{
		private static readonly byte[] lineBreak = new byte[] { 13, 10 };

		private HeaderList headers = new HeaderList();
		private ContentType contentType;
		private ContentTransferEncoding contentTransferEncoding = ContentTransferEncoding.SevenBit;
		private ContentDisposition contentDisposition;
		private string contentID;
		private string contentLocation;
		private string contentDescription;
		private string body;
		private byte[] data;
		private BodyPartList bodyParts = new BodyPartList();
		internal HeaderEncoding headerEncoding = HeaderEncoding.Binary;

		/// <summary>Creates and initializes a BodyPart instance with default settings.</summary>
		public BodyPart()
		{
		}

		/// <summary>Creates a base64 encoded body part that holds an attachment.</summary>
		/// <param name="attachment">Attachment.</param>
		public BodyPart(Attachment attachment)
		{
			contentType = attachment.ContentType;
			contentDisposition = attachment.ContentDisposition;
			contentID = attachment.ContentID;
			contentLocation = attachment.ContentLocation;
			contentDescription = attachment.ContentDescription;
			contentTransferEncoding = ContentTransferEncoding.Base64;
			data = attachment.GetBytes();

			if (attachment.Name != null)
			{
				if (contentType != null && contentType.Parameters["name"] == null)
				{
					contentType.Parameters.Add(new Parameter("name", "\"" + attachment.Name + "\""));
				}

				if (contentDisposition != null && contentDisposition.Parameters["filename"] == null)
				{
					contentDisposition.Parameters.Add(new Parameter("filename", "\"" + attachment.Name + "\""));
				}
			}
		}

		internal BodyPart(byte[] buffer)
		{
			Parse(buffer);
		}

		/// <summary>Reads the headers, then the body or the body parts, from the bytes of a part or message.</summary>
		internal void Parse(byte[] buffer)
		{
			buffer = MimeUtil.NormalizeLineBreaks(buffer);

			int headerEnd = MimeUtil.IndexOf(buffer, MimeUtil.headerSeparator);
			int bodyStart = buffer.Length;
			string headerText = "";

			if (buffer.Length > 1 && buffer[0] == 13 && buffer[1] == 10)
			{
				bodyStart = 2;
			}
			else if (headerEnd > -1)
			{
				headerText = Encoding.UTF8.GetString(buffer, 0, headerEnd);
				bodyStart = headerEnd + 4;
			}
			else
			{
				headerText = Encoding.UTF8.GetString(buffer);
			}

			Header header = null;

			foreach (string line in headerText.TrimEnd('\0').Split(new string[] { "\r\n" }, StringSplitOptions.None))
			{
				if (line.Length == 0)
				{
					continue;
				}

				if (header != null && (line[0] == ' ' || line[0] == '\t'))
				{
					header.Value += "\r\n" + line;
					continue;
				}

				int colon = line.IndexOf(':');

				if (colon < 1)
				{
					throw new MessageFormatException("Invalid header line: " + line);
				}

				header = new Header(MimeUtil.GetStandardHeaderName(line.Substring(0, colon).Trim()), line.Substring(colon + 1));
				headers.Add(header);
			}

			foreach (Header item in headers)
			{
				item.Value = MimeUtil.ReplaceLineBreaks(item.Value).Trim();
				ParseHeader(EmailUtil.GetStandardHeader(item.Name), item.Value);
			}

			byte[] content = new byte[buffer.Length - bodyStart];
			Array.Copy(buffer, bodyStart, content, 0, content.Length);

			if (IsMultipart)
			{
				Parameter boundary = contentType.Parameters["boundary"];

				if (boundary == null || boundary.Value.Length == 0)
				{
					throw new MessageFormatException("The multipart body has no boundary.");
				}

				foreach (byte[] part in MimeUtil.SplitMultipart(content, boundary.Value))
				{
					int start = MimeUtil.IndexOf(part, lineBreak);
					start = start < 0 ? part.Length : start + 2;
					int end = part.Length > start + 1 && part[part.Length - 2] == 13 && part[part.Length - 1] == 10 ? part.Length - 2 : part.Length;

					byte[] partBuffer = new byte[end - start];
					Array.Copy(part, start, partBuffer, 0, partBuffer.Length);
					bodyParts.Add(new BodyPart(partBuffer));
				}
			}
			else
			{
				if (contentTransferEncoding == ContentTransferEncoding.Base64)
				{
					data = MimeUtil.DecodeBase64(Encoding.UTF8.GetString(content));
				}
				else if (contentTransferEncoding == ContentTransferEncoding.QuotedPrintable)
				{
					data = MimeUtil.DecodeQuotedPrintable(Encoding.UTF8.GetString(content));
				}
				else
				{
					data = content;
				}

				if (contentType == null || contentType.Type == null || contentType.Type.ToLower() == "text" || contentType.Type.ToLower() == "message")
				{
					body = MimeUtil.GetEncoding(CharSet).GetString(data);
				}
			}
		}

		/// <summary>Takes the value of a parsed header (encoded words decoded here).</summary>
		internal virtual void ParseHeader(StandardHeader name, string value)
		{
			value = MimeUtil.DecodeHeaderValue(value, ref headerEncoding);
			switch (name)
			{
				case StandardHeader.ContentType:
					contentType = new ContentType(value);
					break;
				case StandardHeader.ContentTransferEncoding:
					contentTransferEncoding = EmailUtil.GetContentTransferEncoding(value);
					break;
				case StandardHeader.ContentDisposition:
					contentDisposition = new ContentDisposition(value);
					break;
				case StandardHeader.ContentID:
					contentID = value;
					break;
				case StandardHeader.ContentLocation:
					contentLocation = value;
					break;
				case StandardHeader.ContentDescription:
					contentDescription = value;
					break;
			}
		}

		/// <summary>True for the headers written from this part's properties rather than from its header list.</summary>
		internal virtual bool IsWritten(StandardHeader name)
		{
			return name == StandardHeader.ContentType || name == StandardHeader.ContentTransferEncoding || name == StandardHeader.ContentDisposition || name == StandardHeader.ContentID || name == StandardHeader.ContentLocation || name == StandardHeader.ContentDescription;
		}

		/// <summary>Writes the other headers, then the Content-* headers from the properties.</summary>
		internal virtual void WriteHeaders(StringBuilder text)
		{
			foreach (Header header in headers)
			{
				if (header.Name != null && !IsWritten(EmailUtil.GetStandardHeader(header.Name)))
				{
					WriteHeader(text, header);
				}
			}

			if (IsMultipart && contentType.Parameters["boundary"] == null)
			{
				contentType.Parameters.Add(new Parameter("boundary", "boundary_" + MimeUtil.GenerateUniqueId()));
			}

			if (contentType != null && contentType.ToString().Length > 0)
			{
				WriteHeader(text, new Header(StandardHeader.ContentType, contentType.ToString()));
			}

			if (!IsMultipart && contentTransferEncoding != ContentTransferEncoding.SevenBit)
			{
				WriteHeader(text, new Header(StandardHeader.ContentTransferEncoding, EmailUtil.GetContentTransferEncoding(contentTransferEncoding)));
			}

			if (contentDisposition != null)
			{
				WriteHeader(text, new Header(StandardHeader.ContentDisposition, contentDisposition.ToString()));
			}

			if (contentID != null)
			{
				WriteHeader(text, new Header(StandardHeader.ContentID, contentID));
			}

			if (contentLocation != null)
			{
				WriteHeader(text, new Header(StandardHeader.ContentLocation, contentLocation));
			}

			if (contentDescription != null)
			{
				WriteHeader(text, new Header(StandardHeader.ContentDescription, contentDescription));
			}
		}

		/// <summary>Writes one header line: non-ASCII text as encoded words, folded at 76 characters.</summary>
		internal void WriteHeader(StringBuilder text, Header header)
		{
			string value = header.Value != null ? header.Value : "";

			if (MimeUtil.RequiresEncoding(header.Name, value))
			{
				value = MimeUtil.EncodeHeaderValue(value, "utf-8", headerEncoding).Trim();
			}

			text.Append(MimeUtil.FoldHeader(header.Name + ": " + value, 76)).Append("\r\n");
		}

		/// <summary>Returns the body part (headers, empty line, body) as MIME text.</summary>
		public override string ToString()
		{
			StringBuilder text = new StringBuilder();
			WriteHeaders(text);
			text.Append("\r\n");

			if (IsMultipart)
			{
				string boundary = contentType.Parameters["boundary"].Value;

				foreach (BodyPart bodyPart in bodyParts)
				{
					text.Append("--").Append(boundary).Append("\r\n").Append(bodyPart.ToString()).Append("\r\n");
				}

				text.Append("--").Append(boundary).Append("--\r\n");
			}
			else
			{
				Encoding encoding = MimeUtil.GetEncoding(CharSet);
				string value = body != null ? body : encoding.GetString(data != null ? data : new byte[0]);

				if (contentTransferEncoding == ContentTransferEncoding.Base64)
				{
					byte[] bytes = body != null ? encoding.GetBytes(body) : data != null ? data : new byte[0];
					text.Append(MimeUtil.WrapBase64(Convert.ToBase64String(bytes)));
				}
				else if (contentTransferEncoding == ContentTransferEncoding.QuotedPrintable)
				{
					text.Append(MimeUtil.WrapQuotedPrintable(MimeUtil.EncodeQuotedPrintable(value, encoding)));
				}
				else
				{
					text.Append(value);
				}
			}

			return text.ToString();
		}

		internal bool IsMultipart
		{
			get
			{
				return contentType != null && contentType.Type != null && contentType.Type.ToLower() == "multipart";
			}
		}

		private string CharSet
		{
			get
			{
				return contentType != null ? contentType.CharSet : null;
			}
		}

		/// <summary>The file name from the Content-Disposition filename or the Content-Type name parameter.</summary>
		internal string FileName
		{
			get
			{
				Parameter name = contentDisposition != null ? contentDisposition.Parameters["filename"] : null;

				if (name == null && contentType != null)
				{
					name = contentType.Parameters["name"];
				}

				return name != null ? name.Value.Trim('"') : null;
			}
		}

		/// <summary>Adds the attachments among the parts (nested ones too) to a list; an attached message (message/rfc822) is no attachment here.</summary>
		internal static void AddAttachments(BodyPartList parts, List<Attachment> attachments, bool includeInline)
		{
			foreach (BodyPart part in parts)
			{
				ContentType type = part.contentType;

				if (part.IsMultipart)
				{
					AddAttachments(part.bodyParts, attachments, includeInline);
					continue;
				}

				if (type != null && type.Type != null && type.Type.ToLower() == "message" && type.SubType != null && type.SubType.ToLower() == "rfc822")
				{
					continue;
				}

				bool isAttachment = part.contentDisposition != null && part.contentDisposition.Type == ContentDispositionType.Attachment;
				bool isText = type == null || (type.Type != null && type.Type.ToLower() == "text" && type.SubType != null && (type.SubType.ToLower() == "plain" || type.SubType.ToLower() == "html"));

				if (isAttachment || (includeInline && (!isText || part.FileName != null)))
				{
					Attachment attachment = new Attachment(part.data != null ? part.data : MimeUtil.GetEncoding(part.CharSet).GetBytes(part.body != null ? part.body : ""), part.FileName);

					if (type != null)
					{
						attachment.ContentType = type;
					}

					attachment.ContentDisposition = part.contentDisposition != null ? part.contentDisposition : new ContentDisposition(ContentDispositionType.Inline);
					attachment.ContentID = part.contentID;
					attachment.ContentLocation = part.contentLocation;
					attachment.ContentDescription = part.contentDescription;
					attachments.Add(attachment);
				}
			}
		}

		/// <summary>Gets the headers of the body part, as read.</summary>
		public HeaderList Headers
		{
			get{return headers;}
		}

		/// <summary>Gets or sets the content type; null when the part has none (text/plain).</summary>
		public ContentType ContentType
		{
			get{return contentType;}
			set{contentType=value;}
		}

		/// <summary>Gets or sets the content transfer encoding of the body.</summary>
		public ContentTransferEncoding ContentTransferEncoding
		{
			get{return contentTransferEncoding;}
			set{contentTransferEncoding=value;}
		}

		/// <summary>Gets or sets the content disposition; null when the part has none.</summary>
		public ContentDisposition ContentDisposition
		{
			get{return contentDisposition;}
			set{contentDisposition=value;}
		}

		/// <summary>Gets or sets the decoded text of a text (or message) body.</summary>
		public string Body
		{
			get{return body;}
			set{body=value;}
		}

		/// <summary>Gets the body parts of a multipart body.</summary>
		public BodyPartList BodyParts
		{
			get{return bodyParts;}
		}
	}
}
