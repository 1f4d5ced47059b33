using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// Turns request objects into JSON text and JSON text into model objects (through their JsonObject constructors).
    /// </summary>
    internal static class JsonUtility
    {
        public static string Serialize(object value)
        {
            if (value is ICreatable)
            {
                return ((ICreatable)value).ToCreateJson();
            }

            if (value is IEnumerable<string>)
            {
                string json = "";

                foreach (string item in (IEnumerable<string>)value)
                {
                    json += "\"" + JsonWriter.EscapeJson(item) + "\",";
                }

                return "[" + json.TrimEnd(',') + "]";
            }

            throw new ArgumentException("The value can't be written as JSON.", "value");
        }

        public static T Deserialize<T>(string text)
        {
            JsonObject jsonObject = (JsonObject)new JsonParser(new StringReader(text)).Parse();

            return FromJsonObject<T>(jsonObject);
        }

        internal static T FromJsonObject<T>(JsonObject jsonObject)
        {
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { jsonObject }, null);
        }
    }
}
