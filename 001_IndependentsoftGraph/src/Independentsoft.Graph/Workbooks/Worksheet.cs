using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Worksheet
    {
        private readonly string id;
        public string Name;
        public int Position;
        public WorksheetVisibility Visibility = WorksheetVisibility.Visible;

        public Worksheet()
        {
        }

        internal Worksheet(JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");
            Position = jsonObject.GetIntValue("position");

            string visibilityText = jsonObject.GetStringValue("visibility");

            if (visibilityText != null)
            {
                Visibility = EnumConverter.ParseWorksheetVisibility(visibilityText);
            }
        }

        public string Id
        {
            get
            {
                return id;
            }
        }
    }
}
