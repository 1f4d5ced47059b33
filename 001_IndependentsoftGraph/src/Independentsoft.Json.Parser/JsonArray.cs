/*
 * Holds a JSON array as an ordered, mutable list of JsonValue items. It writes the array back as
 * text by calling each element's own ToString, so nested arrays and objects are written out
 * recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents JSON array value.
    /// </summary>
    public class JsonArray : JsonValue
    {
        /// <summary>
        /// The list is created once and only exposed through Values, so callers fill the array by
        /// adding to that same list.
        /// </summary>
        IList<JsonValue> values = new List<JsonValue>();

        /// <summary>
        /// 	Default initializer.
        /// </summary>
        public JsonArray()
        {

        }

        /// <summary>
        /// 	The array values.
        /// </summary>
        public IList<JsonValue> Values
        {
            get { return values; }
        }

        public override string ToString()
        {
            string value = "";

            value += "[";

            for (int i = 0; i < values.Count; i++)
            {
                value += values[i].ToString();

                // A comma goes only between items: with three values, commas follow indexes 0 and
                // 1, giving [a,b,c], and an empty list gives [].
                if (i < values.Count - 1)
                {
                    value += ",";
                }
            }

            value += "]";

            return value;
        }

        public override int GetHashCode()
        {
            return (int)values.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if ((object)this == obj)
            {
                return true;
            }

            if (obj == null)
            {
                return false;
            }

            // The exact runtime type is compared, so an instance of a subclass never equals a
            // plain JsonArray.
            if (GetType() != obj.GetType())
            {
                return false;
            }

            JsonArray other = (JsonArray)obj;

            return values.Equals(other.values);
        }
    }
}
