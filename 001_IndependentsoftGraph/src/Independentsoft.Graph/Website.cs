using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// A web site of a contact.
    /// </summary>
    public class Website : ICreatable, IUpdatable
    {
        public WebsiteType Type;
        public string Address;
        public string DisplayName;

        public Website()
        {
        }

        internal Website(JsonObject jsonObject)
        {
            Type = EnumConverter.ParseWebsiteType(jsonObject.GetStringValue("type"));
            Address = jsonObject.GetStringValue("address");
            DisplayName = jsonObject.GetStringValue("displayName");
        }

        public string ToCreateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("type") || propertyNames.Count == 0)
            {
                json += JsonWriter.StringProperty("type", EnumConverter.FormatWebsiteType(Type));
            }

            if (propertyNames.Contains("address") || (propertyNames.Count == 0 && Address != null))
            {
                json += JsonWriter.StringProperty("address", Address);
            }

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonWriter.StringProperty("displayName", DisplayName);
            }

            return json.TrimEnd(',') + "}";
        }
    }
}
