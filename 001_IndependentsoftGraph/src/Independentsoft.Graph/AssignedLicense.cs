/*
 * Holds one license assignment, a SKU id plus a list of disabled plan ids, and renders it as JSON
 * text for create or update requests. Values come from the public fields or, inside the library,
 * from a parsed JsonObject. Each serializer opens a brace, appends one writer call per property it
 * sends, trims trailing commas and closes the brace, so an object with nothing to send becomes {}.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class AssignedLicense : ICreatable, IUpdatable
    {
        public string SkuId;
        public IList<string> DisabledPlans
        {
            get
            {
                return disabledPlans;
            }
        }

        readonly IList<string> disabledPlans = new List<string>();

        public AssignedLicense()
        {
        }

        internal AssignedLicense(JsonObject jsonObject)
        {
            // A readonly field may still be assigned in a constructor, so the parsed list replaces
            // the empty one made by the field initializer.
            disabledPlans = jsonObject.GetStringArrayValues("disabledPlans");
            SkuId = jsonObject.GetStringValue("skuId");
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (DisabledPlans.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("disabledPlans", DisabledPlans);
            }

            if (SkuId != null)
            {
                json += JsonWriter.CreateStringProperty("skuId", SkuId);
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

            // With no names given, only set values are sent; once any name is listed, only listed
            // properties are sent, even when empty or null, e.g. a list holding just "skuId"
            // writes skuId alone and skips a non-empty DisabledPlans.
            if (propertyNames.Contains("disabledPlans") || (propertyNames.Count == 0 && DisabledPlans.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("disabledPlans", DisabledPlans);
            }

            if (propertyNames.Contains("skuId") || (propertyNames.Count == 0 && SkuId != null))
            {
                json += JsonWriter.UpdateStringProperty("skuId", SkuId);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }
    }
}
