using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public class CalculatedColumn : Column
    {
        public DateTimeFormat DateTimeFormat = DateTimeFormat.None;
        public string Formula;
        public CalculatedColumnOutputType OutputType = CalculatedColumnOutputType.Text; 

        public CalculatedColumn()
        {
           
        }

        internal CalculatedColumn(JsonObject jsonObject)
        {
			string dateTimeFormatValue = jsonObject.GetStringValue("dateTimeFormat");

			if (dateTimeFormatValue != null)
			{
				DateTimeFormat = DateTimeFormatUtility.Parse(dateTimeFormatValue);
			}

			Formula = jsonObject.GetStringValue("formula");

			string outputTypeValue = jsonObject.GetStringValue("outputType");

			if (outputTypeValue != null)
			{
				OutputType = CalculatedColumnOutputTypeUtility.Parse(outputTypeValue);
			}
		}
      
        public override string ToCreateJson()
        {
            string json = "{";

			if (DateTimeFormat != DateTimeFormat.None)
			{
				json += CreateUtil.AppendString("dateTimeFormat", DateTimeFormatUtility.ToString(DateTimeFormat));
			}

			if (Formula != null)
			{
				json += CreateUtil.AppendString("formula", Formula);
			}

			json += CreateUtil.AppendString("outputType", CalculatedColumnOutputTypeUtility.ToString(OutputType));

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
             
		public override string ToUpdateJson()
		{
            return ToUpdateJson(null);
		}

		public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

			if (propertyNames.Contains("dateTimeFormat") || (propertyNames.Count == 0 && DateTimeFormat != DateTimeFormat.None))
			{
				json += UpdateUtil.AppendString("dateTimeFormat", DateTimeFormatUtility.ToString(DateTimeFormat));
			}

			if (propertyNames.Contains("formula") || (propertyNames.Count == 0 && Formula != null))
			{
				json += UpdateUtil.AppendString("formula", Formula);
			}

			if (propertyNames.Contains("outputType") || propertyNames.Count == 0)
			{
				json += UpdateUtil.AppendString("outputType", CalculatedColumnOutputTypeUtility.ToString(OutputType));
			}

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
