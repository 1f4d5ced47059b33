/*
 * Maps a choice list column between JSON and its fields. The internal constructor fills it from a
 * parsed JsonObject, while ToCreateJson and ToUpdateJson write creation and patch bodies,
 * converting each choice and the display mode through EnumConverter. Both writers append
 * properties, then strip the trailing comma before the closing brace.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public class ChoiceColumn : Column
    {
        /// <summary>
        /// Only a getter is exposed, so callers add or remove items on the list itself. The list is
        /// created once with the object and is never replaced.
        /// </summary>
        public IList<ChoiceColor> Choices
        {
            get
            {
                return choices;
            }
        }
        
        public bool AllowTextEntry;
        public ChoicesDisplayAs DisplayAs;
               
        private readonly IList<ChoiceColor> choices = new List<ChoiceColor>();

        public ChoiceColumn()
        {
           
        }

        internal ChoiceColumn(JsonObject jsonObject)
        {
			AllowTextEntry = jsonObject.GetBooleanValue("allowTextEntry");

			foreach (string item in jsonObject.GetStringArrayValues("choices"))
			{
				Choices.Add(EnumConverter.ParseChoiceColor(item));
			}

			string displayAsValue = jsonObject.GetStringValue("displayAs");

			if (displayAsValue != null)
			{
				DisplayAs = EnumConverter.ParseChoicesDisplayAs(displayAsValue);
			}
		}
      
        public override string ToCreateJson()
        {
            string json = "{";

			// AllowTextEntry is sent only when true, and choices only when the list has items.
			// displayAs is always sent, even at its enum default.
			if (AllowTextEntry)
			{
				json += JsonWriter.CreateBoolProperty("allowTextEntry", AllowTextEntry);
			}

			if (Choices.Count > 0)
			{
				json += JsonWriter.CreateStringListProperty("choices", new List<string>(System.Linq.Enumerable.Select(Choices, EnumConverter.FormatChoiceColor)));
			}
					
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
		/// With a null or empty list, fields are chosen as in ToCreateJson. Naming a field forces
		/// it in even when it is false or empty, and fields not named are left out.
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
				json += JsonWriter.UpdateStringListProperty("choices", new List<string>(System.Linq.Enumerable.Select(Choices, EnumConverter.FormatChoiceColor)));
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
