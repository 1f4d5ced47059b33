/*
 * Holds the property-name strings for file system timestamps; in each string the member's "Time"
 * becomes "DateTime".
 */
namespace Independentsoft.Graph.Files
{
    public static class FileSystemInfoPropertyName
    {
        public const string CreatedTime = "createdDateTime";
        public const string LastAccessedTime = "lastAccessedDateTime";
        public const string LastModifiedTime = "lastModifiedDateTime";
    }
}
