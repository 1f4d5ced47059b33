/*
 * Wraps one boolean setting. The internal constructor reads it from the
 * showInTeamsSearchAndSuggestions key, and the create and update builders write it back under that
 * same key.
 */
using System;
using System.Collections.Generic;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamDiscoverySettings : ICreatable, IUpdatable
    {
        internal TeamDiscoverySettings(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            ShowInTeamsSearchAndSuggestions = jsonObject.GetBooleanValue("showInTeamsSearchAndSuggestions");
        }

        public bool ShowInTeamsSearchAndSuggestions;

        public TeamDiscoverySettings()
        {
        }

        /// <summary>
        /// Writes the flag unconditionally, so false is sent explicitly rather than omitted.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{" + JsonWriter.CreateBoolProperty("showInTeamsSearchAndSuggestions", ShowInTeamsSearchAndSuggestions);

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Null or empty names select the flag. A list naming only other keys produces {}; for
        /// example, ["allowGiphy"] gives {} here.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("showInTeamsSearchAndSuggestions") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("showInTeamsSearchAndSuggestions", ShowInTeamsSearchAndSuggestions);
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
