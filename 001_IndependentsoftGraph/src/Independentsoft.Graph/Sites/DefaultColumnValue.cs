using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{	
	/// <summary>
	/// Contains information about the default column value.
	/// </summary>
	public class DefaultColumnValue : ICreatable, IUpdatable
	{
		/// <summary>
		/// Optional. Represents the complex formula that defines the computed value in the column.
		/// </summary>
		public string Formula;
		/// <summary>
		/// Optional. Represents the constant value for the column. You should parse the result according to the column type (for example, Int32.Parse() for a number column).
		/// </summary>
		public string Value;

		/// <summary>
		/// Initializes a new instance of the DefaultColumnValue class.
		/// </summary>
		public DefaultColumnValue()
		{
		}

		internal DefaultColumnValue(JsonObject node)
		{
			Formula = node.GetStringValue("formula");
			Value = node.GetStringValue("value");
		}

		/// <summary>
		/// Converts fields to json representation used in creation.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public string ToCreateJson()
		{
			string jsonString = string.Empty;
			
			if (Formula != null)
			{
				jsonString += "\"formula\":\"" + EscapeJson(Formula) + "\",";
			}

			if (Value != null)
			{
				jsonString += "\"value\":\"" + EscapeJson(Value) + "\",";
			}

			// Each field appends a trailing comma, and stripping it here keeps the object valid.
			// With no fields set, the result is {}.
			jsonString = jsonString.TrimEnd(new char[] { ',' });

			return "{" + jsonString + "}";
		}

		/// <summary>
		/// Converts fields to json representation used in update.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Converts fields to json representation used in update.
		/// </summary>
		/// <param name="propertyNames">The list of names of properties that should be updated. Fields with the specified names are added to the json result. Other fields are ignored.</param>
		/// <returns>Returns the json representation.</returns>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string jsonString = string.Empty;
			
			// With no names given, only fields that are set are sent. A named field is sent even
			// when null: EscapeJson returns null, which concatenates as an empty string, so the
			// field goes out as "".
			if ((propertyNames.Contains("formula") || (propertyNames.Count == 0 && Formula != null)))
			{
				jsonString += "\"formula\":\"" + EscapeJson(Formula) + "\",";
			}
			
			if ((propertyNames.Contains("value") || (propertyNames.Count == 0 && Value != null)))
			{
				jsonString += "\"value\":\"" + EscapeJson(Value) + "\",";
			}

			jsonString = jsonString.TrimEnd(new char[] { ',' });

			return "{" + jsonString + "}";
		}

		/// <summary>
		/// Returns the constant value of the column.
		/// </summary>
		/// <returns>Returns the constant value of the column.</returns>
		public override string ToString()
		{
			// Formula is not reflected here, and the result is null when Value is unset.
			return Value;
		}

		private static string EscapeJson(string value)
		{
			if (value == null)
			{
				return null;
			}

			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				// Quotes and backslashes would end or break the enclosing JSON string, so each
				// gets a leading backslash.
				if (c == '"' || c == '\\')
				{
					sb.Append('\\').Append(c);
				}
				else if (c < ' ')
				{
					sb.Append("\\u").Append(((int)c).ToString("x4"));
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
