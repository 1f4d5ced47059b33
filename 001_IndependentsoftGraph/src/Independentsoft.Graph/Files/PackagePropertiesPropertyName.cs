/*
 * Holds the single property-name string "type" for a package facet.
 */
namespace Independentsoft.Graph.Files
{
    public static class PackagePropertiesPropertyName
    {
        public const string Type = "type";
    }
}
