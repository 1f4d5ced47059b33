/*
 * Holds the property-name strings for a sharing permission; its members and strings are identical
 * to PermissionPropertyName, and in both ExpirationTime maps to "expirationDateTime".
 */
namespace Independentsoft.Graph.Files
{
    public static class SharingPermissionPropertyName
    {
        public const string Id = "id";
        public const string GrantedTo = "grantedTo";
        public const string GrantedToIdentities = "grantedToIdentities";
        public const string InheritedFrom = "inheritedFrom";
        public const string Invitation = "invitation";
        public const string Link = "link";
        public const string Roles = "roles";
        public const string ShareId = "shareId";
        public const string ExpirationTime = "expirationDateTime";
        public const string HasPassword = "hasPassword";
    }
}
