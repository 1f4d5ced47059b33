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
            string json = "";

			if (AllowMultipleValues != default(bool))
            {
                json += new Independentsoft.Json.Writer.JsonProperty("allowMultipleValues", AllowMultipleValues).ToString();
            }

            if (AllowUnlimitedLength != default(bool))
            {
                json += new Independentsoft.Json.Writer.JsonProperty("allowUnlimitedLength", AllowUnlimitedLength).ToString();
            }

            if (ColumnName != null)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("columnName", ColumnName).ToString();
            }

            if (ListId != null)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("listId", ListId).ToString();
            }

            if (PrimaryLookupColumnId != null)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("primaryLookupColumnId", PrimaryLookupColumnId).ToString();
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

            if (propertyNames.Contains("allowMultipleValues") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("allowMultipleValues", AllowMultipleValues).ToString();
            }

            if (propertyNames.Contains("allowUnlimitedLength") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("allowUnlimitedLength", AllowUnlimitedLength).ToString();
            }

            if (propertyNames.Contains("columnName") || (propertyNames.Count == 0 & ColumnName != null))
            {
                json += new Independentsoft.Json.Writer.JsonProperty("columnName", ColumnName).ToString();
            }

            if (propertyNames.Contains("listId") || (propertyNames.Count == 0 & ListId != null))
            {
                json += new Independentsoft.Json.Writer.JsonProperty("listId", ListId).ToString();
            }

            if (propertyNames.Contains("primaryLookupColumnId") || (propertyNames.Count == 0 & PrimaryLookupColumnId != null))
            {
                json += new Independentsoft.Json.Writer.JsonProperty("primaryLookupColumnId", PrimaryLookupColumnId).ToString();
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToString()
        {
            return ColumnName;
        }
    }
}
