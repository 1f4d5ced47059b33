/*
 * Maps a location between Graph JSON and public fields. The internal constructor fills the fields
 * from a parsed JsonObject and builds nested PhysicalAddress and OutlookGeoCoordinates objects.
 * The two serializers produce JSON text for create and update requests. Both serializers append
 * property fragments after an opening brace, strip a trailing comma and then close the brace.
 * Create output never includes uniqueId or uniqueIdType, but update output can.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	///<summary>
	///Represents location information.
	///</summary>
	public class Location : ICreatable, IUpdatable
	{
		///<summary>
		///Provides the street, city, state, country/region, and postal code for this location. <see cref="Independentsoft.Graph.PhysicalAddress"/>
		///</summary>
		public PhysicalAddress Address;

		///<summary>
		///Provides the altitude, latitude, and longitude for this location. <see cref="Independentsoft.Graph.OutlookGeoCoordinates"/>
		///</summary>
		public OutlookGeoCoordinates Coordinates;

		///<summary>
		///The name associated with the location.
		///</summary>
		public string DisplayName;

		///<summary>
		///Optional email address of the location.
		///</summary>
		public string EmailAddress;

		///<summary>
		///Optional URI representing the location.
		///</summary>
		public string Uri;

		///<summary>
		///The unique identifier for the location.
		///</summary>
		public string UniqueId;

		///<summary>
		///For internal use only.
		///</summary>
		public string UniqueIdType;

		///<summary>
		///<para>The type of location. The possible values are: default, conferenceRoom, homeAddress, businessAddress, geoCoordinates, streetAddress, hotel, restaurant, localBusiness, postalAddress. <see cref="Independentsoft.Graph.LocationType"/></para>
		///</summary>
		public LocationType Type = LocationType.Default;


		public Location()
		{
		}

		/// <summary>
		/// Nested objects are built only when their key yields an object, so Address and
		/// Coordinates otherwise stay null. The string fields are assigned straight from
		/// GetStringValue with no check.
		/// </summary>
		internal Location(JsonObject json)
		{
			JsonObject objectInProgress;

			objectInProgress = json.GetObjectValue("address");

			if (objectInProgress != null)
			{
				Address = new PhysicalAddress(objectInProgress);
			}

			objectInProgress = json.GetObjectValue("coordinates");

			if (objectInProgress != null)
			{
				Coordinates = new OutlookGeoCoordinates(objectInProgress);
			}

			DisplayName = json.GetStringValue("displayName");

			// The JSON key is locationEmailAddress, not emailAddress, and ToUpdateJson expects
			// that same key in propertyNames.
			EmailAddress = json.GetStringValue("locationEmailAddress");

			Uri = json.GetStringValue("uri");

			string valueInProgress2 = json.GetStringValue("locationType");
			// A missing locationType keeps the Default from the field initializer, and both
			// serializers treat Default as not set.
			if (valueInProgress2 != null)
			{
				Type = GraphEnumMapping.ToLocationType(valueInProgress2);
			}

			UniqueId = json.GetStringValue("uniqueId");

			UniqueIdType = json.GetStringValue("uniqueIdType");

		}

		public string ToCreateJson()
		{
			// Empty strings, null nested objects and a Default type are all skipped, so a freshly
			// constructed Location yields {}.
			string jsonText = "{";

			if (Address != null)
			{
				jsonText += JsonWriter.CreatableProperty("address", Address);
			}

			if (Coordinates != null)
			{
				jsonText += JsonWriter.CreatableProperty("coordinates", Coordinates);
			}

			if (!String.IsNullOrEmpty(DisplayName))
			{
				jsonText += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}

			if (!String.IsNullOrEmpty(EmailAddress))
			{
				jsonText += JsonWriter.CreateStringProperty("locationEmailAddress", EmailAddress);
			}

			if (!String.IsNullOrEmpty(Uri))
			{
				jsonText += JsonWriter.CreateStringProperty("uri", Uri);
			}

			if (Type != LocationType.Default)
			{
				jsonText += JsonWriter.CreateStringProperty("locationType", GraphEnumMapping.ToString(Type));
			}

			// Strips a trailing comma so the closing brace follows the last property directly.
			// When nothing was appended, only the opening brace remains.
			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// A null or empty list selects every field that is set: non-null, or non-Default for Type.
		/// A non-empty list selects only the named JSON keys and writes them even when unset. Names
		/// must match the JSON keys exactly, and unknown names are ignored. Example: ["uri"] with
		/// Uri null writes only the uri property, passing the null Uri to the writer.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
		    {
		        propertyNames = new List<string>();
		    }

		    string jsonText = "{";

			if (propertyNames.Contains("address") || (propertyNames.Count == 0 && Address != null))
			{
				jsonText += JsonWriter.UpdatableProperty("address", Address);
			}

			if (propertyNames.Contains("coordinates") || (propertyNames.Count == 0 && Coordinates != null))
			{
				jsonText += JsonWriter.UpdatableProperty("coordinates", Coordinates);
			}

			// Unlike ToCreateJson, the default test here is only != null, so an empty DisplayName
			// is still written.
			if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
			{
				jsonText += JsonWriter.UpdateStringProperty("displayName", DisplayName);
			}

			if (propertyNames.Contains("locationEmailAddress") || (propertyNames.Count == 0 && EmailAddress != null))
			{
				jsonText += JsonWriter.UpdateStringProperty("locationEmailAddress", EmailAddress);
			}

			if (propertyNames.Contains("uri") || (propertyNames.Count == 0 && Uri != null))
			{
				jsonText += JsonWriter.UpdateStringProperty("uri", Uri);
			}

			// When locationType is named, it is written even if Type is Default.
			if (propertyNames.Contains("locationType") || (propertyNames.Count == 0 && Type != LocationType.Default))
			{
				jsonText += JsonWriter.UpdateStringProperty("locationType", GraphEnumMapping.ToString(Type));
			}

			if (propertyNames.Contains("uniqueId") || (propertyNames.Count == 0 && UniqueId != null))
			{
				jsonText += JsonWriter.UpdateStringProperty("uniqueId", UniqueId);
			}

			if (propertyNames.Contains("uniqueIdType") || (propertyNames.Count == 0 && UniqueIdType != null))
			{
				jsonText += JsonWriter.UpdateStringProperty("uniqueIdType", UniqueIdType);
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}

		/// <summary>
		/// Returns DisplayName unchanged, so the result can be null.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
