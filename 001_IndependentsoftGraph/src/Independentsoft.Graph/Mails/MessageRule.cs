using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    public class MessageRule : ICreatable, IUpdatable
    {
        public string Id;
        public MessageRuleActions Actions;
        public MessageRulePredicates Conditions;
        public string DisplayName;
        public MessageRulePredicates Exceptions;
        public bool IsEnabled;
        public bool IsReadOnly;
        public int Sequence;
        private readonly bool hasError = false;

        public bool HasError
        {
            get { return hasError; }
        }

        public MessageRule()
        {
        }

        internal MessageRule(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            this.Id = jsonObject.GetStringValue("id");
            Independentsoft.Json.Parser.JsonObject actionsJsonObject = jsonObject.GetObjectValue("actions");

            if (actionsJsonObject != null)
            {
                Actions = new MessageRuleActions(actionsJsonObject);
            }

            Independentsoft.Json.Parser.JsonObject conditionsJsonObject = jsonObject.GetObjectValue("conditions");

            if (conditionsJsonObject != null)
            {
                Conditions = new MessageRulePredicates(conditionsJsonObject);
            }

            this.DisplayName = jsonObject.GetStringValue("displayName");

            Independentsoft.Json.Parser.JsonObject exceptionsJsonObject = jsonObject.GetObjectValue("exceptions");

            if (exceptionsJsonObject != null)
            {
                Exceptions = new MessageRulePredicates(exceptionsJsonObject);
            }

            this.hasError = jsonObject.GetBooleanValue("hasError");
            this.IsEnabled = jsonObject.GetBooleanValue("isEnabled");
            this.IsReadOnly = jsonObject.GetBooleanValue("isReadOnly");
            this.Sequence = jsonObject.GetIntValue("sequence");
        }

        public string ToCreateJson()
        {
            string json = "{";


            if (Actions != null)
            {
                json += Util.GetJsonPair("actions", Actions);
            }

            if (Conditions != null)
            {
                json += Util.GetJsonPair("conditions", Conditions);
            }

            if (DisplayName != null)
            {
                json += Util.GetJsonPair("displayName", DisplayName);
            }

            if (Exceptions != null)
            {
                json += Util.GetJsonPair("exceptions", Exceptions);
            }

            if (IsEnabled)
            {
                json += Util.GetJsonPair("isEnabled", IsEnabled);
            }

            if (IsReadOnly)
            {
                json += Util.GetJsonPair("isReadOnly", IsReadOnly);
            }

            Sequence = Sequence < 1 ? 1 : Sequence;
            json += Util.GetJsonPair("sequence", Sequence);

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

            if (propertyNames.Contains("actions") || (propertyNames.Count == 0 && Actions != null))
            {
                json += Util.GetJsonPair("actions", Actions);
            }

            if (propertyNames.Contains("conditions") || (propertyNames.Count == 0 && Conditions != null))
            {
                json += Util.GetJsonPair("conditions", Conditions);
            }

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += Util.GetJsonPair("displayName", DisplayName);
            }

            if (propertyNames.Contains("exceptions") || (propertyNames.Count == 0 && Exceptions != null))
            {
                json += Util.GetJsonPair("exceptions", Exceptions);
            }

            if (propertyNames.Contains("isEnabled") || propertyNames.Count == 0)
            {
                json += Util.GetJsonPair("isEnabled", IsEnabled);
            }

            if (propertyNames.Contains("isReadOnly") || propertyNames.Count == 0)
            {
                json += Util.GetJsonPair("isReadOnly", IsReadOnly);
            }

            if (propertyNames.Contains("sequence") || (propertyNames.Count == 0 && Sequence > 0))
            {
                json += Util.GetJsonPairWithoutPrefix("sequence", Sequence);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
