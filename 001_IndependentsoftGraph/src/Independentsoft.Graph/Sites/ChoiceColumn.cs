/*
 * Models a column whose value is picked from a list of strings. The internal constructor fills the
 * fields from a parsed JSON object, and ToCreateJson and ToUpdateJson turn them back into JSON
 * text for create and update requests. Both writers append JsonWriter property fragments to an
 * opening brace, strip trailing commas, then close the brace.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public class ChoiceColumn : Column
    {
        public IList<string> Choices
        {
            get
            {
                return choices;
            }
        }
        
        public bool AllowTextEntry;
        public ChoicesDisplayAs DisplayAs;
               
        /// <summary>
        /// Readonly and created inline, so Choices is never null; callers add items through the
        /// getter.
        /// </summary>
        private readonly IList<string> choices = new List<string>();

        public ChoiceColumn()
        {
           
        }

        internal ChoiceColumn(JsonObject jsonObject)
        {
			AllowTextEntry = jsonObject.GetBooleanValue("allowTextEntry");

			foreach (string item in jsonObject.GetStringArrayValues("choices"))
			{
				Choices.Add(item);
			}

			string displayAsValue = jsonObject.GetStringValue("displayAs");

			// When the key is absent, DisplayAs keeps its default enum value.
			if (displayAsValue != null)
			{
				DisplayAs = EnumConverter.ParseChoicesDisplayAs(displayAsValue);
			}
		}
      
        public override string ToCreateJson()
        {
            string json = "{";

			if (AllowTextEntry)
			{
				json += JsonWriter.CreateBoolProperty("allowTextEntry", AllowTextEntry);
			}

			if (Choices.Count > 0)
			{
				json += JsonWriter.CreateStringListProperty("choices", Choices);
			}
					
			// displayAs is always written, so an unset DisplayAs still sends its default value.
			json += JsonWriter.CreateStringProperty("displayAs", EnumConverter.FormatChoicesDisplayAs(DisplayAs));

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
             
		public override string ToUpdateJson()
		{
            return ToUpdateJson(null);
		}

		/// <summary>
		/// A null or empty list sends defaults: allowTextEntry only when true, choices only when
		/// non-empty, and displayAs always. A named property is sent even when false or empty; for
		/// example, ["choices"] with no items writes an empty choices list.
		/// </summary>
		public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

			if (propertyNames.Contains("allowTextEntry") || (propertyNames.Count == 0 && AllowTextEntry))
			{
				json += JsonWriter.UpdateBoolProperty("allowTextEntry", AllowTextEntry);
			}

			if (propertyNames.Contains("choices") || (propertyNames.Count == 0 && Choices.Count > 0))
			{
				json += JsonWriter.UpdateStringListProperty("choices", Choices);
			}

			if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateStringProperty("displayAs", EnumConverter.FormatChoicesDisplayAs(DisplayAs));
			}

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
