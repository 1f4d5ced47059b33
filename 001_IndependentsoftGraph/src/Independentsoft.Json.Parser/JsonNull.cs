/*
 * Represents the JSON null literal as a value with no state that always renders as null.
 */
namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents JSON null value.
    /// </summary>
    public class JsonNull : JsonValue
    {
        /// <summary>
        /// 	Default initializer.
        /// </summary>
        public JsonNull()
        {

        }

        public override string ToString()
        {
            return "null";
        }

        public override int GetHashCode()
        {
            return (int)base.GetHashCode();
        }

        /// <summary>
        /// Only the very same instance counts as equal, which is consistent with the base object
        /// hash used by GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            if ((object)this == obj)
            {
                return true;
            }

            return false;
        }
    }
}
