using Independentsoft.Json.Parser;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a keyed collection of identity resources.
	/// </summary>
	public class IdentitySet
	{
		/// <summary>
        /// The application associated with this action.
        /// </summary>
		public Identity Application;

		/// <summary>
        /// The conversation associated with this action.
        /// </summary>
		public Identity Conversation;

		/// <summary>
        /// The conversationIdentityType associated with this action.
        /// </summary>
		public Identity ConversationIdentityType;

		/// <summary>
        /// The device associated with this action.
        /// </summary>
		public Identity Device;

		/// <summary>
        /// The phone associated with this action.
        /// </summary>
		public Identity Phone;

		/// <summary>
        /// The user associated with this action.
        /// </summary>
		public Identity User;

		/// <summary>
        /// Default constructor.
        /// </summary>
        public IdentitySet()
        {
        }

		internal IdentitySet(JsonObject jsonObject)
		{
			JsonObject applicationJsonObject = jsonObject.GetObjectValue("application");
			if (applicationJsonObject != null)
			{
				Application = new Identity(applicationJsonObject);
			}
			
			JsonObject conversationJsonObject = jsonObject.GetObjectValue("conversation");
			if (conversationJsonObject != null)
			{
				Conversation = new Identity(conversationJsonObject);
			}

			JsonObject conversationIdentityTypeJsonObject = jsonObject.GetObjectValue("conversationIdentityType");
			if (conversationIdentityTypeJsonObject != null)
			{
				ConversationIdentityType = new Identity(conversationIdentityTypeJsonObject);
			}

			JsonObject deviceJsonObject = jsonObject.GetObjectValue("device");
			if (deviceJsonObject != null)
			{
				Device = new Identity(deviceJsonObject);
			}

			JsonObject phoneJsonObject = jsonObject.GetObjectValue("phone");
			if (phoneJsonObject != null)
			{
				Phone = new Identity(phoneJsonObject);
			}

			JsonObject userJsonObject = jsonObject.GetObjectValue("user");
			if (userJsonObject != null)
			{
				User = new Identity(userJsonObject);
			}
		}
	}
}
