/*
 * Holds the property-name strings for publication details: the level and the version id.
 */
namespace Independentsoft.Graph.Files
{
    public static class PublicationPropertiesPropertyName
    {
        public const string Level = "level";
        public const string VersionId = "versionId";
    }
}
