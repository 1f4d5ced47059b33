/*
 * Holds the property-name strings that locate an item: drive id and type, item id, name, path,
 * share id and SharePoint ids, the last stored as "sharepointIds".
 */
namespace Independentsoft.Graph.Files
{
    public static class ItemReferencePropertyName
    {
        public const string DriveId = "driveId";
        public const string DriveType = "driveType";
        public const string Id = "id";
        public const string Name = "name";
        public const string Path = "path";
        public const string ShareId = "shareId";
        public const string SharePointIds = "sharepointIds";
    }
}
