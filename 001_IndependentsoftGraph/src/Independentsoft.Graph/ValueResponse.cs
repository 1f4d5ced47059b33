using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// A collection response: the items of its "value" array.
    /// </summary>
    public class ValueResponse<T>
    {
        private readonly IList<T> value = new List<T>();

        public IList<T> Value
        {
            get { return value; }
        }

        public ValueResponse()
        {
        }

        internal ValueResponse(JsonObject jsonObject)
        {
            foreach (JsonValue item in jsonObject.GetArrayValues("value"))
            {
                value.Add(JsonUtility.FromJsonObject<T>((JsonObject)item));
            }
        }
    }
}
