/*
 * Holds the property-name strings for a sharing invitation: recipients, message, sign-in and send
 * flags, roles, expiry and password. ExpirationTime is the only member whose string says
 * "DateTime".
 */
namespace Independentsoft.Graph.Files
{
    public static class SharingInvitationMessagePropertyName
    {
        public const string Recipients = "recipients";
        public const string Message = "message";
        public const string RequireSignIn = "requireSignIn";
        public const string SendInvitation = "sendInvitation";
        public const string Roles = "roles";
        public const string ExpirationTime = "expirationDateTime";
        public const string Password = "password";
    }
}
