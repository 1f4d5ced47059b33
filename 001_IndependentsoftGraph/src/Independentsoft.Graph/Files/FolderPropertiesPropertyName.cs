/*
 * Holds the property-name strings for a folder facet: the child count and the view.
 */
namespace Independentsoft.Graph.Files
{
    public static class FolderPropertiesPropertyName
    {
        public const string ChildCount = "childCount";
        public const string View = "view";
    }
}
