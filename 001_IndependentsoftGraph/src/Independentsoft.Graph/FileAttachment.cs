using System;
using System.IO;

namespace Independentsoft.Graph;

/// <summary>
/// Represents a file attachment.
/// </summary>
public class FileAttachment : global::Independentsoft.Graph.Attachment
{
	private byte[] content;

	private string contentId;

	private string contentLocation;

	/// <summary>
	/// Gets or sets the content of attachment.
	/// </summary>
	public byte[] Content
	{
		get
		{
			return content;
		}
		set
		{
			content = value;
		}
	}

	/// <summary>
	/// Gets or sets the ID of the attachment in the Exchange store.
	/// </summary>
	public string ContentId
	{
		get
		{
			return contentId;
		}
		set
		{
			contentId = value;
		}
	}

	/// <summary>
	/// Gets or sets the URL that identifies where the file attachment is located in cloud storage or Microsoft 365 Substrate storage.
	/// </summary>
	public string ContentLocation
	{
		get
		{
			return contentLocation;
		}
		set
		{
			contentLocation = value;
		}
	}

	internal FileAttachment(global::Independentsoft.Json.Parser.JsonObject jsonObject)
	{
		base.Id = jsonObject.GetStringValue(atj.qum(27096));
		base.ContentType = jsonObject.GetStringValue(atj.qum(26783));
		base.IsInline = jsonObject.GetBooleanValue(atj.qum(26771));
		base.LastModifiedTime = jsonObject.GetDateTimeValue(atj.qum(24422));
		base.Name = jsonObject.GetStringValue(atj.qum(28785));
		base.Size = jsonObject.GetIntValue(atj.qum(26794));
		ContentId = jsonObject.GetStringValue(atj.qum(26757));
		ContentLocation = jsonObject.GetStringValue(atj.qum(20624));
		string text = jsonObject.GetStringValue(atj.qum(20640)) ?? string.Empty;
		if (text.Length > 0)
		{
			Content = Convert.FromBase64String(text);
		}
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	public FileAttachment()
	{
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment. Name of attachment (file name) is set to same name as file name.
	/// </summary>
	/// <param name="filePath">Path to file with attachment.</param>
	public FileAttachment(string filePath)
	{
		FileInfo fileInfo = new FileInfo(filePath);
		base.Name = fileInfo.Name;
		using FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
		Content = new byte[fileStream.Length];
		fileStream.Read(Content, 0, Content.Length);
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="filePath">Path to file with attachment.</param>
	/// <param name="name">Name of attachment (file name). It does not need to be same name as file name. You can send attachment with different name.</param>
	public FileAttachment(string filePath, string name)
	{
		base.Name = name;
		using FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
		Content = new byte[fileStream.Length];
		fileStream.Read(Content, 0, Content.Length);
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="filePath">Path to file with attachment.</param>
	/// <param name="name">Name of attachment (file name). It does not need to be same name as file name. You can send attachment with different name.</param>
	/// <param name="contentType">Attachment content type. For example image/jpeg.</param>
	public FileAttachment(string filePath, string name, string contentType)
	{
		base.Name = name;
		base.ContentType = contentType;
		using FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
		Content = new byte[fileStream.Length];
		fileStream.Read(Content, 0, Content.Length);
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="stream">Stream with attachment content.</param>
	public FileAttachment(Stream stream)
		: this(stream, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="stream">Stream with attachment content.</param>
	/// <param name="name">Name of attachment (file name). It does not need to be same name as file name. You can send attachment with different name.</param>
	public FileAttachment(Stream stream, string name)
		: this(stream, name, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="stream">Stream with attachment content.</param>
	/// <param name="name">Name of attachment (file name). It does not need to be same name as file name. You can send attachment with different name.</param>
	/// <param name="contentType">Attachment content type. For example image/jpeg.</param>
	public FileAttachment(Stream stream, string name, string contentType)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(atj.qum(31962));
		}
		base.Name = name;
		base.ContentType = contentType;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			stream.CopyTo(memoryStream);
			Content = memoryStream.ToArray();
		}
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="content">Byte array with attachment content.</param>
	public FileAttachment(byte[] content)
	{
		Content = content;
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="content">Byte array with attachment content.</param>
	/// <param name="name">Name of attachment (file name). It does not need to be same name as file name. You can send attachment with different name.</param>
	public FileAttachment(byte[] content, string name)
	{
		Content = content;
		base.Name = name;
	}

	/// <summary>
	/// Initializes a new instance of the Independentsoft.Graph.FileAttachment.
	/// </summary>
	/// <param name="content">Byte array with attachment content.</param>
	/// <param name="name">Name of attachment (file name). It does not need to be same name as file name. You can send attachment with different name.</param>
	/// <param name="contentType">Attachment content type. For example image/jpeg.</param>
	public FileAttachment(byte[] content, string name, string contentType)
	{
		Content = content;
		base.Name = name;
		base.ContentType = contentType;
	}

	/// <summary>
	/// Saves the file attachment to a local path.
	/// </summary>
	/// <param name="filePath">Specifies the path and name of the file. The file name will be the same as the attachment. If a file with the same name already exists at the specified path, the existing file will remain unchanged. To overwrite, set the overwrite parameter to <b>true</b>.</param>
	public void Save(string filePath)
	{
		Save(filePath, overwrite: false);
	}

	/// <summary>
	/// Saves the file attachment to a local path.
	/// </summary>
	/// <param name="filePath">Specifies the path and name of the file. The file name will be the same as the attachment.</param>
	/// <param name="overwrite">Set the parameter to <b>true</b> to overwrite the existing file.</param>
	public void Save(string filePath, bool overwrite)
	{
		if (Content != null && Content.Length != 0)
		{
			FileMode fileMode = FileMode.CreateNew;
			if (overwrite)
			{
				fileMode = FileMode.Create;
			}
			using FileStream fileStream = new FileStream(filePath, fileMode, FileAccess.Write);
			fileStream.Write(Content, 0, Content.Length);
		}
	}

	/// <summary>
	/// Saves the file attachment to a stream.
	/// </summary>
	/// <param name="stream">Stream for saving the file attachment.</param>
	public void Save(Stream stream)
	{
		if (stream == null)
		{
			throw new ArgumentNullException(atj.qum(31962));
		}
		if (Content != null && Content.Length != 0)
		{
			stream.Write(Content, 0, Content.Length);
		}
	}

	/// <summary>
	/// Gets the file attachment as a stream.
	/// </summary>
	/// <returns>The file attachment as a stream.</returns>
	public Stream GetStream()
	{
		if (Content != null)
		{
			return new MemoryStream(Content);
		}
		return null;
	}

	/// <summary>
	/// Returns the string (json format) representation of attachment.
	/// </summary>
	/// <returns>The string (json format) representation of attachment.</returns>
	public override string ToCreateJson()
	{
		string text = atj.qum(29061);
		string text2 = text + JsonWriter.CreateStringProperty(atj.qum(20663), atj.qum(20555));
		if (Name != null)
		{
			text2 += JsonWriter.CreateStringProperty(atj.qum(28785), Name);
		}
		if (base.IsInline)
		{
			text2 += JsonWriter.CreateBoolProperty(atj.qum(26771), base.IsInline);
		}
		if (this.ContentType != null)
		{
			text2 += JsonWriter.CreateStringProperty(atj.qum(26783), this.ContentType);
		}
		if (ContentId != null)
		{
			text2 += JsonWriter.CreateStringProperty(atj.qum(26757), ContentId);
		}
		if (ContentLocation != null)
		{
			text2 += JsonWriter.CreateStringProperty(atj.qum(20624), ContentLocation);
		}
		if (Content != null && Content.Length != 0)
		{
			string text3 = Convert.ToBase64String(Content);
			text2 += JsonWriter.CreateStringProperty(atj.qum(20640), text3);
		}
		text2 = text2.TrimEnd(',');
		text2 += atj.qum(29063);
		return text2;
	}
}
