/*
 * Models a room list with an id, address, display name, email address, geographic coordinates and
 * phone number. The internal constructor copies these from a parsed JsonObject, wrapping the
 * nested address and coordinate objects in their own types and leaving them null when absent.
 * ToUpdateJson builds an update body through JsonWriter using the same selection rule as Room.
 * Listed names are always written, and an empty or null list writes only the non-null fields.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class RoomList : IUpdatable
    {
        public string Id;
        public PhysicalAddress Address;
        public string DisplayName;
        public string EmailAddress;
        public OutlookGeoCoordinates GeoCoordinates;
        public string Phone;

        public RoomList()
        {

        }

        /// <summary>
        /// Id is read here, but ToUpdateJson never writes it, so it only travels from JSON into the
        /// object.
        /// </summary>
        internal RoomList(JsonObject jsonObject)
        {
            this.Id = jsonObject.GetStringValue("id");

            JsonObject addressJsonObject = jsonObject.GetObjectValue("address");
            if (addressJsonObject != null)
            {
                this.Address = new PhysicalAddress(addressJsonObject);
            }

            this.DisplayName = jsonObject.GetStringValue("displayName");
            this.EmailAddress = jsonObject.GetStringValue("emailAddress");

            JsonObject geoCoordinatesJsonObject = jsonObject.GetObjectValue("geoCoordinates");
            if (geoCoordinatesJsonObject != null)
            {
                this.GeoCoordinates = new OutlookGeoCoordinates(geoCoordinatesJsonObject);
            }

            this.Phone = jsonObject.GetStringValue("phone");
        }

        public string ToUpdateJson()
        {
            return this.ToUpdateJson(null);
        }

        /// <summary>
        /// With names ["phone"] and Phone null, the body is a phone property set to null, so a null
        /// can be sent on purpose. With no names, the null phone is left out.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {   
            if(propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            String json = "{";

            if (propertyNames.Contains("address") || (propertyNames.Count == 0 && this.Address != null))
            {
                json += JsonWriter.UpdatableObjectProperty("address", this.Address);
            }


            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && this.DisplayName != null) )
            {
                json += JsonWriter.UpdateStringProperty("displayName", this.DisplayName);
            }

            if (propertyNames.Contains("emailAddress") || (propertyNames.Count == 0 && this.EmailAddress != null))
            {
                json += JsonWriter.UpdateStringProperty("emailAddress", this.EmailAddress);
            }

            if (propertyNames.Contains("geoCoordinates") || (propertyNames.Count == 0 && this.GeoCoordinates != null))
            {
                json += JsonWriter.UpdatableObjectProperty("geoCoordinates", this.GeoCoordinates);
            }


            if (propertyNames.Contains("phone") || (propertyNames.Count == 0 && this.Phone != null))
            {
                json += JsonWriter.UpdateStringProperty("phone", this.Phone);
            }


            // Strips commas from the end of the text before closing the object. If no block
            // matched, the body is just {}.
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public override string ToString()
        {
            // Returns null when the JSON had no displayName.
            return this.DisplayName;
        }
    }
}
