/*
 * Holds the single onClickTelemetryUrl string of a search result, read from the JSON key of the
 * same name. It stays null when built with the parameterless constructor.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class SearchResultProperties
    {
        private readonly string onClickTelemetryUrl;

        public string OnClickTelemetryUrl
        {
            get { return onClickTelemetryUrl; }
        }

        public SearchResultProperties()
        {
        }

        internal SearchResultProperties(JsonObject jObject)
        {
            onClickTelemetryUrl = jObject.GetStringValue("onClickTelemetryUrl");
        }
    }
}
