/*
 * Describes a lookup column's settings and turns them into JSON request bodies. The internal
 * constructor fills the fields from a parsed JSON object, while the public one leaves them at
 * their defaults for the caller to set. ToCreateJson writes only the settings that differ from
 * their defaults. ToUpdateJson writes either every setting or only the named ones. Both build the
 * body by appending property fragments between braces.
 */
namespace Independentsoft.Graph.Sites
{
	public class LookupColumn : Column
	{
		public bool AllowMultipleValues;
        public bool AllowUnlimitedLength;
        public string ColumnName;
        public string ListId;
        public string PrimaryLookupColumnId;

        public LookupColumn()
        {
        }

        internal LookupColumn(Independentsoft.Json.Parser.JsonObject value)
        {
            AllowMultipleValues = value.GetBooleanValue("allowMultipleValues");
            AllowUnlimitedLength = value.GetBooleanValue("allowUnlimitedLength");
            ColumnName = value.GetStringValue("columnName");
            ListId = value.GetStringValue("listId");
            PrimaryLookupColumnId = value.GetStringValue("primaryLookupColumnId");
        }

        public override string ToCreateJson()
        {
            string json = "{";

			// False is the default, so a false flag is left out of the create body entirely; only
			// true is sent.
			if (AllowMultipleValues != default(bool))
            {
                json += JsonWriter.CreateBoolProperty("allowMultipleValues", AllowMultipleValues);
            }

            if (AllowUnlimitedLength != default(bool))
            {
                json += JsonWriter.CreateBoolProperty("allowUnlimitedLength", AllowUnlimitedLength);
            }

            if (ColumnName != null)
            {
                json += JsonWriter.CreateStringProperty("columnName", ColumnName);
            }

            if (ListId != null)
            {
                json += JsonWriter.CreateStringProperty("listId", ListId);
            }

            if (PrimaryLookupColumnId != null)
            {
                json += JsonWriter.CreateStringProperty("primaryLookupColumnId", PrimaryLookupColumnId);
            }

            // Trimming trailing commas before the closing brace keeps the object well-formed; if
            // no field was set the result is just {}.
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

            // A null list is treated as an empty one, and an empty list means send everything, so
            // ToUpdateJson() and ToUpdateJson(null) produce the same full body.
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }            

            if (propertyNames.Contains("allowMultipleValues") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowMultipleValues", AllowMultipleValues);
            }

            if (propertyNames.Contains("allowUnlimitedLength") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowUnlimitedLength", AllowUnlimitedLength);
            }

            // The two flags are always sent when no names are given, but string fields are sent
            // then only when non-null. Naming a field explicitly sends it even when it is null;
            // for example, the list {"columnName"} with ColumnName null still emits the property.
            if (propertyNames.Contains("columnName") || (propertyNames.Count == 0 & ColumnName != null))
            {
                json += JsonWriter.UpdateStringProperty("columnName", ColumnName);
            }

            if (propertyNames.Contains("listId") || (propertyNames.Count == 0 & ListId != null))
            {
                json += JsonWriter.UpdateStringProperty("listId", ListId);
            }

            if (propertyNames.Contains("primaryLookupColumnId") || (propertyNames.Count == 0 & PrimaryLookupColumnId != null))
            {
                json += JsonWriter.UpdateStringProperty("primaryLookupColumnId", PrimaryLookupColumnId);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns ColumnName, which is null when it was never set or parsed.
        /// </summary>
        public override string ToString()
        {
            return ColumnName;
        }
    }
}
