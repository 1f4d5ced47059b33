/*
 * Holds the property-name strings for an image's width and height.
 */
namespace Independentsoft.Graph.Files
{
    public static class ImagePropertiesPropertyName
    {
        public const string Width = "width";
        public const string Height = "height";
    }
}
