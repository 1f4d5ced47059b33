/*
 * Holds the property-name strings for a list. Its first nine members have the same names and
 * strings as in ListItemPropertyName, and it adds columns, content types, display name, settings,
 * the system flag and items.
 */
namespace Independentsoft.Graph.Sites
{
    public static class ListPropertyName
    {
        public const string Id = "id";
        public const string Name = "name";
        public const string CreatedBy = "createdBy";
        public const string CreatedTime = "createdDateTime";
        public const string Description = "description";
        public const string ETag = "eTag";
        public const string LastModifiedBy = "lastModifiedBy";
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string WebUrl = "webUrl";
        public const string Columns = "columns";
        public const string ContentTypes = "contentTypes";
        public const string DisplayName = "displayName";
        /// <summary>
        /// Info is stored as "list" and IsSystem as "system"; neither string follows its member
        /// name.
        /// </summary>
        public const string Info = "list";
        public const string IsSystem = "system";
        public const string Items = "items";
    }
}
