/*
 * Carries a time zone name and converts it to create and update JSON. The JSON constructor reads
 * only the name property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class TimeZoneBase : ICreatable, IUpdatable
    {
        public string      Name;

        public TimeZoneBase()
        {

        }

        internal TimeZoneBase(JsonObject jsonValue)
        {
            Name                   = jsonValue.GetStringValue("name");
        }

        public string ToCreateJson()
        {
            string item = "{";
         
            // A null name produces an empty object, {}.
            if (Name != null)
            {
                item = item + JsonWriter.CreateStringProperty("name", Name);
            }

            item = item.TrimEnd(',');
            item = item + "}";

            return item;
        }

        /// <summary>
        /// Passing null selects the set-properties-only mode of the overload below.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string item = "{";
 
            // With no names given, name is written only when it is set. When the list contains
            // name, it is written even if null, and a list without it yields {}.
            if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
            {
                item = item + JsonWriter.UpdateStringProperty("name", Name);
            }

            item = item.TrimEnd(',');
            item = item + "}";

            return item;
        }
    }
}
