/*
 * Holds six boolean member permissions for a team. The internal constructor reads each one from
 * the response key of the same name. ToCreateJson and ToUpdateJson write them back under those
 * keys in the same order, so adding a permission means touching the field, the parser and both
 * builders. The class uses the same allowCreateUpdateChannels and allowDeleteChannels keys as
 * TeamGuestSettings but keeps its own fields.
 */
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

        /// <summary>
        /// Writes all six flags unconditionally, in field order. The creation body therefore always
        /// carries the full set of permissions, even when every flag is false.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{" + JsonWriter.CreateBoolProperty("allowCreateUpdateChannels", AllowCreateUpdateChannels);
            json += JsonWriter.CreateBoolProperty("allowCreatePrivateChannels", AllowCreatePrivateChannels);
            json += JsonWriter.CreateBoolProperty("allowDeleteChannels", AllowDeleteChannels);
            json += JsonWriter.CreateBoolProperty("allowAddRemoveApps", AllowAddRemoveApps);
            json += JsonWriter.CreateBoolProperty("allowCreateUpdateRemoveTabs", AllowCreateUpdateRemoveTabs);
            json += JsonWriter.CreateBoolProperty("allowCreateUpdateRemoveConnectors", AllowCreateUpdateRemoveConnectors);

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list writes all six flags. A non-empty list writes only matching keys,
        /// and they appear in field order whatever the list's order. For example,
        /// ["allowAddRemoveApps", "allowDeleteChannels"] writes allowDeleteChannels first. Matching
        /// uses the list's own Contains, so a name spelled differently from the key is dropped.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("allowCreateUpdateChannels") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowCreateUpdateChannels", AllowCreateUpdateChannels);
            }

            if (propertyNames.Contains("allowCreatePrivateChannels") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowCreatePrivateChannels", AllowCreatePrivateChannels);
            }

            if (propertyNames.Contains("allowDeleteChannels") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowDeleteChannels", AllowDeleteChannels);
            }

            if (propertyNames.Contains("allowAddRemoveApps") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowAddRemoveApps", AllowAddRemoveApps);
            }

            if (propertyNames.Contains("allowCreateUpdateRemoveTabs") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowCreateUpdateRemoveTabs", AllowCreateUpdateRemoveTabs);
            }

            if (propertyNames.Contains("allowCreateUpdateRemoveConnectors") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowCreateUpdateRemoveConnectors", AllowCreateUpdateRemoveConnectors);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Returns the creation JSON rather than a display name.
        /// </summary>
        public override string ToString()
        {
            return ToCreateJson();
        }
    }
}
