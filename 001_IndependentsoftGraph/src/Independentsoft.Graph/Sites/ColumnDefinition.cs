/*
 * Maps a site column definition between parsed JSON and hand-built JSON text. The internal
 * constructor reads the scalar properties, an optional default value and at most one type facet
 * object into public fields. ToCreateJson and ToUpdateJson go the other way: each appends
 * "key":value pairs to a string, trims the last comma and closes the brace. The runtime type of
 * the Column field decides which facet key is read and written. String values pass through
 * EscapeJson before they are quoted, while the nested default value and facet JSON come from those
 * objects' own serializers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    /// <summary>
    /// The fields are public and unchecked, and the serializers read them at call time, so any
    /// change made after construction shows up in the next JSON produced.
    /// </summary>
    public class ColumnDefinition : ICreatable, IUpdatable
    {
        /// <summary>
        /// Filled from parsed JSON but never written by either serializer.
        /// </summary>
        public string Id;
        public string ColumnGroup;
        public string Description;
        public string DisplayName;
        /// <summary>
        /// The boolean fields default to false and, unlike the string fields, are always emitted by
        /// ToCreateJson, so a new definition sends false for every flag left unset.
        /// </summary>
        public bool EnforceUniqueValues;
        public bool Hidden;
        public bool Indexed;
        public string Name;
        public bool ReadOnly;
        public bool Required;
        /// <summary>
        /// When null, no defaultValue key is written on create; on update it is sent as JSON null
        /// only when "defaultValue" is named explicitly.
        /// </summary>
        public DefaultColumnValue DefaultValue;
        /// <summary>
        /// Holds a single type facet. Its runtime subtype, not a separate field, selects the JSON
        /// key (boolean, text and so on) it is read from and written to.
        /// </summary>
        public Column Column;

        public ColumnDefinition()
        {
        }

        /// <summary>
        /// Fills the fields from a parsed object; what absent keys produce depends on the
        /// JsonObject getters.
        /// </summary>
        internal ColumnDefinition(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            ColumnGroup = jsonObject.GetStringValue("columnGroup");
            Description = jsonObject.GetStringValue("description");
            DisplayName = jsonObject.GetStringValue("displayName");
            EnforceUniqueValues = jsonObject.GetBooleanValue("enforceUniqueValues");
            Hidden = jsonObject.GetBooleanValue("hidden");
            Indexed = jsonObject.GetBooleanValue("indexed");
            Name = jsonObject.GetStringValue("name");
            ReadOnly = jsonObject.GetBooleanValue("readOnly");
            Required = jsonObject.GetBooleanValue("required");
           
            // The default value is wrapped only when the object is present; otherwise DefaultValue
            // stays null.
            JsonObject defaultValueObjectValue = jsonObject.GetObjectValue("defaultValue");
            if (defaultValueObjectValue != null)
            {
                DefaultValue = new DefaultColumnValue(defaultValueObjectValue);
            }

            // All ten facet objects are fetched first. The chain below then keeps only the first
            // non-null one in this order, so if both choice and text were present, Column becomes
            // a ChoiceColumn and text is dropped. With none present, Column stays null.
            JsonObject booleanObjectValue = jsonObject.GetObjectValue("boolean");
            JsonObject calculatedObjectValue = jsonObject.GetObjectValue("calculated");
            JsonObject choiceObjectValue = jsonObject.GetObjectValue("choice");
            JsonObject currencyObjectValue = jsonObject.GetObjectValue("currency");
            JsonObject dateTimeObjectValue = jsonObject.GetObjectValue("dateTime");
            JsonObject geolocationObjectValue = jsonObject.GetObjectValue("geolocation");
            JsonObject lookupObjectValue = jsonObject.GetObjectValue("lookup");
            JsonObject numberObjectValue = jsonObject.GetObjectValue("number");
            JsonObject personOrGroupObjectValue = jsonObject.GetObjectValue("personOrGroup");
            JsonObject textObjectValue = jsonObject.GetObjectValue("text");

            if (booleanObjectValue != null)
            {
                // Boolean and geolocation facets are built without their JSON object, so nothing
                // inside those objects is read.
                this.Column = new BooleanColumn();
            }
            else if (calculatedObjectValue != null)
            {
                this.Column = new CalculatedColumn(calculatedObjectValue);
            }
            else if (choiceObjectValue != null)
            {
                this.Column = new ChoiceColumn(choiceObjectValue);
            }
            else if (currencyObjectValue != null)
            {
                this.Column = new CurrencyColumn(currencyObjectValue);
            }
            else if (dateTimeObjectValue != null)
            {
                this.Column = new DateTimeColumn(dateTimeObjectValue);
            }
            else if (geolocationObjectValue != null)
            {
                this.Column = new GeolocationColumn();
            }
            else if (lookupObjectValue != null)
            {
                this.Column = new LookupColumn(lookupObjectValue);
            }
            else if (numberObjectValue != null)
            {
                this.Column = new NumberColumn(numberObjectValue);
            }
            else if (personOrGroupObjectValue != null)
            {
                this.Column = new PersonOrGroupColumn(personOrGroupObjectValue);
            }
            else if (textObjectValue != null)
            {
                this.Column = new TextColumn(textObjectValue);
            }
        }

        /// <summary>
        /// Builds the body for creating a definition: null strings are left out, every flag is
        /// always written, and the facet key follows Column's subtype. Example: with only
        /// DisplayName "Due" set, the result is
        /// {"displayName":"Due","enforceUniqueValues":false,"hidden":false,"indexed":false,"readOnly":false,"required":false}.
        /// </summary>
        public string ToCreateJson()
        {
            string result = "{";

            if (ColumnGroup != null)
            {
                result += String.Format("\"columnGroup\":\"{0}\",", EscapeJson(ColumnGroup));
            }
            if (Description != null)
            {
                result += String.Format("\"description\":\"{0}\",", EscapeJson(Description));
            }
            if (DisplayName != null)
            {
                result += String.Format("\"displayName\":\"{0}\",", EscapeJson(DisplayName));
            }

            // bool.ToString gives "True" or "False"; lowering it yields the JSON literals true and
            // false.
            result += String.Format("\"enforceUniqueValues\":{0},", EnforceUniqueValues.ToString().ToLower());
            result += String.Format("\"hidden\":{0},", Hidden.ToString().ToLower());
            result += String.Format("\"indexed\":{0},", Indexed.ToString().ToLower());

            if (Name != null)
            {
                result += String.Format("\"name\":\"{0}\",", EscapeJson(Name));
            }
            result += String.Format("\"readOnly\":{0},", ReadOnly.ToString().ToLower());
            result += String.Format("\"required\":{0},", Required.ToString().ToLower());

            if (DefaultValue != null)
            {
                result += String.Format("\"defaultValue\":{0},", DefaultValue.ToCreateJson());
            }

            // A Column whose subtype is not in this chain adds nothing, so the facet is left out
            // of the JSON.
            if (this.Column != null)
            {
                if (this.Column is BooleanColumn)
                {
                    result += String.Format("\"boolean\":{0},", this.Column.ToCreateJson());
                }
                else if(this.Column is CalculatedColumn)
                {
                    result += String.Format("\"calculated\":{0},", this.Column.ToCreateJson());
                }
                else if(this.Column is ChoiceColumn)
                {
                    result += String.Format("\"choice\":{0},", this.Column.ToCreateJson());
                }
                else if (this.Column is CurrencyColumn)
                {
                    result += String.Format("\"currency\":{0},", this.Column.ToCreateJson());
                }
                else if (this.Column is DateTimeColumn)
                {
                    result += String.Format("\"dateTime\":{0},", this.Column.ToCreateJson());
                }
                else if (this.Column is GeolocationColumn)
                {
                    result += String.Format("\"geolocation\":{0},", this.Column.ToCreateJson());
                }
                else if (this.Column is LookupColumn)
                {
                    result += String.Format("\"lookup\":{0},", this.Column.ToCreateJson());
                }
                else if (this.Column is NumberColumn)
                {
                    result += String.Format("\"number\":{0},", this.Column.ToCreateJson());
                }
                else if (this.Column is PersonOrGroupColumn)
                {
                    result += String.Format("\"personOrGroup\":{0},", this.Column.ToCreateJson());
                }
                else if (this.Column is TextColumn)
                {
                    result += String.Format("\"text\":{0},", this.Column.ToCreateJson());
                }
            }

            // Every pair ends with a comma, so trimming removes the last one before the brace
            // closes, e.g. ...,"required":false, becomes ...,"required":false}.
            result = result.TrimEnd(new char[] { ',' });
            result += "}";

            return result;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// propertyNames selects the keys to write. Null or empty means every non-null string,
        /// default value and facet plus all five flags. A non-empty list means exactly the named
        /// keys, matched by Contains against the exact camelCase key, with unknown names ignored.
        /// Example: ["displayName"] with DisplayName null gives {"displayName":""}, because
        /// EscapeJson turns null into an empty string.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // Replacing null with an empty list lets every check below treat null and empty the
            // same way.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }
            
            string result = "{";

            if (propertyNames.Contains("columnGroup") || (propertyNames.Count == 0 && ColumnGroup != null))
            {
                result += String.Format("\"columnGroup\":\"{0}\",", EscapeJson(ColumnGroup));
            }
            if (propertyNames.Contains("description") || (propertyNames.Count == 0 && Description != null))
            {
                result += String.Format("\"description\":\"{0}\",", EscapeJson(Description));
            }
            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                result += String.Format("\"displayName\":\"{0}\",", EscapeJson(DisplayName));
            }
            // The flags have no null state, so in full-update mode they are always written, just
            // as on create.
            if (propertyNames.Contains("enforceUniqueValues") || propertyNames.Count == 0)
            {
                result += String.Format("\"enforceUniqueValues\":{0},", EnforceUniqueValues.ToString().ToLower());
            }
            if (propertyNames.Contains("hidden") || propertyNames.Count == 0)
            {
                result += String.Format("\"hidden\":{0},", Hidden.ToString().ToLower());
            }
            if (propertyNames.Contains("indexed") || propertyNames.Count == 0)
            {
                result += String.Format("\"indexed\":{0},", Indexed.ToString().ToLower());
            }
            if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
            {
                result += String.Format("\"name\":\"{0}\",", EscapeJson(Name));
            }
            if (propertyNames.Contains("readOnly") || propertyNames.Count == 0)
            {
                result += String.Format("\"readOnly\":{0},", ReadOnly.ToString().ToLower());
            }
            if (propertyNames.Contains("required") || propertyNames.Count == 0)
            {
                result += String.Format("\"required\":{0},", Required.ToString().ToLower());
            }
            // Naming defaultValue while DefaultValue is null writes "defaultValue":null.
            if (propertyNames.Contains("defaultValue") || (propertyNames.Count == 0 && DefaultValue != null))
            {
                result += String.Format("\"defaultValue\":{0},", DefaultValue != null ? DefaultValue.ToUpdateJson() : "null");
            }
            // A facet is written only when Column's subtype matches the named key, so naming
            // "text" while Column is a ChoiceColumn writes nothing for it. The facet's
            // parameterless ToUpdateJson is called, so the facet is sent whole whatever the list
            // contains.
            if (this.Column != null)
            {
                if (this.Column is BooleanColumn)
                {
                    if (propertyNames.Contains("boolean") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"boolean\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is CalculatedColumn)
                {
                    if (propertyNames.Contains("calculated") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"calculated\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is ChoiceColumn)
                {
                    if (propertyNames.Contains("choice") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"choice\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is CurrencyColumn)
                {
                    if (propertyNames.Contains("currency") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"currency\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is DateTimeColumn)
                {
                    if (propertyNames.Contains("dateTime") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"dateTime\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is GeolocationColumn)
                {
                    if (propertyNames.Contains("geolocation") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"geolocation\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is LookupColumn)
                {
                    if (propertyNames.Contains("lookup") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"lookup\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is NumberColumn)
                {
                    if (propertyNames.Contains("number") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"number\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is PersonOrGroupColumn)
                {
                    if (propertyNames.Contains("personOrGroup") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"personOrGroup\":{0},", this.Column.ToUpdateJson());
                    }
                }
                else if (this.Column is TextColumn)
                {
                    if (propertyNames.Contains("text") || (propertyNames.Count == 0 && Column != null))
                    {
                        result += String.Format("\"text\":{0},", this.Column.ToUpdateJson());
                    }
                }
            }

            // If no key qualified, which can happen only with a non-empty list naming nothing that
            // matches, "{" and "}" combine to "{}".
            result = result.TrimEnd(new char[] { ',' });
            result += "}";

            return result;
        }

        /// <summary>
        /// Escapes a value for use inside a JSON string literal; the caller adds the surrounding
        /// quotes. Null yields an empty string, not JSON null.
        /// </summary>
        private static string EscapeJson(string value)
        {
            if (value == null)
            {
                return "";
            }

            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append(String.Format("\\u{0:x4}", (int)c));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns DisplayName, which is null if it was never set.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
