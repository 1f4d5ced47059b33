/*
 * Holds the property-name strings for a remote item. All fifteen members have the same names and
 * strings as in DriveItemPropertyName, including "file", "folder" and "package" for the members
 * ending in Properties. A changed string therefore needs the same edit in both classes.
 */
namespace Independentsoft.Graph.Files
{
    public static class RemoteItemPropertiesPropertyName
    {
        public const string Id = "id";
        public const string CreatedBy = "createdBy";
        public const string CreatedTime = "createdDateTime";
        public const string FileProperties = "file";
        public const string FileSystemInfo = "fileSystemInfo";
        public const string FolderProperties = "folder";
        public const string LastModifiedBy = "lastModifiedBy";
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string PackageProperties = "package";
        public const string ParentReference = "parentReference";
        public const string Shared = "shared";
        public const string SharePointIds = "sharepointIds";
        public const string Size = "size";
        public const string WebDavUrl = "webDavUrl";
        public const string WebUrl = "webUrl";
    }
}
