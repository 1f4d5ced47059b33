/*
 * Holds the span over which a recurrence repeats and serializes it for create and update requests.
 * Unset values are marked by defaults: DateTime.MinValue for dates, zero or less for the
 * occurrence count, and NoEnd for the type. ToCreateJson skips unset values but always writes the
 * type. ToUpdateJson either sends every value that is set or only the properties the caller names.
 * Enum strings go through EnumStrings in both directions.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Independentsoft.Graph.Calendars
{
    public class RecurrenceRange : ICreatable, IUpdatable
    {
        /// <summary>
        /// A date equal to DateTime.MinValue, the field's default, counts as unset and is never
        /// written unless named in an update.
        /// </summary>
        public DateTime EndDate;
        public int NumberOfOccurrences;
        public string RecurrenceTimeZone;
        public DateTime StartDate;
        /// <summary>
        /// NoEnd is the default and is kept when the JSON has no type string.
        /// </summary>
        public RecurrenceRangeType Type = RecurrenceRangeType.NoEnd;

        public RecurrenceRange()
        {
        }

        internal RecurrenceRange(JsonObject jsonObject)
        {
            EndDate = jsonObject.GetDateTimeValue("endDate");
            NumberOfOccurrences = jsonObject.GetIntValue("numberOfOccurrences");
            RecurrenceTimeZone = jsonObject.GetStringValue("recurrenceTimeZone");
            StartDate = jsonObject.GetDateTimeValue("startDate");

            string type = jsonObject.GetStringValue("type");
            if (type != null)
            {
                Type = EnumStrings.ParseRecurrenceRangeType(type);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            // Only dates later than MinValue are written, so a default-constructed range writes no
            // dates.
            if (EndDate.CompareTo(DateTime.MinValue) > 0)
            {
                json += JsonWriter.CreateDateTimeProperty("endDate", EndDate, false);
            }

            // Zero or negative counts are omitted.
            if (NumberOfOccurrences > 0)
            {
                json += JsonWriter.CreateIntProperty("numberOfOccurrences", NumberOfOccurrences);
            }

            if (!string.IsNullOrEmpty(RecurrenceTimeZone))
            {
                json += JsonWriter.CreateStringProperty("recurrenceTimeZone", RecurrenceTimeZone);
            }

            if (StartDate.CompareTo(DateTime.MinValue) > 0)
            {
                json += JsonWriter.CreateDateTimeProperty("startDate", StartDate, false);
            }

            // The type is always written, so a new range creates as {"type":...} with the NoEnd
            // string.
            json += JsonWriter.CreateStringProperty("type", EnumStrings.FormatRecurrenceRangeType(Type));

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Selection works as in Recurrence: null or empty means "send every set value", otherwise
        /// only the named keys, set or not. Two rules differ from ToCreateJson. First, an empty but
        /// non-null time zone is sent here. Second, type is sent only when it is not NoEnd.
        /// Example: with only StartDate set, create JSON holds startDate and type, while update
        /// JSON holds only startDate.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("endDate") || ((propertyNames.Count == 0 && EndDate.CompareTo(DateTime.MinValue) > 0)))
            {
                json += JsonWriter.UpdateDateTimeProperty("endDate", EndDate, false);
            }

            if (propertyNames.Contains("numberOfOccurrences") || ((propertyNames.Count == 0 && NumberOfOccurrences > 0)))
            {
                json += JsonWriter.UpdateIntProperty("numberOfOccurrences", NumberOfOccurrences);
            }

            if (propertyNames.Contains("recurrenceTimeZone") || ((propertyNames.Count == 0 && RecurrenceTimeZone != null)))
            {
                json += JsonWriter.UpdateStringProperty("recurrenceTimeZone", RecurrenceTimeZone);
            }

            if (propertyNames.Contains("startDate") || ((propertyNames.Count == 0 && StartDate.CompareTo(DateTime.MinValue) > 0)))
            {
                json += JsonWriter.UpdateDateTimeProperty("startDate", StartDate, false);
            }

            if (propertyNames.Contains("type") || ((propertyNames.Count == 0 && Type != RecurrenceRangeType.NoEnd)))
            {
                json += JsonWriter.UpdateStringProperty("type", EnumStrings.FormatRecurrenceRangeType(Type));
            }

            // Removes the comma after the last property; with nothing selected, the result is
            // "{}".
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
