/*
 * Holds the single property-name string for a search result's telemetry URL.
 */
namespace Independentsoft.Graph.Files
{
    public static class SearchResultPropertiesPropertyName
    {
        public const string OnClickTelemetryUrl = "onClickTelemetryUrl";
    }
}
