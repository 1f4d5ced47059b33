using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
	/// <summary>
	/// Represents chat message within a channel.
	/// </summary>
	/// <example> 
	/// Required setup in Global.asax.cs:
	/// GraphManager.SetCredentials("{access-token}");
	/// 
	/// Code Snippet:
	/// ChatMessage chatMessage = new ChatMessage()
	///	{
	///		From = new ChatMessageFromIdentitySet()
	///		{
	///			User = new Identity()
	///			{
	///				Id = "@contoso.com"
	///			}				
	///		}
	/// };
	///			
	/// chatMessage.MessageType = "TestMessageType";
	/// chatMessage.Subject = "TestSubject";
	/// 
	/// chatMessage.Body = new ItemBody()
	/// {
	///		Content = "TestBody"
	///	};
	///			
	/// chatMessage.Summary = "TestSummary";
	/// chatMessage.Importance = ChatMessageImportance.Normal;
	/// chatMessage.Locale = "en-us";
	/// chatMessage.ChatId = "19:1501a1c3ca89e03d02c2@thread.v2";
	/// 
	/// ChannelIdentity channelIdentity = new ChannelIdentity();
	/// 
	/// channelIdentity.ChannelId = "17:5841690d156c4e3493917485816576c8@thread.skype";
	/// channelIdentity.TeamId = "2f1733ab-4d44-4775-8790-bdcaf7724cc6";
	/// 
	/// chatMessage.ChannelIdentity = channelIdentity;
	/// </example>
	public class ChatMessage : ICreatable, IUpdatable
	{
		/// <summary>
		/// Id, the four timestamps and WebUrl are readonly fields set only by the JSON constructor.
		/// A message built in code keeps their default values.
		/// </summary>
		private readonly string id;

		/// <summary> 
		/// Read-only. 
		/// </summary>
		public string Id
		{
			get
			{
				return id;
			}
		}

		/// <summary> 
		/// Get replies only under a chatMessage. 
		/// </summary>
		public string ReplyToId;
		/// <summary> 
		/// Details of the sender of the chat message. 
		/// </summary>
		public ChatMessageFromIdentitySet From;
		/// <summary> 
		/// Read-only. Version number of the chat message. 
		/// </summary>
		public string ETag;
		/// <summary> 
		/// The type property can be set to Text, HTML, or RichText. The possible values are: html, message, chatEvent, typing, unknownFutureValue. 
		/// </summary>
		public string MessageType;
		private readonly DateTime createdTime;

		/// <summary> 
		/// Read-only. Timestamp of when the chat message was created. 
		/// </summary>
		public DateTime CreatedTime
		{
			get
			{
				return createdTime;
			}
		}

		private readonly DateTime lastModifiedTime;

		/// <summary> 
		/// Read-only. Timestamp of when the chat message was last modified. 
		/// </summary>
		public DateTime LastModifiedTime
		{
			get
			{
				return lastModifiedTime;
			}
		}

		private readonly DateTime lastEditedTime;

		/// <summary> 
		/// Read-only. Timestamp when edits to the chat message were made. 
		/// </summary>
		public DateTime LastEditedTime
		{
			get
			{
				return lastEditedTime;
			}
		}

		private readonly DateTime deletedTime;

		/// <summary> 
		/// Read-only. Timestamp when the chat message is soft deleted. 
		/// </summary>
		public DateTime DeletedTime
		{
			get
			{
				return deletedTime;
			}
		}

		/// <summary> 
		/// Subject line of the chat message, if set. 
		/// </summary>
		public string Subject;
		/// <summary> 
		/// Plaintext/HTML representation of the content of the chat message. Representation depends on the messageType the sender set when sending the chat message. 
		/// </summary>
		public ItemBody Body;
		/// <summary> 
		/// Summary text of the chat message that could be used for notifications. 
		/// </summary>
		public string Summary;
		/// <summary> 
		/// Values of the possible importance of a chat message are: normal, high, urgent, unknownFutureValue. An unknown value might be returned. 
		/// </summary>
		public ChatMessageImportance Importance;
		/// <summary> 
		/// Locale of the chat message set by the sender. Defaults to en-us. 
		/// </summary>
		public string Locale;
		/// <summary>
		/// The list instance is fixed but its contents are not. Callers add attachments to it
		/// directly, and the JSON constructor appends to it.
		/// </summary>
		private readonly IList<ChatMessageAttachment> attachments = new List<ChatMessageAttachment>();

		/// <summary> 
		/// Attached files. 
		/// </summary>
		public IList<ChatMessageAttachment> Attachments
		{
			get
			{
				return attachments;
			}
		}

		/// <summary> 
		/// The identifier of the chat the message belongs to. 
		/// </summary>
		public string ChatId;
		/// <summary> 
		/// The identity of the channel the message belongs to. 
		/// </summary>
		public ChannelIdentity ChannelIdentity;
		private readonly string webUrl;

		/// <summary> 
		/// Read-only. Link to the message in Microsoft Teams. 
		/// </summary>
		public string WebUrl
		{
			get
			{
				return webUrl;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <strong>ChatMessage</strong>.
		/// </summary>
		public ChatMessage()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <strong>ChatMessage</strong>.
		/// </summary>
		/// <param name="jsonObject">JSON object.</param>
		internal ChatMessage(JsonObject jsonObject)
		{
            // from, body and channelIdentity are built only when present in the JSON, so the
            // matching fields stay null otherwise.
            id = jsonObject.GetStringValue("id");
            ReplyToId = jsonObject.GetStringValue("replyToId");

            JsonObject fromObject = jsonObject.GetObjectValue("from");

            if (fromObject != null)
            {
                From = new ChatMessageFromIdentitySet(fromObject);
            }
            ETag = jsonObject.GetStringValue("etag");
            MessageType = jsonObject.GetStringValue("messageType");
            createdTime = jsonObject.GetDateTimeValue("createdDateTime");
            lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");
            lastEditedTime = jsonObject.GetDateTimeValue("lastEditedDateTime");
            deletedTime = jsonObject.GetDateTimeValue("deletedDateTime");
            Subject = jsonObject.GetStringValue("subject");

            JsonObject bodyObject = jsonObject.GetObjectValue("body");

            if (bodyObject != null)
            {
                Body = new ItemBody(bodyObject);
            }
            Summary = jsonObject.GetStringValue("summary");

            // Null entries in the attachments array are skipped rather than turned into empty
            // attachments.
            foreach (JsonObject value in jsonObject.GetArrayValues("attachments"))
            {
                if (value != null)
                {
                    ChatMessageAttachment chatMessageAttachment = new ChatMessageAttachment(value);
                    attachments.Add(chatMessageAttachment);
                }
            }

            // Without an importance key the field keeps its default enum value and the parser is
            // never called.
            string importance = jsonObject.GetStringValue("importance");

            if (importance != null)
            {
                this.Importance = EnumConverter.ParseChatMessageImportance(importance);
            }
            Locale = jsonObject.GetStringValue("locale");
            ChatId = jsonObject.GetStringValue("chatId");

            JsonObject channelIdentityObject = jsonObject.GetObjectValue("channelIdentity");

            if (channelIdentityObject != null)
            {
                this.ChannelIdentity = new ChannelIdentity(channelIdentityObject);
            }
            webUrl = jsonObject.GetStringValue("webUrl");
        }

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		public string ToCreateJson()
		{
			// Only the writable fields are written here; the read-only fields and the attachment
			// list never appear in the create body.
			string json = "{";

			// Null and empty strings are skipped for every string field below, so none can be sent
			// blank on create.
			if (!String.IsNullOrEmpty(MessageType))
			{
				json += JsonWriter.CreateStringProperty("messageType", MessageType);
			}

			if (!String.IsNullOrEmpty(Subject))
			{
				json += JsonWriter.CreateStringProperty("subject", Subject);
			}

			// Body and ChannelIdentity go through JsonWriter.CreatableProperty and are sent only
			// when not null.
			if (Body != null)
			{
				json += JsonWriter.CreatableProperty("body", Body);
			}

			if (!String.IsNullOrEmpty(Summary))
			{
				json += JsonWriter.CreateStringProperty("summary", Summary);
			}

			// Normal is never written; only the other importance values reach the request, in the
			// string form from EnumConverter.
			if (Importance != ChatMessageImportance.Normal)
			{
				json += JsonWriter.CreateStringProperty("importance", EnumConverter.FormatChatMessageImportance(Importance));
			}

			if (!String.IsNullOrEmpty(Locale))
			{
				json += JsonWriter.CreateStringProperty("locale", Locale);
			}

			if (!String.IsNullOrEmpty(ChatId))
			{
				json += JsonWriter.CreateStringProperty("chatId", ChatId);
			}

			if (ChannelIdentity != null)
			{
				json += JsonWriter.CreatableProperty("channelIdentity", ChannelIdentity);
			}

			// Removes the comma after the last property. A message with nothing set serializes to
			// {}.
			json = json.TrimEnd(new char[] { ',' });
			json += "}";

			return json;
		}

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		/// <param name="propertyNames">A List(of string) parameter used to specify json property names that should be included in json request.</param>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string json = "{";

			json = json.TrimEnd(new char[] { ',' });
			json += "}";

			return json;
		}

		/// <summary>
		/// A string that represents the object.
		/// </summary>
		public override string ToString()
		{
			// Returns Subject as is, so null when it was never set.
			return Subject;
		}
	}
}
