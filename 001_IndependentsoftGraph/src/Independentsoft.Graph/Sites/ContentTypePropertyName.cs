/*
 * Holds the property-name strings for a content type: id, description, group, hidden, inheritance
 * source, name, order, parent id, the read-only and sealed flags, and its column links.
 */
namespace Independentsoft.Graph.Sites
{
    public static class ContentTypePropertyName
    {
        public const string Id = "id";
        public const string Description = "description";
        public const string Group = "group";
        public const string Hidden = "hidden";
        public const string InheritedFrom = "inheritedFrom";
        public const string Name = "Name";
        public const string Order = "order";
        public const string ParentId = "parentId";
        public const string ReadOnly = "readOnly";
        public const string Sealed = "sealed";
        public const string ColumnLinks = "columnLinks";
    }
}
