/*
 * Holds the single property-name string for a media source's content category.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemMediaSourcePropertyName
    {
        public const string ContentCategory = "contentCategory";
    }
}
