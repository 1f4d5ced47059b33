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
                json += JsonUtil.ToJsonString("name", Name);
            }
   
            if (Bias > 0)
            {
                json += JsonUtil.ToJsonString("bias", Bias);
            }

            if (StandardOffset != null)
            {
                json += JsonUtil.ToJsonString("standardOffset", StandardOffset);
            }

            if (DaylightOffset != null)
            {
                json += JsonUtil.ToJsonString("daylightOffset", DaylightOffset);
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
                json += JsonUtil.ToString("name", Name);
            }

            if (propertyNames.Contains("bias") || (propertyNames.Count == 0 && Bias > 0))
            {
                json += JsonUtil.ToString("bias", Bias);
            }

            if (propertyNames.Contains("standardOffset") || (propertyNames.Count == 0 && StandardOffset != null))
            {
                json += JsonUtil.ToString("standardOffset", StandardOffset);
            }

            if (propertyNames.Contains("daylightOffset") || (propertyNames.Count == 0 && DaylightOffset != null))
            {
                json += JsonUtil.ToString("daylightOffset", DaylightOffset);
            }       

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }
    }
}
