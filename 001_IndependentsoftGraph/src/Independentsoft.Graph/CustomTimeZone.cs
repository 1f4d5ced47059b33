/*
 * Represents a time zone defined by a bias and optional standard and daylight offsets, and
 * converts it between parsed JSON and request JSON. Parsing builds each offset object only when
 * its sub-object comes back, leaving it null otherwise. ToCreateJson sends only set values and
 * nests the offsets through the writer's creatable-object call; ToUpdateJson does the same for an
 * empty name list, or sends exactly the named properties.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class CustomTimeZone : TimeZoneBase
    {
        public int Bias;
        public StandardTimeZoneOffset StandardOffset;
        public DaylightTimeZoneOffset DaylightOffset;

        public CustomTimeZone()
        {
        }

        internal CustomTimeZone(JsonObject jsonObject)
        {
            Name = jsonObject.GetStringValue("name");
            Bias = jsonObject.GetIntValue("bias");

            // When no object comes back, StandardOffset stays null; the daylight offset below
            // follows the same rule.
            JsonObject standardOffsetObject = jsonObject.GetObjectValue("standardOffset");

            if (standardOffsetObject != null)
            {
                StandardOffset = new StandardTimeZoneOffset(standardOffsetObject);
            }

            JsonObject daylightOffsetObject = jsonObject.GetObjectValue("daylightOffset");

            if (daylightOffsetObject != null)
            {
                DaylightOffset = new DaylightTimeZoneOffset(daylightOffsetObject);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (Name != null)
            {
                json += JsonWriter.CreateStringProperty("name", Name);
            }
   
            // A bias of 0 counts as unset, so create JSON cannot carry an explicit zero; e.g. Bias
            // = 0 with Name "Z" yields only the name.
            if (Bias != 0)
            {
                json += JsonWriter.CreateIntProperty("bias", Bias);
            }

            if (StandardOffset != null)
            {
                json += JsonWriter.CreatableObjectProperty("standardOffset", StandardOffset);
            }

            if (DaylightOffset != null)
            {
                json += JsonWriter.CreatableObjectProperty("daylightOffset", DaylightOffset);
            }

            json = json.TrimEnd(new char[] { ',' });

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

            if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
            {
                json += JsonWriter.UpdateStringProperty("name", Name);
            }

            // Listing "bias" sends it even when it is 0, which is how a zero bias reaches an
            // update.
            if (propertyNames.Contains("bias") || (propertyNames.Count == 0 && Bias != 0))
            {
                json += JsonWriter.UpdateIntProperty("bias", Bias);
            }

            // A listed offset is passed to the writer even when it is null.
            if (propertyNames.Contains("standardOffset") || (propertyNames.Count == 0 && StandardOffset != null))
            {
                json += JsonWriter.UpdatableObjectProperty("standardOffset", StandardOffset);
            }

            if (propertyNames.Contains("daylightOffset") || (propertyNames.Count == 0 && DaylightOffset != null))
            {
                json += JsonWriter.UpdatableObjectProperty("daylightOffset", DaylightOffset);
            }       

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }
    }
}
