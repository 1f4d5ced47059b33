namespace Independentsoft.Graph.Sites
{
	public class NumberColumn : Column
	{
        public NumberDecimalPlaces DecimalPlaces = NumberDecimalPlaces.Automatic;
        public NumberDisplayAs DisplayAs = NumberDisplayAs.Number;
        public double Maximum = double.MinValue;
        public double Minimum = double.MinValue;

        public NumberColumn()
        {
        }

        internal NumberColumn(Independentsoft.Json.Parser.JsonObject value)
        {
            string decimalPlaces = value.GetStringValue("decimalPlaces");

            if (decimalPlaces != null)
            {
                DecimalPlaces = Util.ToNumberDecimalPlaces(decimalPlaces);
            }

            string displayAs = value.GetStringValue("displayAs");

            if (displayAs != null)
            {
                DisplayAs = Util.ToNumberDisplayAs(displayAs);
            }

            Maximum = value.GetDoubleValue("maximum");
            Minimum = value.GetDoubleValue("minimum");            
        }

        public override string ToCreateJson()
        {
            string json = "";

            json += new Independentsoft.Json.Writer.JsonProperty("decimalPlaces", Util.ToString(DecimalPlaces)).ToString();

            json += new Independentsoft.Json.Writer.JsonProperty("displayAs", Util.ToString(DisplayAs)).ToString();

            if (Maximum > double.MinValue)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("maximum", Maximum).ToString();
            }

            if (Minimum > double.MinValue)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("minimum", Minimum).ToString();
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            string json = "";

            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            if (propertyNames.Contains("decimalPlaces") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("decimalPlaces", Util.ToString(DecimalPlaces)).ToString();
            }

            if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("displayAs", Util.ToString(DisplayAs)).ToString();
            }

            if (propertyNames.Contains("maximum") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("maximum", Maximum).ToString();
            }

            if (propertyNames.Contains("minimum") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("minimum", Minimum).ToString();
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
