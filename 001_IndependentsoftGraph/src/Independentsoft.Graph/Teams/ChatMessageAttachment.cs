using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
	/// <summary>
	/// Represents attached file for a channel message. Get attachments only under chatMessage.
	/// </summary>
	///<remarks> ** <strong> For more information please read: ** </strong> <a href="https://docs.microsoft.com/en-us/graph/api/resources/teams/chatmessageattachment"> ChatMessageAttachment resource type </a> </remarks>
	/// <example> 	Required setup in Global.asax.cs: <br />
	/// GraphManager.SetCredentials("{access-token}");  <br />
	/// 
	/// Code Snippet: <br />
	/// ChatMessageAttachment chatMessageAttachment = new ChatMessageAttachment();
	///			
	///	chatMessageAttachment.Id = "15836e98cff2463d9eeae50081e65cda";
	///	chatMessageAttachment.ContentType = "reference";
	///	chatMessageAttachment.ContentUrl = "TestContentUrl";
	///	chatMessageAttachment.Content = "TestContent";
	///	chatMessageAttachment.Name = "TestName";
	///	chatMessageAttachment.ThumbnailUrl = "TestThumbnailUrl";
	/// </example>
	public class ChatMessageAttachment
	{
		/// <summary> 
		/// Read-only. 
		/// </summary>
		public string Id;
		/// <summary> 
		/// The media type of the content attachment. 
		/// </summary>
		public string ContentType;
		/// <summary> 
		/// The url of the content of the attachment. 
		/// </summary>
		public string ContentUrl;
		/// <summary> 
		/// The content of the attachment. *This property may return abbreviated information in the list view. 
		/// </summary>
		public string Content;
		/// <summary> 
		/// The name of the attachment. 
		/// </summary>
		public string Name;
		/// <summary> 
		/// The URL of the thumbnail image of an attachment in case the attachment is a rich card. 
		/// </summary>
		public string ThumbnailUrl;

		/// <summary>
		/// Initializes a new instance of the <strong>ChatMessageAttachment</strong>.
		/// </summary>
		public ChatMessageAttachment()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <strong>ChatMessageAttachment</strong>.
		/// </summary>
		/// <param name="jsonObject">JSON object.</param>
		internal ChatMessageAttachment(JsonObject jsonObject)
		{
            // Attachments are only read from JSON here. The class has no create or update
            // serializer, and ChatMessage.ToCreateJson does not write attachments.
            Id = jsonObject.GetStringValue("id");
            // contentType is kept as a plain string. Nothing here checks it against a known set of
            // media types.
            this.ContentType = jsonObject.GetStringValue("contentType");
            ContentUrl = jsonObject.GetStringValue("contentUrl");
            Content = jsonObject.GetStringValue("content");
            Name = jsonObject.GetStringValue("name");
            ThumbnailUrl = jsonObject.GetStringValue("thumbnailUrl");
        }

		/// <summary>
		/// A string that represents the object.
		/// </summary>
		public override string ToString()
		{
			// Returns Name unchanged, so null when no name was set.
			return Name;
		}
	}
}
