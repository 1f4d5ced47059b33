/*
 * Holds a number column's format and range and writes them as JSON for create and update requests.
 * Fields start at fixed defaults. The internal constructor overrides the two enum settings only
 * when their keys are present, and it always assigns both bounds from the JSON. Enum values pass
 * through EnumConverter in both directions, and double.MinValue marks a bound as unset.
 */
namespace Independentsoft.Graph.Sites
{
	public class NumberColumn : Column
	{
        public NumberDecimalPlaces DecimalPlaces = NumberDecimalPlaces.Automatic;
        public NumberDisplayAs DisplayAs = NumberDisplayAs.Number;
        /// <summary>
        /// double.MinValue is the no-bound sentinel for both Maximum and Minimum; any larger value,
        /// including 0 or a negative number, counts as set.
        /// </summary>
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
                DecimalPlaces = EnumConverter.ParseNumberDecimalPlaces(decimalPlaces);
            }

            string displayAs = value.GetStringValue("displayAs");

            if (displayAs != null)
            {
                DisplayAs = EnumConverter.ParseNumberDisplayAs(displayAs);
            }

            Maximum = value.GetDoubleValue("maximum");
            Minimum = value.GetDoubleValue("minimum");            
        }

        public override string ToCreateJson()
        {
            string json = "{";

            // Both enum settings are always written, so a create body is never empty; with default
            // fields it holds just decimalPlaces and displayAs.
            json += JsonWriter.CreateStringProperty("decimalPlaces", EnumConverter.FormatNumberDecimalPlaces(DecimalPlaces));

            json += JsonWriter.CreateStringProperty("displayAs", EnumConverter.FormatNumberDisplayAs(DisplayAs));

            // For example, Maximum = 100 passes this test and is written, while an untouched
            // Maximum still equal to double.MinValue is skipped.
            if (Maximum > double.MinValue)
            {
                json += JsonWriter.CreateDoubleProperty("maximum", Maximum);
            }

            if (Minimum > double.MinValue)
            {
                json += JsonWriter.CreateDoubleProperty("minimum", Minimum);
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
            string json = "{";

            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            // With no names given, the enum settings are always sent and the bounds only if set. A
            // bound named in the list is sent even when it still holds the sentinel.
            if (propertyNames.Contains("decimalPlaces") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateStringProperty("decimalPlaces", EnumConverter.FormatNumberDecimalPlaces(DecimalPlaces));
            }

            if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateStringProperty("displayAs", EnumConverter.FormatNumberDisplayAs(DisplayAs));
            }

            if (propertyNames.Contains("maximum") || (propertyNames.Count == 0 && Maximum > double.MinValue))
            {
                json += JsonWriter.UpdateDoubleProperty("maximum", Maximum);
            }

            if (propertyNames.Contains("minimum") || (propertyNames.Count == 0 && Minimum > double.MinValue))
            {
                json += JsonWriter.UpdateDoubleProperty("minimum", Minimum);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
