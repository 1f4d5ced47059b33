/*
 * Holds the property-name strings for coordinates: altitude, latitude and longitude, each its
 * member name in lower case.
 */
namespace Independentsoft.Graph.Files
{
    public static class GeoCoordinatesPropertyName
    {
        public const string Altitude = "altitude";
        public const string Latitude = "latitude";
        public const string Longitude = "longitude";
    }
}
