/*
 * Holds the property-name strings for an identity: id, display name, tenant id and thumbnails.
 */
namespace Independentsoft.Graph.Files
{
    public static class IdentityPropertyName
    {
        public const string Id = "id";
        public const string DisplayName = "displayName";
        public const string TenantId = "tenantId";
        public const string Thumbnails = "thumbnails";
    }
}
