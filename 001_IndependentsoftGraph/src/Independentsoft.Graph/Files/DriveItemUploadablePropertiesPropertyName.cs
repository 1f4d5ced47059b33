/*
 * Holds the property-name strings for the uploadable properties of a drive item. Each string is
 * the member name with its first letter lowered, except ConflictBehavior.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemUploadablePropertiesPropertyName
    {
        public const string ConflictBehavior = "@microsoft.graph.conflictBehavior";
        public const string Description = "description";
        public const string DriveItemSource = "driveItemSource";
        public const string FileSize = "fileSize";
        public const string FileSystemInfo = "fileSystemInfo";
        public const string MediaSource = "mediaSource";
        public const string Name = "name";
    }
}
