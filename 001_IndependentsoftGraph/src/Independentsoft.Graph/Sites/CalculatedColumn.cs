/*
 * Maps a calculated list column between JSON and its fields. The internal constructor reads a
 * parsed JsonObject, ToCreateJson builds a creation body, and ToUpdateJson builds a patch body,
 * with enums turned to and from strings by EnumConverter. Both writers append properties one after
 * another, then strip the trailing comma before closing the brace.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public class CalculatedColumn : Column
    {
        /// <summary>
        /// None marks the format as unset, and ToCreateJson then leaves it out.
        /// </summary>
        public DateTimeFormat DateTimeFormat = DateTimeFormat.None;
        public string Formula;
        /// <summary>
        /// Defaults to Text. Unlike the other fields, ToCreateJson writes it every time.
        /// </summary>
        public CalculatedColumnOutputType OutputType = CalculatedColumnOutputType.Text; 

        public CalculatedColumn()
        {
           
        }

        internal CalculatedColumn(JsonObject jsonObject)
        {
			// A null value here leaves the field at its default.
			string dateTimeFormatValue = jsonObject.GetStringValue("dateTimeFormat");

			if (dateTimeFormatValue != null)
			{
				DateTimeFormat = EnumConverter.ParseDateTimeFormat(dateTimeFormatValue);
			}

			Formula = jsonObject.GetStringValue("formula");

			string outputTypeValue = jsonObject.GetStringValue("outputType");

			if (outputTypeValue != null)
			{
				OutputType = EnumConverter.ParseCalculatedColumnOutputType(outputTypeValue);
			}
		}
      
        public override string ToCreateJson()
        {
            string json = "{";

			if (DateTimeFormat != DateTimeFormat.None)
			{
				json += JsonWriter.CreateStringProperty("dateTimeFormat", EnumConverter.FormatDateTimeFormat(DateTimeFormat));
			}

			if (Formula != null)
			{
				json += JsonWriter.CreateStringProperty("formula", Formula);
			}

			json += JsonWriter.CreateStringProperty("outputType", EnumConverter.FormatCalculatedColumnOutputType(OutputType));

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
             
		public override string ToUpdateJson()
		{
            return ToUpdateJson(null);
		}

		/// <summary>
		/// A null or empty list writes every field that is set, and outputType is always included.
		/// A non-empty list writes exactly the named fields, even unset ones. For example,
		/// {"formula"} yields only the formula property, whatever DateTimeFormat and OutputType
		/// hold.
		/// </summary>
		public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

			if (propertyNames.Contains("dateTimeFormat") || (propertyNames.Count == 0 && DateTimeFormat != DateTimeFormat.None))
			{
				json += JsonWriter.UpdateStringProperty("dateTimeFormat", EnumConverter.FormatDateTimeFormat(DateTimeFormat));
			}

			if (propertyNames.Contains("formula") || (propertyNames.Count == 0 && Formula != null))
			{
				json += JsonWriter.UpdateStringProperty("formula", Formula);
			}

			if (propertyNames.Contains("outputType") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateStringProperty("outputType", EnumConverter.FormatCalculatedColumnOutputType(OutputType));
			}

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
