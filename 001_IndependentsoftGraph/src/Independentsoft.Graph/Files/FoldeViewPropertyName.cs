/*
 * Holds three property-name strings: the sort field, the view type and the sort order.
 */
namespace Independentsoft.Graph.Files
{
    public static class FoldeViewPropertyName
    {
        public const string SortBy = "sortBy";
        public const string ViewType = "viewType";
        public const string SortOrder = "sortOrder";
    }
}
