/*
 * Holds the property-name strings for a thumbnail set: id, the large, medium and small sizes, and
 * source.
 */
namespace Independentsoft.Graph.Files
{
    public static class ThumbnailSetPropertyName
    {
        public const string Id = "id";
        public const string Large = "large";
        public const string Medium = "medium";
        public const string Small = "small";
        public const string Source = "source";
    }
}
