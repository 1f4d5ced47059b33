/*
 * Holds one multi-valued extended property: an identifier plus a list of string values. The
 * internal constructor decodes the space-separated id from Graph JSON into one of three identifier
 * kinds and copies the value array into the list. ToString turns the pair back into a JSON object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents a evolvable extension that is a multi-valued property either defined openly or defined in an open type.
	/// </summary>
	public class MultiValueExtendedProperty : ExtendedProperty
	{
		/// <summary>
		/// Starts as an empty list so parsing can append to it. The two-argument constructor
		/// replaces it with the caller's list, which may be null.
		/// </summary>
		private IList<string> values = new List<string>();
		
		/// <summary>
		/// Collection of property values. Nullable.
		/// </summary>
		public IList<string> Values
		{
			get
			{
				return values;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MultiValueExtendedProperty"/> class.
		/// </summary>
		public MultiValueExtendedProperty()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MultiValueExtendedProperty"/> class.
		/// </summary>
		public MultiValueExtendedProperty(ExtendedPropertyId id, IList<string> values)
		{
			this.Id = id;
			// Stores the given reference, so later changes to the caller's list show up in Values.
			this.values = values;
		}

		internal MultiValueExtendedProperty(JsonObject json)
		{
			string compoundIdentifier = json.GetStringValue("id");
			if (compoundIdentifier != null)
			{
				// Empty entries are dropped, so repeated spaces don't shift token positions. A
				// name containing a space splits into extra tokens and matches no branch, which
				// leaves Id null.
				string[] identifierParts = compoundIdentifier.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

				if (identifierParts.Length == 4 && identifierParts[2] == "Name")
				{
				    ExtendedPropertyName extendedPropertyName = new ExtendedPropertyName();
					extendedPropertyName.Type = EnumConverter.ParseExtendedPropertyType(identifierParts[0]);
					extendedPropertyName.Set = identifierParts[1];
					extendedPropertyName.Name = identifierParts[3];
					Id = extendedPropertyName;
				}
				else if (identifierParts.Length == 4 && identifierParts[2] == "Id")
				{
				    ExtendedPropertyNumericId extendedPropertyNumericId = new ExtendedPropertyNumericId();
					extendedPropertyNumericId.Type = EnumConverter.ParseExtendedPropertyType(identifierParts[0]);
					extendedPropertyNumericId.Set = identifierParts[1];
					// Int32.Parse throws FormatException when the fourth token is not numeric.
					extendedPropertyNumericId.Id = Int32.Parse(identifierParts[3], CultureInfo.InvariantCulture);
					Id = extendedPropertyNumericId;
				}
				else if (identifierParts.Length == 2)
				{
				    // Accepts hex with a 0x prefix, or decimal. Example: "String 0x0037001F"
				    // parses to a value above 0xFFFF, so the constructor keeps 0x0037 as Tag. The
				    // next line then sets Type from the first token, replacing the type the
				    // constructor derived from the low 16 bits.
				    MapiPropertyTag mapiPropertyTag = new MapiPropertyTag(identifierParts[1].StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? Int64.Parse(identifierParts[1].Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) : Int64.Parse(identifierParts[1], CultureInfo.InvariantCulture));
					mapiPropertyTag.Type = EnumConverter.ParseExtendedPropertyType(identifierParts[0]);
					Id = mapiPropertyTag;
				}
			}

			// Values are appended to the list created by the field initializer.
			foreach (string value in json.GetStringArrayValues ("value"))
			{
				Values.Add(value);
			} 
		}

		/// <summary>
		/// serializes current object 
		/// </summary>
		public override string ToString()
		{
			string jsonText = "{";

			if (Id != null)
			{
				jsonText += JsonWriter.StringProperty("id", Id.ToString());
			}

			// Values is null only when the two-argument constructor received null, and in that
			// case the value key is omitted.
			if (Values != null)
			{
				jsonText += JsonWriter.StringListProperty("value", Values);
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}
	}
}
