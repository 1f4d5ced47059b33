using System;
using System.Globalization;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
	/// <summary>
	/// Represents information about the chat relative to the current user.
	/// </summary>
	/// <example> 
	/// Required setup in Global.asax.cs:
	/// GraphManager.SetCredentials("{access-token}");
	/// 
	/// Code Snippet:
	/// ChatViewpoint chatViewpoint = new ChatViewpoint();
	///			
	/// chatViewpoint.LastMessageReadTime = new DateTime(2017, 10, 21, 19, 15, 01);
	/// </example>
	public class ChatViewpoint
	{
		/// <summary> 
		/// The timestamp denoting the last time the current user read the chat. 
		/// </summary>
		public DateTime LastMessageReadTime;

		/// <summary>
		/// Initializes a new instance of the <strong>ChatViewpoint</strong>.
		/// </summary>
		public ChatViewpoint()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <strong>ChatViewpoint</strong>.
		/// </summary>
		/// <param name="jsonObject">JSON object.</param>
		internal ChatViewpoint(JsonObject jsonObject)
		{
            // The JSON key is lastMessageReadDateTime, not the field name.
            LastMessageReadTime = jsonObject.GetDateTimeValue("lastMessageReadDateTime");
        }

		/// <summary>
		/// A string that represents the object.
		/// </summary>
		public override string ToString()
		{
			// Invariant culture keeps the text the same on every machine. For example, the example
			// value prints as 10/21/2017 19:15:01 and not in a locale-dependent form.
			return LastMessageReadTime.ToString(CultureInfo.InvariantCulture);
		}
	}
}
