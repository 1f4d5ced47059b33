using System;
using System.Collections.Generic;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamMemberSettings : ICreatable, IUpdatable
    {
        internal TeamMemberSettings(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            AllowCreateUpdateChannels = jsonObject.GetBooleanValue("allowCreateUpdateChannels");
            AllowCreatePrivateChannels = jsonObject.GetBooleanValue("allowCreatePrivateChannels");
            AllowDeleteChannels = jsonObject.GetBooleanValue("allowDeleteChannels");
            AllowAddRemoveApps = jsonObject.GetBooleanValue("allowAddRemoveApps");
            AllowCreateUpdateRemoveTabs = jsonObject.GetBooleanValue("allowCreateUpdateRemoveTabs");
            AllowCreateUpdateRemoveConnectors = jsonObject.GetBooleanValue("allowCreateUpdateRemoveConnectors");
        }

        public bool AllowCreateUpdateChannels;
        public bool AllowCreatePrivateChannels;
        public bool AllowDeleteChannels;
        public bool AllowAddRemoveApps;
        public bool AllowCreateUpdateRemoveTabs;
        public bool AllowCreateUpdateRemoveConnectors;

        public TeamMemberSettings()
        {
        }

        public string ToCreateJson()
        {
            string json = "{" + JsonValue.Pair("allowCreateUpdateChannels", AllowCreateUpdateChannels);
            json += JsonValue.Pair("allowCreatePrivateChannels", AllowCreatePrivateChannels);
            json += JsonValue.Pair("allowDeleteChannels", AllowDeleteChannels);
            json += JsonValue.Pair("allowAddRemoveApps", AllowAddRemoveApps);
            json += JsonValue.Pair("allowCreateUpdateRemoveTabs", AllowCreateUpdateRemoveTabs);
            json += JsonValue.Pair("allowCreateUpdateRemoveConnectors", AllowCreateUpdateRemoveConnectors);

            json = json.TrimEnd(',');
            json += "}";

            return json;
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

            if (propertyNames.Contains("allowCreateUpdateChannels") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowCreateUpdateChannels", AllowCreateUpdateChannels);
            }

            if (propertyNames.Contains("allowCreatePrivateChannels") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowCreatePrivateChannels", AllowCreatePrivateChannels);
            }

            if (propertyNames.Contains("allowDeleteChannels") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowDeleteChannels", AllowDeleteChannels);
            }

            if (propertyNames.Contains("allowAddRemoveApps") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowAddRemoveApps", AllowAddRemoveApps);
            }

            if (propertyNames.Contains("allowCreateUpdateRemoveTabs") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowCreateUpdateRemoveTabs", AllowCreateUpdateRemoveTabs);
            }

            if (propertyNames.Contains("allowCreateUpdateRemoveConnectors") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("allowCreateUpdateRemoveConnectors", AllowCreateUpdateRemoveConnectors);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return ToCreateJson();
        }
    }
}
