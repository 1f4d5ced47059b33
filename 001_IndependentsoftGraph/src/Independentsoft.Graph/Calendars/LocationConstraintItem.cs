/*
 * Holds one candidate location for a meeting-time search and converts it to and from JSON. The
 * JSON constructor builds nested address and coordinates objects only when the keys are present.
 * ToCreateJson writes each field only when it holds a value, except resolveAvailability, which it
 * always writes. The location type maps to strings through GraphEnumMapping in both directions.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Calendars
{
    public class LocationConstraintItem : ICreatable
    {
        public PhysicalAddress Address;
        public OutlookGeoCoordinates Coordinates;
        public string DisplayName;
        public string EmailAddress;
        /// <summary>
        /// LocationType.Default doubles as "not set": ToCreateJson skips it and parsing keeps it
        /// when the key is absent.
        /// </summary>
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
            // When the key is absent, Address stays null, so ToCreateJson then omits it.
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
            // The JSON key is "locationEmailAddress", not "emailAddress"; ToCreateJson uses the
            // same key.
            EmailAddress = jsonObject.GetStringValue("locationEmailAddress");
            Uri = jsonObject.GetStringValue("uri");

            // Only a present string is mapped, so a missing key leaves Type at Default.
            string type = jsonObject.GetStringValue("locationType");
            if (type != null)
            {
                Type = GraphEnumMapping.ToLocationType(type);
            }

            UniqueId = jsonObject.GetStringValue("uniqueId");
            UniqueIdType = jsonObject.GetStringValue("uniqueIdType");

            ResolveAvailability = jsonObject.GetBooleanValue("resolveAvailability");
        }

        public string ToCreateJson()
        {
            string json = "{";

            // Null objects and null or empty strings are left out, so a new item with nothing set
            // writes only resolveAvailability.
            if (Address != null)
            {
                json += JsonWriter.CreatableProperty("address", Address);
            }

            if (Coordinates != null)
            {
                json += JsonWriter.CreatableProperty("coordinates", Coordinates);
            }

            if (!String.IsNullOrEmpty(DisplayName))
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }

            if (!String.IsNullOrEmpty(EmailAddress))
            {
                json += JsonWriter.CreateStringProperty("locationEmailAddress", EmailAddress);
            }

            if (!String.IsNullOrEmpty(Uri))
            {
                json += JsonWriter.CreateStringProperty("uri", Uri);
            }

            // Default is never sent; any other value goes through GraphEnumMapping.ToString.
            if (Type != LocationType.Default)
            {
                json += JsonWriter.CreateStringProperty("locationType", GraphEnumMapping.ToString(Type));
            }

            if (!String.IsNullOrEmpty(UniqueId))
            {
                json += JsonWriter.CreateStringProperty("uniqueId", UniqueId);
            }

            if (!String.IsNullOrEmpty(UniqueIdType))
            {
                json += JsonWriter.CreateStringProperty("uniqueIdType", UniqueIdType);
            }

            // Always written, even when false, so the trim below always has a property before the
            // closing brace.
            json += JsonWriter.CreateBoolProperty("resolveAvailability", ResolveAvailability);
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Returns DisplayName, which is null when the JSON had no displayName.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
