/*
 * Represents a person-or-group column's selection options and serializes them for create and
 * update requests. The internal constructor reads the flag directly and parses the two enum
 * strings through EnumConverter, keeping the field defaults when a key is missing. Both
 * serializers append property fragments between braces and trim trailing commas before closing.
 */
namespace Independentsoft.Graph.Sites
{
	public class PersonOrGroupColumn : Column
	{
        public bool AllowMultipleSelection;
        /// <summary>
        /// These defaults apply to new instances and to parsed ones whose JSON lacks the matching
        /// key.
        /// </summary>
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
                DisplayAs = EnumConverter.ParsePersonOrGroupDisplayAs(displayAs);
            }

            string chooseFromType = value.GetStringValue("chooseFromType");

            if (chooseFromType != null)
            {
                ChooseFromType = EnumConverter.ParsePersonOrGroupChooseFromType(chooseFromType);
            }            
        }

        public override string ToCreateJson()
        {
            string json = "{";

            // Only a true flag goes into the create body, since false is the default and is left
            // out; both enum settings are always written.
            if (AllowMultipleSelection != default(bool))
            {
                json += JsonWriter.CreateBoolProperty("allowMultipleSelection", AllowMultipleSelection);
            }

            json += JsonWriter.CreateStringProperty("displayAs", EnumConverter.PersonOrGroupDisplayAsToString(DisplayAs));

            json += JsonWriter.CreateStringProperty("chooseFromType", EnumConverter.PersonOrGroupChooseFromTypeToString(ChooseFromType));

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty name list sends all three properties, and otherwise only the named ones
        /// are sent. Names other than these three keys add nothing, so such a list yields {}.
        /// </summary>
        public override string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            string json = "{";

            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            if (propertyNames.Contains("allowMultipleSelection") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowMultipleSelection", AllowMultipleSelection);
            }

            if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateStringProperty("displayAs", EnumConverter.PersonOrGroupDisplayAsToString(DisplayAs));
            }

            if (propertyNames.Contains("chooseFromType") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateStringProperty("chooseFromType", EnumConverter.PersonOrGroupChooseFromTypeToString(ChooseFromType));
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
