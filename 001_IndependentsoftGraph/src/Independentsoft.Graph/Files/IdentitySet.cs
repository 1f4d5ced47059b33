/*
 * Groups up to nine optional identities, such as application, device and user, parsed from one
 * JSON object. The internal constructor looks up each key in turn and builds an Identity only for
 * keys that map to an object, so any absent member stays null. The public constructor leaves all
 * nine null, and no setters exist to fill them later. Callers must therefore null-check each
 * property before use.
 */
namespace Independentsoft.Graph.Files
{
    public class IdentitySet
    {
        /// <summary>
        /// All nine fields are readonly, so the JSON constructor is the only place they can be
        /// assigned.
        /// </summary>
        private readonly Identity application;
        private readonly Identity applicationInstance;
        private readonly Identity conversation;
        private readonly Identity conversationIdentityType;
        private readonly Identity device;
        private readonly Identity encrypted;
        private readonly Identity guest;
        private readonly Identity phone;
        private readonly Identity user;

        public Identity Application
        {
            get { return application; }
        }

        public Identity ApplicationInstance
        {
            get { return applicationInstance; }
        }

        public Identity Conversation
        {
            get { return conversation; }
        }

        public Identity ConversationIdentityType
        {
            get { return conversationIdentityType; }
        }

        public Identity Device
        {
            get { return device; }
        }

        public Identity Encrypted
        {
            get { return encrypted; }
        }

        public Identity Guest
        {
            get { return guest; }
        }

        public Identity Phone
        {
            get { return phone; }
        }

        public Identity User
        {
            get { return user; }
        }

        /// <summary>
        /// Yields an empty set in which every property returns null.
        /// </summary>
        public IdentitySet()
        {
        }

        /// <summary>
        /// Each of the nine blocks follows the same pattern: fetch the child object by key, and
        /// construct an Identity only when it is non-null. A response naming only "user" gives a
        /// set whose User is filled and whose other eight properties are null.
        /// </summary>
        internal IdentitySet(Json.Parser.JsonObject jsonObject)
        {
            Json.Parser.JsonObject applicationValue = jsonObject.GetObjectValue("application");
            if (applicationValue != null)
            {
                application = new Identity(applicationValue);
            }

            Json.Parser.JsonObject applicationInstanceValue = jsonObject.GetObjectValue("applicationInstance");
            if (applicationInstanceValue != null)
            {
                applicationInstance = new Identity(applicationInstanceValue);
            }

            Json.Parser.JsonObject conversationValue = jsonObject.GetObjectValue("conversation");
            if (conversationValue != null)
            {
                conversation = new Identity(conversationValue);
            }

            Json.Parser.JsonObject conversationIdentityTypeValue = jsonObject.GetObjectValue("conversationIdentityType");
            if (conversationIdentityTypeValue != null)
            {
                conversationIdentityType = new Identity(conversationIdentityTypeValue);
            }

            Json.Parser.JsonObject deviceValue = jsonObject.GetObjectValue("device");
            if (deviceValue != null)
            {
                device = new Identity(deviceValue);
            }

            Json.Parser.JsonObject encryptedValue = jsonObject.GetObjectValue("encrypted");
            if (encryptedValue != null)
            {
                encrypted = new Identity(encryptedValue);
            }

            Json.Parser.JsonObject guestValue = jsonObject.GetObjectValue("guest");
            if (guestValue != null)
            {
                guest = new Identity(guestValue);
            }

            Json.Parser.JsonObject phoneValue = jsonObject.GetObjectValue("phone");
            if (phoneValue != null)
            {
                phone = new Identity(phoneValue);
            }

            // The order of the blocks does not matter, because each one reads a different key and
            // writes a different field.
            Json.Parser.JsonObject userValue = jsonObject.GetObjectValue("user");
            if (userValue != null)
            {
                user = new Identity(userValue);
            }
        }
    }
}
