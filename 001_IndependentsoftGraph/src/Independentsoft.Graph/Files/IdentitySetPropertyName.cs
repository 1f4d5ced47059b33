/*
 * Holds the property-name strings for an identity set, one for each kind of identity it can hold,
 * from application and device to guest, phone and user. Each of the nine strings is its member
 * name with the first letter lowered.
 */
namespace Independentsoft.Graph.Files
{
    public static class IdentitySetPropertyName
    {

        public const string Application = "application";
        public const string ApplicationInstance = "applicationInstance";
        public const string Conversation = "conversation";
        public const string ConversationIdentityType = "conversationIdentityType";
        public const string Device = "device";
        public const string Encrypted = "encrypted";
        public const string Guest = "guest";
        public const string Phone = "phone";
        public const string User = "user";
    }
}
