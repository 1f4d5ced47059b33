/*
 * Describes how a calendar event repeats and converts between that shape and JSON. The internal
 * constructor reads a JSON object, turning strings into enum values and keeping the None defaults
 * where keys are missing. ToCreateJson and ToUpdateJson write back only members that hold a value,
 * with zero and None meaning unset. Day names pass through ToStringCollection on the way out, and
 * ToCreateJson writes Type regardless.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class RecurrencePattern : ICreatable, IUpdatable
    {
        /// <summary>
        /// Readonly with a getter only, so callers fill the pattern by adding to this list rather
        /// than replacing it.
        /// </summary>
        private readonly IList<DayOfWeek> daysOfWeek = new List<DayOfWeek>();
        /// <summary>
        /// None marks a member as unset; the JSON writers skip it unless an update names it.
        /// </summary>
        public DayOfWeek FirstDayOfWeek = DayOfWeek.None;
        public DayOfWeekIndex DayIndex = DayOfWeekIndex.None;
        /// <summary>
        /// DayOfMonth and Interval count as unset at zero or below.
        /// </summary>
        public int DayOfMonth;
        public int Interval;
        public Month Month = Month.None;
        public RecurrencePatternType Type;

        public IList<DayOfWeek> DaysOfWeek
        {
            get { return daysOfWeek; }
        }

        public RecurrencePattern()
        {
        }

        internal RecurrencePattern(JsonObject jsonObject)
        {
            DayOfMonth = jsonObject.GetIntValue("dayOfMonth");
            foreach (string item in jsonObject.GetStringArrayValues("daysOfWeek"))
            {
                DaysOfWeek.Add(EnumStrings.ParseDayOfWeek(item));
            }

            string day = jsonObject.GetStringValue("firstDayOfWeek");
            if (day != null)
            {
                FirstDayOfWeek = EnumStrings.ParseDayOfWeek(day);
            }

            string index = jsonObject.GetStringValue("index");
            if (index != null)
            {
                DayIndex = EnumStrings.ParseDayOfWeekIndex(index);
            }

            Interval = jsonObject.GetIntValue("interval");

            // A month of 0 leaves Month at None instead of being mapped.
            int month = jsonObject.GetIntValue("month");
            if (month != 0)
            {
                Month = EnumStrings.ToMonth(month);
            }

            string type = jsonObject.GetStringValue("type");
            if (type != null)
            {
                Type = GraphEnumMapping.ToRecurrencePatternType(type);
            }
        }

        /// <summary>
        /// Builds the JSON body for creating the pattern, adding a property only when its member
        /// passes the unset check.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            if (DayOfMonth > 0)
            {
                json += JsonWriter.CreateIntProperty("dayOfMonth", DayOfMonth);
            }

            if (DaysOfWeek.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("daysOfWeek", ToStringCollection(DaysOfWeek));
            }

            if (FirstDayOfWeek != DayOfWeek.None)
            {
                json += JsonWriter.CreateStringProperty("firstDayOfWeek", EnumStrings.FormatDayOfWeek(FirstDayOfWeek));
            }

            if (DayIndex != DayOfWeekIndex.None)
            {
                json += JsonWriter.CreateStringProperty("index", EnumStrings.FormatDayOfWeekIndex(DayIndex));
            }

            if (Interval > 0)
            {
                json += JsonWriter.CreateIntProperty("interval", Interval);
            }

            if (Month != Month.None)
            {
                json += JsonWriter.RawProperty("month", EnumStrings.FormatMonth(Month));
            }

            // Type has no unset check, so every create body carries it, even when Type was never
            // assigned.
            json += JsonWriter.CreateStringProperty("type", GraphEnumMapping.ToString(Type));

            // Strips any trailing commas so the object closes cleanly after its last property.
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With a non-empty list, only the named properties are written, using their current values
        /// even when unset; for example ["interval"] with Interval 0 writes interval 0 and nothing
        /// else. With null or an empty list it follows the create rules, writing set members plus
        /// type.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // Null becomes an empty list so the Count == 0 checks below handle both cases.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("dayOfMonth") || ((propertyNames.Count == 0 && DayOfMonth > 0)))
            {
                json += JsonWriter.UpdateIntProperty("dayOfMonth", DayOfMonth);
            }

            if (propertyNames.Contains("daysOfWeek") || ((propertyNames.Count == 0 && DaysOfWeek.Count > 0)))
            {
                json += JsonWriter.UpdateStringListProperty("daysOfWeek", ToStringCollection(DaysOfWeek));
            }

            if (propertyNames.Contains("firstDayOfWeek") || ((propertyNames.Count == 0 && FirstDayOfWeek != DayOfWeek.None)))
            {
                json += JsonWriter.UpdateStringProperty("firstDayOfWeek", EnumStrings.FormatDayOfWeek(FirstDayOfWeek));
            }

            if (propertyNames.Contains("index") || ((propertyNames.Count == 0 && DayIndex != DayOfWeekIndex.None)))
            {
                json += JsonWriter.UpdateStringProperty("index", EnumStrings.FormatDayOfWeekIndex(DayIndex));
            }

            if (propertyNames.Contains("interval") || ((propertyNames.Count == 0 && Interval > 0)))
            {
                json += JsonWriter.UpdateIntProperty("interval", Interval);
            }

            if (propertyNames.Contains("month") || ((propertyNames.Count == 0 && Month != Month.None)))
            {
                json += JsonWriter.RawProperty("month", EnumStrings.FormatMonth(Month));
            }

            // With no names given, type is written unconditionally, matching ToCreateJson.
            if (propertyNames.Contains("type") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateStringProperty("type", GraphEnumMapping.ToString(Type));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return Type.ToString();
        }

        /// <summary>
        /// Maps each day to its JSON string in list order; an empty list gives an empty result.
        /// </summary>
        private IList<string> ToStringCollection(IList<DayOfWeek> items)
        {
            IList<string> strings = new List<string>();

            foreach (DayOfWeek dayOfWeek in items)
            {
                strings.Add(EnumStrings.FormatDayOfWeek(dayOfWeek));
            }

            return strings;
        }
    }
}
