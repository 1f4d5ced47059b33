/*
 * Holds the single property-name string for a version action's new version.
 */
namespace Independentsoft.Graph.Files
{
    public static class VersionActionPropertyName
    {
        public const string NewVersion = "newVersion";
    }
}
