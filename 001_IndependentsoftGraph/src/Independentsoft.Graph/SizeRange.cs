using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	///<summary>
	///Provides a set of properties defining the range of file sizes to which a given retention rule applies. Currently only applies for threshold:MaximumSize.
	///</summary>
	public class SizeRange : ICreatable
	{
		///<summary>
		///The upper range of the file size in bytes.
		///</summary>
		public int MaximumSize;

		///<summary>
		///The lower range of the file size in bytes.
		///</summary>
		public int MinimumSize;


		public SizeRange(int maximumSize, int minimumSize)
		{
			MaximumSize = maximumSize;
			MinimumSize = minimumSize;
		}

		internal SizeRange(JsonObject json)
		{
			MaximumSize = json.GetIntValue("maximumSize");
			MinimumSize = json.GetIntValue("minimumSize");
		}

		public string ToCreateJson()
		{
			string jsonText = "{";

			if (MaximumSize > 0)
			{
				jsonText += JsonWriter.CreateIntProperty("maximumSize", MaximumSize);
			}

			if (MinimumSize > 0)
			{
				jsonText += JsonWriter.CreateIntProperty("minimumSize", MinimumSize);
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}
	}
}
