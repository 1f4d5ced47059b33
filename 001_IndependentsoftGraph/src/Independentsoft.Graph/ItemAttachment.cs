/*
 * Represents a message attached to another item. The JSON-reading constructor fills the common
 * attachment fields from a response. The public constructors instead keep the given message's
 * serialized JSON and a name, which ToCreateJson sends.
 */
using System;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Mails;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents an Outlook item attachment.
	/// </summary>
	public class ItemAttachment : Attachment
	{
		private string messageJson;

		internal ItemAttachment(JsonObject jsonObject)
		{
			Id = jsonObject.GetStringValue("id");
			ContentType = jsonObject.GetStringValue("contentType");
			IsInline = jsonObject.GetBooleanValue("isInline");
			LastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");
			Name = jsonObject.GetStringValue("name");
			Size = jsonObject.GetIntValue("size");
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
	    public ItemAttachment()
        {
        }

		/// <summary>
		/// Constructor using message.
		/// </summary>
		public ItemAttachment(Message message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			Name = message.Subject;
			// The message is serialized once here into an immutable string, so later changes to
			// the message do not reach the attachment.
			this.messageJson = message.ToJson();
		}

		/// <summary>
		/// Constructor using message and name.
		/// </summary>
		public ItemAttachment(Message message, string name)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			// Unlike the single-argument constructor, the name can differ from the subject or be
			// null, and ToCreateJson then omits it.
			Name = name;
			this.messageJson = message.ToJson();
		}

		/// <summary>
		/// Gets the object data in the json format.
		/// </summary>
		public override string ToCreateJson()
		{
			string jsonString = "{";

			jsonString += JsonWriter.CreateStringProperty("@odata.type", "#microsoft.graph.itemAttachment");

			if (Name != null)
			{
				jsonString += JsonWriter.CreateStringProperty("name", Name);
			}

			if (messageJson != null)
			{
				// The stored message JSON is inserted unescaped as the item value, and it is the
				// last property, so no comma follows it.
				jsonString += "\"item\":" + messageJson + "";
			}
		
			jsonString = jsonString.TrimEnd(',');
			jsonString += "}";
			
			return jsonString;
		}
	}
}
