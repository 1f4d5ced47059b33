/*
 * Wraps one class-team flag. The internal constructor reads it from a response object, and the
 * JsonWriter-based create and update builders write it back under the same key.
 */
using System;
using System.Collections.Generic;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamClassSettings : ICreatable, IUpdatable
    {
        internal TeamClassSettings(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            NotifyGuardiansAboutAssignments = jsonObject.GetBooleanValue("notifyGuardiansAboutAssignments");
        }

        public bool NotifyGuardiansAboutAssignments;        

        public TeamClassSettings()
        {
        }

        /// <summary>
        /// Always writes the single flag, so false is sent explicitly and the body is never empty.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{" + JsonWriter.CreateBoolProperty("notifyGuardiansAboutAssignments", NotifyGuardiansAboutAssignments);

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty name list writes the flag. A non-empty list that lacks its key yields
        /// {}.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("notifyGuardiansAboutAssignments") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("notifyGuardiansAboutAssignments", NotifyGuardiansAboutAssignments);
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
