using System;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents OutlookGeoCoordinates.
	/// </summary>
	public class OutlookGeoCoordinates : ICreatable, IUpdatable
	{
		/// <summary>
		/// The accuracy of the latitude and longitude. As an example, the accuracy for an address might be high, but accuracy for a point of interest might be low as the actual building may span across many coordinates.
		/// </summary>
		public double Accuracy = Double.MinValue;

		/// <summary>
		/// The altitude of the location.
		/// </summary>
		public double Altitude = Double.MinValue;

		/// <summary>
		/// The accuracy of the altitude.
		/// </summary>
		public double AltitudeAccuracy = Double.MinValue;

		/// <summary>
		/// The latitude of the location.
		/// </summary>
		public double Latitude = Double.MinValue;

		/// <summary>
		/// The longitude of the location.
		/// </summary>
		public double Longitude = Double.MinValue;


		/// <summary>
		/// Initializes a new instance of the <see cref="OutlookGeoCoordinates"/> class.
		/// </summary>
		public OutlookGeoCoordinates()
		{
		}

		internal OutlookGeoCoordinates(JsonObject json)
		{
			Accuracy = json.GetDoubleValue("accuracy");

			Altitude = json.GetDoubleValue("altitude");

			AltitudeAccuracy = json.GetDoubleValue("altitudeAccuracy");

			Latitude = json.GetDoubleValue("latitude");

			Longitude = json.GetDoubleValue("longitude");
		}

		public string ToCreateJson()
		{
			string jsonText = "{";

			if (Accuracy > Double.MinValue)
			{
				jsonText += JsonWriter.CreateDoubleProperty("accuracy", Accuracy);
			}

			if (Altitude > Double.MinValue)
			{
				jsonText += JsonWriter.CreateDoubleProperty("altitude", Altitude);
			}

			if (AltitudeAccuracy > Double.MinValue)
			{
				jsonText += JsonWriter.CreateDoubleProperty("altitudeAccuracy", AltitudeAccuracy);
			}

			if (Latitude > Double.MinValue)
			{
				jsonText += JsonWriter.CreateDoubleProperty("latitude", Latitude);
			}

			if (Longitude > Double.MinValue)
			{
				jsonText += JsonWriter.CreateDoubleProperty("longitude", Longitude);
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
		    {
		        propertyNames = new List<string>();
		    }

		    string jsonText = "{";

			if (propertyNames.Contains("accuracy") || (propertyNames.Count == 0 && Accuracy > Double.MinValue))
			{
				jsonText += JsonWriter.UpdateDoubleProperty("accuracy", Accuracy);
			}

			if (propertyNames.Contains("altitude") || (propertyNames.Count == 0 && Altitude > Double.MinValue))
			{
				jsonText += JsonWriter.UpdateDoubleProperty("altitude", Altitude);
			}

			if (propertyNames.Contains("altitudeAccuracy") || (propertyNames.Count == 0 && AltitudeAccuracy > Double.MinValue))
			{
				jsonText += JsonWriter.UpdateDoubleProperty("altitudeAccuracy", AltitudeAccuracy);
			}

			if (propertyNames.Contains("latitude") || (propertyNames.Count == 0 && Latitude > Double.MinValue))
			{
				jsonText += JsonWriter.UpdateDoubleProperty("latitude", Latitude);
			}

			if (propertyNames.Contains("longitude") || (propertyNames.Count == 0 && Longitude > Double.MinValue))
			{
				jsonText += JsonWriter.UpdateDoubleProperty("longitude", Longitude);
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}
	}
}
