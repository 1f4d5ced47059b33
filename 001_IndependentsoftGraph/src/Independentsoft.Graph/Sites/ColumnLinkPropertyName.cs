/*
 * Holds the property-name strings for a column link: its id and its name.
 */
namespace Independentsoft.Graph.Sites
{
    public static class ColumnLinkPropertyName
    {
        public const string Id = "id";
        public const string Name = "Name";
    }
}
