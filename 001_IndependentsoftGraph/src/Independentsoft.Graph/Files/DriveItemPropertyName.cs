/*
 * Maps the members of a drive item to their property-name strings. Members ending in "Properties"
 * map to the facet name alone, for example AudioProperties is "audio" and PhotoProperties is
 * "photo". Timestamps end in "DateTime", and StandardFolder is stored as "specialFolder".
 * RemoteItemPropertiesPropertyName and DriveItemVersionPropertyName repeat many of these strings,
 * so a changed string has to be edited in each of those classes as well.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemPropertyName
    {
        public const string Id = "id";
        public const string AudioProperties = "audio";
        public const string CreatedBy = "createdBy";
        public const string CreatedTime = "createdDateTime";
        /// <summary>
        /// CTag and ETag map to "cTag" and "eTag"; they differ only in the first letter.
        /// </summary>
        public const string CTag = "cTag";
        public const string DeletedProperties = "deleted";
        public const string Description = "description";
        public const string ETag = "eTag";
        public const string FileProperties = "file";
        public const string FileSystemInfo = "fileSystemInfo";
        public const string FolderProperties = "folder";
        public const string ImageProperties = "image";
        public const string LastModifiedBy = "lastModifiedBy";
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string Location = "location";
        public const string Name = "name";
        public const string PackageProperties = "package";
        public const string ParentReference = "parentReference";
        public const string PendingOperations = "pendingOperations";
        public const string PhotoProperties = "photo";
        public const string PublicationProperties = "publication";
        public const string RemoteItemProperties = "remoteItem";
        public const string RootProperties = "root";
        public const string SearchResultProperties = "searchResult";
        public const string Shared = "shared";
        /// <summary>
        /// The string keeps "point" in lower case, as "sharepointIds", unlike the member's
        /// SharePoint.
        /// </summary>
        public const string SharePointIds = "sharepointIds";
        public const string Size = "size";
        public const string StandardFolder = "specialFolder";
        public const string VideoProperties = "video";
        public const string WebDavUrl = "webDavUrl";
        public const string WebUrl = "webUrl";
    }
}
