/*
 * Holds the property-name strings for a file facet: the MIME type and the hashes.
 */
namespace Independentsoft.Graph.Files
{
    public static class FilePropertiesPropertyName
    {
        public const string MimeType = "mimeType";
        public const string Hashes = "hashes";
    }
}
