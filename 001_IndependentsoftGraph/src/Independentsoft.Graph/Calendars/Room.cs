/*
 * Models a room as a data object that is read from JSON and written back to it. The internal
 * constructor fills the public fields from a parsed JsonObject. It turns nested objects into
 * PhysicalAddress and OutlookGeoCoordinates instances and the booking type string into a
 * BookingType value. ToUpdateJson goes the other way, building an update body one property at a
 * time through JsonWriter. It writes either the properties named in an explicit list or, when none
 * are given, every field that holds a value. ToString yields the display name, which can be null.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class Room : IUpdatable
    {
        /// <summary>
        /// These public fields have no validation. The constructor copies each from the JSON key of
        /// the same camel-case name, except IsWheelchairAccessible, which is read from
        /// "isWheelChairAccessible".
        /// </summary>
        public string Id;
        public PhysicalAddress Address;
        public string AudioDeviceName;
        public BookingType BookingType;
        public string Building;
        public int Capacity;
        public string DisplayName;
        public string DisplayDeviceName;
        public string EmailAddress;
        public string FloorLabel;
        public int FloorNumber;
        public OutlookGeoCoordinates GeoCoordinates;
        public Boolean IsWheelchairAccessible;
        public string Label;
        public string Nickname;
        public string Phone;
        public string VideoDeviceName;

        /// <summary>
        /// Returns the tag list itself, so callers add or remove tags on it directly. There is no
        /// setter and the backing field is readonly, so the list instance never changes.
        /// </summary>
        public IList<string> Tags
        {
            get
            {
                return this.tags;
            }
        }

        private readonly IList<string> tags = new List<string>();

        public Room()
        {

        }

        /// <summary>
        /// Each field is read on its own. A missing nested object leaves Address or GeoCoordinates
        /// null, and a missing bookingType leaves BookingType at its default value because the
        /// parser is not called.
        /// </summary>
        internal Room(JsonObject jsonObject)
        {
            this.Id = jsonObject.GetStringValue("id");

            JsonObject addressJsonObject = jsonObject.GetObjectValue("address");
            if (addressJsonObject != null)
            {
                this.Address = new PhysicalAddress(addressJsonObject);
            }

            this.AudioDeviceName = jsonObject.GetStringValue("audioDeviceName");

            String bookingTypeValue = jsonObject.GetStringValue("bookingType");
            if (bookingTypeValue != null)
            {
                this.BookingType = EnumStrings.ParseBookingType(bookingTypeValue);
            }

            this.Building = jsonObject.GetStringValue("building");
            // Integer fields come straight from GetIntValue. This matters later, because
            // ToUpdateJson in default mode writes them only when they are above zero.
            this.Capacity = jsonObject.GetIntValue("capacity");
            this.DisplayName = jsonObject.GetStringValue("displayName");
            this.DisplayDeviceName = jsonObject.GetStringValue("displayDeviceName");
            this.EmailAddress = jsonObject.GetStringValue("emailAddress");
            this.FloorLabel = jsonObject.GetStringValue("floorLabel");
            this.FloorNumber = jsonObject.GetIntValue("floorNumber");

            JsonObject geoCoordinatesJsonObject = jsonObject.GetObjectValue("geoCoordinates");
            if (geoCoordinatesJsonObject != null)
            {
                this.GeoCoordinates = new OutlookGeoCoordinates(geoCoordinatesJsonObject);
            }

            this.IsWheelchairAccessible = jsonObject.GetBooleanValue("isWheelChairAccessible");
            this.Label = jsonObject.GetStringValue("label");
            this.Nickname = jsonObject.GetStringValue("nickname");
            this.Phone = jsonObject.GetStringValue("phone");

            // Tags are appended in array order onto the list created with the instance.
            foreach (string tag in jsonObject.GetStringArrayValues("tags"))
            {
                this.Tags.Add(tag);
            }

            this.VideoDeviceName = jsonObject.GetStringValue("videoDeviceName");
        }

        /// <summary>
        /// Passing null selects the default mode of the overload below, in which every field
        /// holding a value is written.
        /// </summary>
        public string ToUpdateJson()
        {
            return this.ToUpdateJson(null);
        }

        /// <summary>
        /// Each block writes its property when its name is listed, whatever the value, so a caller
        /// can send null or zero on purpose. When the list is empty, a property is written only if
        /// it looks set. For example, with names ["capacity"] and Capacity 0 the body holds only
        /// capacity set to 0, while with no names a Capacity of 0 is left out.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is replaced with an empty one, so the Contains and Count checks below
            // never see null.
            if(propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            String json = "{";

            if (propertyNames.Contains("address") || (propertyNames.Count == 0 && this.Address != null))
            {
                json += JsonWriter.UpdatableObjectProperty("address", this.Address);
            }


            if (propertyNames.Contains("audioDeviceName") || (propertyNames.Count == 0 && this.AudioDeviceName != null))
            {
                json += JsonWriter.UpdateStringProperty("audioDeviceName", this.AudioDeviceName);
            }


            // In default mode, BookingType.None counts as unset and is left out.
            if (propertyNames.Contains("bookingType") || (propertyNames.Count == 0 && this.BookingType != BookingType.None))
            {
                json += JsonWriter.UpdateStringProperty("bookingType", EnumStrings.BookingTypeToString(this.BookingType));
            }


            if (propertyNames.Contains("building") || (propertyNames.Count == 0 && this.Building != null))
            {
                json += JsonWriter.UpdateStringProperty("building", this.Building);
            }


            // Zero and negative capacities count as unset in default mode. Naming "capacity" is
            // the only way to send them.
            if (propertyNames.Contains("capacity") || (propertyNames.Count == 0 && this.Capacity > 0))
            {
                json += JsonWriter.UpdateIntProperty("capacity", this.Capacity);
            }

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && this.DisplayName != null))
            {
                json += JsonWriter.UpdateStringProperty("displayName", this.DisplayName);
            }


            if (propertyNames.Contains("displayDeviceName") || (propertyNames.Count == 0 && this.DisplayDeviceName != null))
            {
                json += JsonWriter.UpdateStringProperty("displayDeviceName", this.DisplayDeviceName);
            }


            if (propertyNames.Contains("emailAddress") || (propertyNames.Count == 0 && this.EmailAddress != null))
            {
                json += JsonWriter.UpdateStringProperty("emailAddress", this.EmailAddress);
            }

            if (propertyNames.Contains("floorLabel") || (propertyNames.Count == 0 && this.FloorLabel != null))
            {
                json += JsonWriter.UpdateStringProperty("floorLabel", this.FloorLabel);
            }


            // As with capacity, a floor number of zero or below is skipped unless "floorNumber" is
            // named in the list.
            if (propertyNames.Contains("floorNumber") || (propertyNames.Count == 0 && this.FloorNumber > 0))
            {
                json += JsonWriter.UpdateIntProperty("floorNumber", this.FloorNumber);
            }


            if (propertyNames.Contains("geoCoordinates") || (propertyNames.Count == 0 && this.GeoCoordinates != null))
            {
                json += JsonWriter.UpdatableObjectProperty("geoCoordinates", this.GeoCoordinates);
            }


            // A Boolean has no unset state, so in default mode this property is always written,
            // false included. The key has a capital C, and a caller naming it in the list must
            // match that spelling.
            if (propertyNames.Contains("isWheelChairAccessible") ||  (propertyNames.Count == 0))
            {
                json += JsonWriter.UpdateBoolProperty("isWheelChairAccessible", this.IsWheelchairAccessible);
            }


            if (propertyNames.Contains("label") || (propertyNames.Count == 0 && this.Label != null))
            {
                json += JsonWriter.UpdateStringProperty("label", this.Label);
            }

            if (propertyNames.Contains("nickname") || (propertyNames.Count == 0 && this.Nickname != null))
            {
                json += JsonWriter.UpdateStringProperty("nickname", this.Nickname);
            }


            if (propertyNames.Contains("phone") || (propertyNames.Count == 0 && this.Phone != null))
            {
                json += JsonWriter.UpdateStringProperty("phone", this.Phone);
            }

            // An empty tag list is skipped in default mode. Naming "tags" sends the list even when
            // it is empty.
            if (propertyNames.Contains("tags") || (propertyNames.Count == 0 && this.Tags.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("tags", this.Tags);
            }

            if (propertyNames.Contains("videoDeviceName") || (propertyNames.Count == 0 && this.VideoDeviceName != null))
            {
                json += JsonWriter.UpdateStringProperty("videoDeviceName", this.VideoDeviceName);
            }

            // Strips commas from the end of the text before the object is closed. If no block
            // matched, the result is just {}.
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
