/*
 * Holds the property-name strings for a drive item version; these strings are the same as the ones
 * DriveItemPropertyName uses for the same members.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemVersionPropertyName
    {
        public const string Id = "id";
        public const string LastModifiedBy = "lastModifiedBy";
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string PublicationProperties = "publication";
        public const string Size = "size";
    }
}
