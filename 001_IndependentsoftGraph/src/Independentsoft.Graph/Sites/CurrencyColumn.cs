/*
 * Carries a currency column's locale and writes it as JSON for create and update requests. Both
 * writers add each entry with a trailing comma, then trim the last comma before closing the brace.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    public class CurrencyColumn : Column
    {
        public string Locale;

        public CurrencyColumn()
        {
        }

        internal CurrencyColumn(JsonObject jsonObject)
        {
            Locale = jsonObject.GetStringValue("locale");
        }

        public override string ToCreateJson()
        {
            string result = "{";
            
            // Example: Locale "en-US" gives {"locale":"en-US"}, while a null Locale gives {}.
            if(Locale != null)
            {
                result += String.Format("\"locale\":\"{0}\",", Locale);
            }

            result = result.TrimEnd(new char[] { ',' });
            result += "}";

            return result;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public override string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is treated like an empty one, meaning every property that is set gets
            // sent.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string result = "{";

            // If "locale" is named, it is written even when Locale is null, as an empty string
            // value. With no names given, only a non-null Locale is written.
            if (propertyNames.Contains("locale") || (propertyNames.Count == 0 && Locale != null))
            {
                result += String.Format("\"locale\":\"{0}\",", Locale);
            }

            result = result.TrimEnd(new char[] { ',' });
            result += "}";

            return result;
        }

        public override string ToString()
        {
            return Locale;
        }
    }
}
