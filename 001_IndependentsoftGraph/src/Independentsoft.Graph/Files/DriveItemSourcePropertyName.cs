/*
 * Holds the property-name strings for a drive item source: the application and the external id.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemSourcePropertyName
    {
        public const string Application = "application";
        public const string ExternalId = "externalId";
    }
}
