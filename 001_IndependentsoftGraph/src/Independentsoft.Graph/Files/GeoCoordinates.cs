/*
 * Holds altitude, latitude and longitude as public writable doubles. They are filled from the JSON
 * keys of the same lower-case names, or left at 0 by the public constructor.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class GeoCoordinates
    {
        public double Altitude;
        public double Latitude;
        public double Longitude;

        public GeoCoordinates()
        {

        }

        internal GeoCoordinates(JsonObject jsonObject)
        {
            Altitude = jsonObject.GetDoubleValue("altitude");
            Latitude = jsonObject.GetDoubleValue("latitude");
            Longitude = jsonObject.GetDoubleValue("longitude");
        }
    }
}
