using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
	/// <summary>
	/// Represents keys to manage messaging. These values are assigned for new and existing conversations.
	/// </summary>
	/// <example> 
	/// Required setup in Global.asax.cs:
	/// GraphManager.SetCredentials("{access-token}");
	/// 
	/// Code Snippet: 
	/// ChatInfo chatInfo = new ChatInfo();
	///	
	/// chatInfo.MessageId = "TestMessageId";
	/// chatInfo.ReplyChainMessageId = "TestReplyChaiId";
	/// chatInfo.ThreadId = "TestThreadId";
	/// </example>
	public class ChatInfo : ICreatable, IUpdatable
	{
		/// <summary> 
		/// the identifier of the ChatMessage. 
		/// </summary>
		public string MessageId;
		/// <summary> 
		/// the last message ID of the reply chain to generate a ThreadId for the replyChain. 
		/// </summary>
		public string ReplyChainMessageId;
		/// <summary> 
		/// the original thread ID for the new conversation. 
		/// </summary>
		public string ThreadId;

		/// <summary>
		/// Initializes a new instance of the <strong>ChatInfo</strong>.
		/// </summary>
		public ChatInfo()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <strong>ChatInfo</strong>.
		/// </summary>
		/// <param name="jsonObject">JSON object.</param>
		internal ChatInfo(JsonObject jsonObject)
		{
            // Keys are read by their JSON names (messageId, replyChainMessageId, threadId), which
            // are also the names ToUpdateJson accepts in its list.
            MessageId = jsonObject.GetStringValue("messageId");
            ReplyChainMessageId = jsonObject.GetStringValue("replyChainMessageId");
            ThreadId = jsonObject.GetStringValue("threadId");
        }

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		public string ToCreateJson()
		{
			string json = "{";

			// Null and empty strings are both left out, so no field can be sent blank on create.
			if (!String.IsNullOrEmpty(MessageId))
			{
				json += JsonWriter.CreateStringProperty("messageId", MessageId);
			}

			if (!String.IsNullOrEmpty(ReplyChainMessageId))
			{
				json += JsonWriter.CreateStringProperty("replyChainMessageId", ReplyChainMessageId);
			}

			if (!String.IsNullOrEmpty(ThreadId))
			{
				json += JsonWriter.CreateStringProperty("threadId", ThreadId);
			}

			// Removes the comma left after the last written property. TrimEnd strips every
			// trailing comma, not just one. With nothing set the result is {}.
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
			// A null list is treated like an empty one, so every non-empty field is sent.
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}
			string json = "{";

			// A listed name forces the property out whatever its value, null or empty included.
			// Names must match the JSON keys used here exactly, and unknown names are ignored.
			if (propertyNames.Contains("messageId") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(MessageId))))
			{
				json += JsonWriter.UpdateStringProperty("messageId", MessageId);
			}

			if (propertyNames.Contains("replyChainMessageId") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(ReplyChainMessageId))))
			{
				json += JsonWriter.UpdateStringProperty("replyChainMessageId", ReplyChainMessageId);
			}

			if (propertyNames.Contains("threadId") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(ThreadId))))
			{
				json += JsonWriter.UpdateStringProperty("threadId", ThreadId);
			}

			json = json.TrimEnd(new char[] { ',' });
			json += "}";

			return json;
		}
	}
}
