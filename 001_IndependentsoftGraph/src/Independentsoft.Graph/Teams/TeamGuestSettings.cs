/*
 * Holds two guest channel-permission flags. The internal constructor parses them from a response
 * object, and the create and update builders serialize them under the same keys used for reading.
 */
using System;
using System.Collections.Generic;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamGuestSettings : ICreatable, IUpdatable
    {
        internal TeamGuestSettings(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            AllowCreateUpdateChannels = jsonObject.GetBooleanValue("allowCreateUpdateChannels");
            AllowDeleteChannels = jsonObject.GetBooleanValue("allowDeleteChannels");
        }

        public bool AllowCreateUpdateChannels;
        public bool AllowDeleteChannels;

        public TeamGuestSettings()
        {
        }

        /// <summary>
        /// Writes both flags unconditionally, so a default instance sends both as false.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{" + JsonWriter.CreateBoolProperty("allowCreateUpdateChannels", AllowCreateUpdateChannels);
            json += JsonWriter.CreateBoolProperty("allowDeleteChannels", AllowDeleteChannels);

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Null or empty names select both flags. Otherwise only the named keys are written, and
        /// unknown names are ignored. For example, ["allowDeleteChannels"] gives an object with
        /// that one entry.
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

            if (propertyNames.Contains("allowDeleteChannels") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowDeleteChannels", AllowDeleteChannels);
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
