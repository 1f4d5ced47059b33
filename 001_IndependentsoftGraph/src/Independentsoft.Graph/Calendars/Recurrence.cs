/*
 * Combines a recurrence pattern with a recurrence range and serializes both for create and update
 * requests. Create JSON omits any part that is null. Update JSON either includes every non-null
 * part or only the parts named by the caller. The nested objects write their own JSON through the
 * ICreatable and IUpdatable interfaces, through JsonWriter.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class Recurrence : ICreatable, IUpdatable
    {
        public RecurrencePattern Pattern;
        public RecurrenceRange Range;

        public Recurrence()
        {
        }

        public Recurrence(RecurrencePattern pattern, RecurrenceRange range)
        {
            Pattern = pattern;
            Range = range;
        }

        /// <summary>
        /// Each part is built only when its key is present, so either one can remain null.
        /// </summary>
        internal Recurrence(JsonObject jsonObject)
        {
            JsonObject patternJsonObject = jsonObject.GetObjectValue("pattern");
            if (patternJsonObject != null)
            {
                Pattern = new RecurrencePattern(patternJsonObject);
            }

            JsonObject rangeJsonObject = jsonObject.GetObjectValue("range");
            if (rangeJsonObject != null)
            {
                Range = new RecurrenceRange(rangeJsonObject);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (Pattern != null)
            {
                json += JsonWriter.CreatableProperty("pattern", ((ICreatable)Pattern));
            }

            if (Range != null)
            {
                json += JsonWriter.CreatableProperty("range", ((ICreatable)Range));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Null is treated like an empty list, and an empty list means "send every part that is
        /// set". A non-empty list sends exactly the named parts. For example, ["range"] sends range
        /// even when Range is null and omits pattern even when it is set. Names are matched
        /// case-sensitively.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("pattern") || ((propertyNames.Count == 0 && Pattern != null)))
            {
                json += JsonWriter.UpdatableProperty("pattern", ((IUpdatable)Pattern));
            }

            if (propertyNames.Contains("range") || ((propertyNames.Count == 0 && Range != null)))
            {
                json += JsonWriter.UpdatableProperty("range", ((IUpdatable)Range));
            }

            // Removes the comma left after the last written property; if nothing was written, the
            // result is "{}".
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        /// <summary>
        /// When Pattern is null, object.ToString returns the type's full name.
        /// </summary>
        public override string ToString()
        {
            if (Pattern != null)
            {
                return Pattern.ToString();
            }

            return base.ToString();
        }
    }
}
