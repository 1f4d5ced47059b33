/*
 * Represents a mail message rule that is read from a JSON object and written back as JSON text for
 * create or update requests. The internal constructor reads each top-level key and builds the
 * nested actions, conditions and exceptions only when their objects are present, leaving them null
 * otherwise. ToCreateJson and ToUpdateJson both build the object by string concatenation through
 * JsonWriter, handing the nested objects to JsonWriter through their ICreatable or IUpdatable
 * side. Conditions and Exceptions share the MessageRulePredicates type.
 */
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
        /// <summary>
        /// Set only by the JSON constructor and readonly, so HasError reports false for rules built
        /// in code, and neither serializer writes it.
        /// </summary>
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

        /// <summary>
        /// Create JSON omits null references and false flags, so a default-constructed rule yields
        /// only the sequence property.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";


            if (Actions != null)
            {
                json += JsonWriter.CreatableProperty("actions", Actions);
            }

            if (Conditions != null)
            {
                json += JsonWriter.CreatableProperty("conditions", Conditions);
            }

            if (DisplayName != null)
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }

            if (Exceptions != null)
            {
                json += JsonWriter.CreatableProperty("exceptions", Exceptions);
            }

            if (IsEnabled)
            {
                json += JsonWriter.CreateBoolProperty("isEnabled", IsEnabled);
            }

            if (IsReadOnly)
            {
                json += JsonWriter.CreateBoolProperty("isReadOnly", IsReadOnly);
            }

            // Clamps the sequence to at least 1 and stores the result back in the field, so
            // calling this method changes the rule: 0 or -3 becomes 1, while 5 stays 5.
            Sequence = Sequence < 1 ? 1 : Sequence;
            json += JsonWriter.CreateIntProperty("sequence", Sequence);

            // Strips any commas left at the end after the last appended property, so the closing
            // brace follows that property directly.
            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With a null or empty list, this writes every non-null reference, both flags whatever
        /// their value, and the sequence only when it is above 0. With names given, it writes
        /// exactly the listed keys, matched case-sensitively, even when their values are null or
        /// default, and ignores unrecognized names.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("actions") || (propertyNames.Count == 0 && Actions != null))
            {
                json += JsonWriter.UpdatableProperty("actions", Actions);
            }

            if (propertyNames.Contains("conditions") || (propertyNames.Count == 0 && Conditions != null))
            {
                json += JsonWriter.UpdatableProperty("conditions", Conditions);
            }

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }

            if (propertyNames.Contains("exceptions") || (propertyNames.Count == 0 && Exceptions != null))
            {
                json += JsonWriter.UpdatableProperty("exceptions", Exceptions);
            }

            if (propertyNames.Contains("isEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isEnabled", IsEnabled);
            }

            if (propertyNames.Contains("isReadOnly") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isReadOnly", IsReadOnly);
            }

            // Unlike ToCreateJson, nothing is clamped here, so a zero sequence is skipped in the
            // default case but sent as 0 when "sequence" is named.
            if (propertyNames.Contains("sequence") || (propertyNames.Count == 0 && Sequence > 0))
            {
                json += JsonWriter.UpdateIntProperty("sequence", Sequence);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns DisplayName, which is null for a rule with no name set.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
