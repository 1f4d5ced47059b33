/*
 * Holds one message header as a name/value pair and turns it into JSON request bodies by joining
 * strings from JsonWriter. Instances come from the public constructors or, internally, from the
 * "name" and "value" entries of a parsed JsonObject. ToCreateJson builds a creation body, and the
 * ToUpdateJson overloads write either the listed properties or every non-null one.
 */
using Independentsoft.Graph;
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    /// <summary>
    /// Specifies an Internet message header.
    /// </summary>
    public class InternetMessageHeader : ICreatable, IUpdatable
    {
        /// <summary>
        /// Gets or sets message header name.
        /// </summary>
        public string Name;

        /// <summary>
        /// Gets or sets message header value.
        /// </summary>
        public string Value;

        public InternetMessageHeader()
        { 
        
        }

        public InternetMessageHeader(string name, string value)
        {
            Name = name;
            Value = value;
        }

        internal InternetMessageHeader(JsonObject jsonObject)
        {
            Name = jsonObject.GetStringValue("name");
            Value = jsonObject.GetStringValue("value");
        }

        public string ToCreateJson()
        {
            string json = "{";

            // Value sits inside the Name check, so a header with a null Name gives "{}" even when
            // Value is set.
            if (Name != null)
            {
                json += JsonWriter.CreateStringProperty("name", Name);

                if (Value != null)
                {
                    json += JsonWriter.CreateStringProperty("value", Value);
                }
            }

            // Trailing commas are stripped so the last written property is followed directly by
            // the closing brace.
            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            // The null list becomes empty in the overload, so this writes every non-null field.
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // A listed name is written even when its field is null. Only with an empty list are
            // fields chosen by being non-null, so ["value"] writes value and skips name.
            if (propertyNames.Contains("name") || ((propertyNames.Count == 0) && Name != null))
            {
                json += JsonWriter.UpdateStringProperty("name", Name);
            }

            if (propertyNames.Contains("value") || ((propertyNames.Count == 0) && Value != null))
            {
                json += JsonWriter.UpdateStringProperty("value", Value);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns a string that represents the current Header object.
        /// </summary>
        /// <returns>A string that represents the current Header object.</returns>
        public override string ToString()
        {
            return Name + ":" + Value;
        }
    }
}
