/*
 * Holds the property-name strings for one thumbnail: its URL, height and width.
 */
namespace Independentsoft.Graph.Files
{
    public static class ThumbnailPropertyName
    {
        public const string Url = "url";
        public const string Height = "height";
        public const string Width = "width";
    }
}
