using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Calendars
{
    public class LocationConstraintItem
    {
        public PhysicalAddress Address;
        public OutlookGeoCoordinates Coordinates;
        public string DisplayName;
        public string EmailAddress;
        public LocationType Type = LocationType.Default;
        public string Uri;
        public string UniqueId;
        public string UniqueIdType;
        public bool ResolveAvailability;

        public LocationConstraintItem()
        {
        }

        internal LocationConstraintItem(JsonObject jsonObject)
        {
            JsonObject addressJsonObject = jsonObject.GetObjectValue("address");
            if (addressJsonObject != null)
            {
                Address = new PhysicalAddress(addressJsonObject);
            }

            JsonObject coordinatesJsonObject = jsonObject.GetObjectValue("coordinates");
            if (coordinatesJsonObject != null)
            {
                Coordinates = new OutlookGeoCoordinates(coordinatesJsonObject);
            }

            DisplayName = jsonObject.GetStringValue("displayName");
            EmailAddress = jsonObject.GetStringValue("locationEmailAddress");
            Uri = jsonObject.GetStringValue("uri");

            string type = jsonObject.GetStringValue("locationType");
            if (type != null)
            {
                Type = GraphEnumMapping.ToLocationType(type);
            }

            UniqueId = jsonObject.GetStringValue("uniqueId");
            UniqueIdType = jsonObject.GetStringValue("uniqueIdType");

            ResolveAvailability = jsonObject.GetBooleanValue("resolveAvailability");
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
