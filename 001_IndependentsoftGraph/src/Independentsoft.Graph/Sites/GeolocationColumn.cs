using System.Collections.Generic;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{	
	/// <summary>
	/// Represents the geolocation site column.
	/// </summary>
	public class GeolocationColumn : Column
	{
		/// <summary>
		/// Initializes a new instance of the GeolocationColumn class.
		/// </summary>
		public GeolocationColumn()
		{
		}

		/// <summary>
		/// Converts fields to json representation used in creation.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public override string ToCreateJson()
		{
			// This column type has no settable fields, so creation always sends an empty object.
			return "{}";
		}

		/// <summary>
		/// Converts fields to json representation used in update.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public override string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Converts fields to json representation used in update.
		/// </summary>
		/// <param name="propertyNames">The list of names of properties that should be updated. Fields with the specified names are added to the json result. Other fields are ignored.</param>
		/// <returns>Returns the json representation.</returns>
		public override string ToUpdateJson(IList<string> propertyNames)
		{
			// propertyNames is ignored, so any names passed in still produce an empty object.
			return "{}";
		}
	}
}
