/*
 * Holds the single property-name string for whether an upgrade is available.
 */
namespace Independentsoft.Graph.Files
{
    public static class StoragePlanInformationPropertyName
    {
        public const string UpgradeAvailable = "upgradeAvailable";
    }
}
