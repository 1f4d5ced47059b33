/*
 * Holds the property-name strings for a date-time column's format and display style.
 */
namespace Independentsoft.Graph.Sites
{
    public static class DateTimeColumnPropertyName
    {
        public const string Format = "format";
        public const string DisplayAs = "displayAs";
    }
}
