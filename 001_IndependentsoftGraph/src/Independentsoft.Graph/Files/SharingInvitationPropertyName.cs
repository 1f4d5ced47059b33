/*
 * Holds the property-name strings for a sharing invitation: the email, who invited, and the
 * sign-in flag.
 */
namespace Independentsoft.Graph.Files
{
    public static class SharingInvitationPropertyName
    {
        public const string Email = "email";
        public const string InvitedBy = "invitedBy";
        public const string SignInRequired = "signInRequired";
    }
}
