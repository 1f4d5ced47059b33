using System.Text;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
	/// <summary>
	/// A name/value pair.
	/// </summary>
	public class ListItemField
	{
		/// <summary>
		/// The name of the field.
		/// </summary>
		public string Name;
		/// <summary>
		/// The text value of the field.
		/// </summary>
		public string Value;

		/// <summary>
		/// Initializes a new instance of the ListItemField class.
		/// </summary>
		public ListItemField()
		{
		}

		/// <summary>
		/// Returns the json value of the field.
		/// </summary>
		/// <returns>Returns the json value of the field, or null when the field has no value.</returns>
		public JsonValue GetJsonValue()
		{
			if (Value == null)
			{
				return null;
			}

			return new JsonString(Value);
		}

		/// <summary>
		/// Returns the json name/value pair of the field.
		/// </summary>
		/// <returns>Returns the json name/value pair of the field.</returns>
		public override string ToString()
		{
			return "\"" + EscapeJson(Name) + "\":\"" + EscapeJson(Value) + "\"";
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
