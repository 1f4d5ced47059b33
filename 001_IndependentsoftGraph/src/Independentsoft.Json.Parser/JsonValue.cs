using System.Collections.Generic;

namespace Independentsoft.Json.Parser
{
    /// <summary>
    /// 	Represents any JSON value: object, array, string, number, boolean or null.
    /// </summary>
    public abstract class JsonValue
    {
        /// <summary>
        /// 	True for a JSON array.
        /// </summary>
        public bool IsArray
        {
            get { return this is JsonArray; }
        }

        /// <summary>
        /// 	True for a JSON object.
        /// </summary>
        public bool IsObject
        {
            get { return this is JsonObject; }
        }

        /// <summary>
        /// 	The values of a JSON array.
        /// </summary>
        public IList<JsonValue> AsArray()
        {
            return ((JsonArray)this).Values;
        }
    }
}
