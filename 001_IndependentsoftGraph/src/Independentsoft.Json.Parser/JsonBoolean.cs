/*
 * Wraps one bool as a JSON value. The bool is set only in the constructor and is written as the
 * lowercase JSON literal true or false.
 */
namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents JSON boolean value.
    /// </summary>
    public class JsonBoolean : JsonValue
    {
        bool value;

        /// <summary>
        /// 	Initializing a new boolean value.
        /// </summary>
        /// <param name="value">The boolean value.</param>
        public JsonBoolean(bool value)
        {
            this.value = value;
        }

        /// <summary>
        /// 	The boolean value.
        /// </summary>
        public bool Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            // The literals are spelled out because bool's own ToString gives True or False, which
            // are not valid JSON.
            if (value)
            {
                return "true";
            }

            return "false";
        }

        public override int GetHashCode()
        {
            return (int)value.GetHashCode();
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

            JsonBoolean other = (JsonBoolean)obj;

            // Two separate instances are equal when they hold the same bool, which matches
            // GetHashCode, since it also comes from that bool.
            return value == other.value;
        }
    }
}
