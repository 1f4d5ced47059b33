namespace Independentsoft.Graph.Sites
{
	public class PersonOrGroupColumn : Column
	{
        public bool AllowMultipleSelection;
        public PersonOrGroupDisplayAs DisplayAs = PersonOrGroupDisplayAs.NameWithPresence;
        public PersonOrGroupChooseFromType ChooseFromType = PersonOrGroupChooseFromType.PeopleOnly;

        public PersonOrGroupColumn()
        {
        }

        internal PersonOrGroupColumn(Independentsoft.Json.Parser.JsonObject value)
        {
            AllowMultipleSelection = value.GetBooleanValue("allowMultipleSelection");

            string displayAs = value.GetStringValue("displayAs");

            if (displayAs != null)
            {
                DisplayAs = Util.ToPersonOrGroupDisplayAs(displayAs);
            }

            string chooseFromType = value.GetStringValue("chooseFromType");

            if (chooseFromType != null)
            {
                ChooseFromType = Util.ToPersonOrGroupChooseFromType(chooseFromType);
            }            
        }

        public override string ToCreateJson()
        {
            string json = "";

            if (AllowMultipleSelection != default(bool))
            {
                json += new Independentsoft.Json.Writer.JsonProperty("allowMultipleSelection", AllowMultipleSelection).ToString();
            }

            json += new Independentsoft.Json.Writer.JsonProperty("displayAs", Util.ToString(DisplayAs)).ToString();

            json += new Independentsoft.Json.Writer.JsonProperty("chooseFromType", Util.ToString(ChooseFromType)).ToString();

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

            if (propertyNames.Contains("allowMultipleSelection") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("allowMultipleSelection", AllowMultipleSelection).ToString();
            }

            if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("displayAs", Util.ToString(DisplayAs)).ToString();
            }

            if (propertyNames.Contains("chooseFromType") || propertyNames.Count == 0)
            {
                json += new Independentsoft.Json.Writer.JsonProperty("chooseFromType", Util.ToString(ChooseFromType)).ToString();
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
