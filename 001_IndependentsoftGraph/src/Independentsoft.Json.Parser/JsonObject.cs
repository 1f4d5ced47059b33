using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents JSON object value.
    /// </summary>
    public class JsonObject : JsonValue
    {
        IList<Member> members = new List<Member>();

        /// <summary>
        /// 	Default initializer.
        /// </summary>
        public JsonObject()
        {

        }

        /// <summary>
        /// 	The object members.
        /// </summary>
        public IList<Member> Members
        {
            get { return members; }
        }

        /// <summary>
        /// 	Returns double value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public double GetDoubleValue(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonNumber)
                {
                    return ((JsonNumber)value).ToDouble();
                }
            }

            return 0;
        }

        /// <summary>
        /// 	Returns float value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public float GetFloatValue(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonNumber)
                {
                    return ((JsonNumber)value).ToFloat();
                }
            }

            return 0;
        }

        /// <summary>
        /// 	Returns long value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public long GetLongValue(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonNumber)
                {
                    return ((JsonNumber)value).ToLong();
                }
            }

            return 0;
        }

        /// <summary>
        /// 	Returns integer value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public int GetIntValue(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonNumber)
                {
                    return ((JsonNumber)value).ToInteger();
                }
            }

            return 0;
        }

        /// <summary>
        /// 	Returns string value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public string GetStringValue(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonString)
                {
                    return ((JsonString)value).Value;
                }
            }

            return null;
        }

        /// <summary>
        /// 	Returns boolean value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public bool GetBooleanValue(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonBoolean)
                {
                    return ((JsonBoolean)value).Value;
                }
            }

            return false;
        }

        /// <summary>
        /// 	Returns DateTime value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public DateTime GetDateTimeValue(string name)
        {
            DateTime value = DateTime.MinValue;

            JsonValue jsonValue = GetValue(name);

            if (jsonValue != null)
            {
                if (jsonValue is JsonString)
                {
                    JsonString text = (JsonString)jsonValue;

                    if (text != null)
                    {
                        if (text.Value != null)
                        {
                            try
                            {
                                value = DateTime.Parse(text.Value, CultureInfo.InvariantCulture);
                            }
                            catch (FormatException)
                            {

                            }
                        }
                    }
                }
            }

            return value;
        }

        /// <summary>
        /// 	Returns object value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public JsonObject GetObjectValue(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonObject)
                {
                    return (JsonObject)value;
                }
            }

            return null;
        }

        /// <summary>
        /// 	Returns value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public JsonValue GetValue(string name)
        {
            for (int i = 0; i < members.Count; i++)
            {
                if (members[i].Name == name)
                {
                    return members[i].Value;
                }
            }

            return null;
        }

        /// <summary>
        /// 	Returns value for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public JsonValue this[string name]
        {
            get { return GetValue(name); }
        }

        /// <summary>
        /// 	Returns true if the object has a member with the provided name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public bool Any(string name)
        {
            return GetValue(name) != null;
        }

        /// <summary>
        /// 	Returns string array values for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public IList<string> GetStringArrayValues(string name)
        {
            IList<JsonValue> values = GetArrayValues(name);

            IList<string> returnValues = new List<string>();

            for (int i = 0; i < values.Count; i++)
            {
                if (values[i] != null)
                {
                    if (values[i] is JsonString)
                    {
                        JsonString text = (JsonString)values[i];
                        returnValues.Add(text.Value);
                    }
                }
            }

            return returnValues;
        }

        /// <summary>
        /// 	Returns all array values for provided property name.
        /// </summary>
        /// <param name="name">The member name.</param>
        public IList<JsonValue> GetArrayValues(string name)
        {
            JsonValue value = GetValue(name);

            if (value != null)
            {
                if (value is JsonArray)
                {
                    return ((JsonArray)value).Values;
                }
            }

            return new List<JsonValue>();
        }

        public override string ToString()
        {
            string value = "";

            value += "{";

            for (int i = 0; i < members.Count; i++)
            {
                value += members[i].ToString();

                if (i < members.Count - 1)
                {
                    value += ",";
                }
            }

            value += "}";

            return value;
        }

        public override int GetHashCode()
        {
            return (int)members.GetHashCode();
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

            if (GetType() != obj.GetType())
            {
                return false;
            }

            JsonObject other = (JsonObject)obj;

            return members.Equals(other.members);
        }
    }
}
