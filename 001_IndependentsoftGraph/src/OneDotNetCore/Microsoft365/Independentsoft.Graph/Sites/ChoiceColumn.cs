using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Sites
{
    public class ChoiceColumn : Column
    {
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
				Choices.Add(ChoiceColorUtility.Parse(item));
			}

			string displayAsValue = jsonObject.GetStringValue("displayAs");

			if (displayAsValue != null)
			{
				DisplayAs = ChoicesDisplayAsUtility.Parse(displayAsValue);
			}
		}
      
        public override string ToCreateJson()
        {
            string json = "{";

			if (AllowTextEntry)
			{
				json += CreateUtil.AppendBoolean("allowTextEntry", AllowTextEntry);
			}

			if (Choices.Count > 0)
			{
				json += CreateUtil.AppendEnumerableValue("choices", Choices);
			}
					
			json += CreateUtil.AppendString("displayAs", ChoicesDisplayAsUtility.ToString(DisplayAs));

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

			if (propertyNames.Contains("allowTextEntry") || (propertyNames.Count == 0 && AllowTextEntry))
			{
				json += UpdateUtil.AppendBoolean("allowTextEntry", AllowTextEntry);
			}

			if (propertyNames.Contains("choices") || (propertyNames.Count == 0 && Choices.Count > 0))
			{
				json += UpdateUtil.AppendEnumerableValue("choices", Choices);
			}

			if (propertyNames.Contains("displayAs") || propertyNames.Count == 0)
			{
				json += UpdateUtil.AppendString("displayAs", ChoicesDisplayAsUtility.ToString(DisplayAs));
			}

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
    }
}
