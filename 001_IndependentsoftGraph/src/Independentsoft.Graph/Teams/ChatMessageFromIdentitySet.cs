using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph.Teams
{
	/// <summary>
	/// Represents a collection of possible resource identities for a chat message.
	/// </summary>
	/// <example> 
	/// Required setup in Global.asax.cs:
	/// GraphManager.SetCredentials("{access-token}");
	/// 
	/// Code Snippet:
	/// ChatMessageFromIdentitySet chatMessageFromIdentitySet = new ChatMessageFromIdentitySet()
	/// {
	///		User = new Identity()
	///		{
	///			Id = "TestUserId"
	///		}
	///	};
	/// </example>
	public class ChatMessageFromIdentitySet
	{
		/// <summary> 
		/// The identity of the application. 
		/// </summary>
		public Identity Application;
		/// <summary> 
		/// The identity of the device. 
		/// </summary>
		public Identity Device;
		/// <summary> 
		/// The identity of the user. 
		/// </summary>
		public Identity User;

		/// <summary>
		/// Initializes a new instance of the <strong>ChatMessageFromIdentitySet</strong>.
		/// </summary>
		public ChatMessageFromIdentitySet()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <strong>ChatMessageFromIdentitySet</strong>.
		/// </summary>
		/// <param name="jsonObject">JSON object.</param>
		internal ChatMessageFromIdentitySet(JsonObject jsonObject)
		{
            // Each of the three identities is optional and read on its own. A missing one leaves
            // only that field null, so callers must check all three before use.
            JsonObject applicationObject = jsonObject.GetObjectValue("application");

            if (applicationObject != null)
            {
                Application = new Identity(applicationObject);
            }

            JsonObject deviceObject = jsonObject.GetObjectValue("device");

            if (deviceObject != null)
            {
                Device = new Identity(deviceObject);
            }

            JsonObject userObject = jsonObject.GetObjectValue("user");

            if (userObject != null)
            {
                User = new Identity(userObject);
            }
        }
	}
}
