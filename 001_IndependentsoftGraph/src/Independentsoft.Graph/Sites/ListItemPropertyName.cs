/*
 * Holds the property-name strings for a list item: identity, audit fields, description, eTag,
 * parent reference, SharePoint ids, URL and fields. The timestamps map to strings ending in
 * "DateTime", and SharePointIds maps to "sharepointIds".
 */
namespace Independentsoft.Graph.Sites
{
    public static class ListItemPropertyName
    {
        public const string Id = "id";
        public const string Name = "name";
        public const string CreatedBy = "createdBy";
        public const string CreatedTime = "createdDateTime";
        public const string Description = "description";
        public const string ETag = "eTag";
        public const string LastModifiedBy = "lastModifiedBy";
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string ParentReference = "parentReference";
        public const string SharePointIds = "sharepointIds";
        public const string WebUrl = "webUrl";
        public const string Fields = "fields";
    }
}
