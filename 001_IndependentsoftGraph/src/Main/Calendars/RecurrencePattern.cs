using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class RecurrencePattern : ICreatable, IUpdatable
    {
        private readonly IList<DayOfWeek> daysOfWeek = new List<DayOfWeek>();
        public DayOfWeek FirstDayOfWeek = DayOfWeek.None;
        public DayOfWeekIndex DayIndex = DayOfWeekIndex.None;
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
                DaysOfWeek.Add(Converter.ToDayOfWeek(item));
            }

            string day = jsonObject.GetStringValue("firstDayOfWeek");
            if (day != null)
            {
                FirstDayOfWeek = Converter.ToDayOfWeek(day);
            }

            string index = jsonObject.GetStringValue("index");
            if (index != null)
            {
                DayIndex = Converter.ToDayOfWeekIndex(index);
            }

            Interval = jsonObject.GetIntValue("interval");

            int month = jsonObject.GetIntValue("month");
            if (month != 0)
            {
                Month = Converter.ToMonth(month);
            }

            string type = jsonObject.GetStringValue("type");
            if (type != null)
            {
                Type = Converter.ToRecurrencePatternType(type);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (DayOfMonth > 0)
            {
                json += JsonHelper.ToCreateJson("dayOfMonth", DayOfMonth);
            }

            if (DaysOfWeek.Count > 0)
            {
                json += JsonHelper.ToCreateJson("daysOfWeek", ToStringCollection(DaysOfWeek));
            }

            if (FirstDayOfWeek != DayOfWeek.None)
            {
                json += JsonHelper.ToCreateJson("firstDayOfWeek", Converter.ToString(FirstDayOfWeek));
            }

            if (DayIndex != DayOfWeekIndex.None)
            {
                json += JsonHelper.ToCreateJson("index", Converter.ToString(DayIndex));
            }

            if (Interval > 0)
            {
                json += JsonHelper.ToCreateJson("interval", Interval);
            }

            if (Month != Month.None)
            {
                json += JsonHelper.ToCreateJson("month", Converter.ToString(Month));
            }

            json += JsonHelper.ToCreateJson("type", Converter.ToString(Type));

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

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

            string json = "{";

            if (propertyNames.Contains("dayOfMonth") || ((propertyNames.Count == 0 && DayOfMonth > 0)))
            {
                json += JsonHelper.ToUpdateJson("dayOfMonth", DayOfMonth);
            }

            if (propertyNames.Contains("daysOfWeek") || ((propertyNames.Count == 0 && DaysOfWeek.Count > 0)))
            {
                json += JsonHelper.ToUpdateJson("daysOfWeek", ToStringCollection(DaysOfWeek));
            }

            if (propertyNames.Contains("firstDayOfWeek") || ((propertyNames.Count == 0 && FirstDayOfWeek != DayOfWeek.None)))
            {
                json += JsonHelper.ToUpdateJson("firstDayOfWeek", Converter.ToString(FirstDayOfWeek));
            }

            if (propertyNames.Contains("index") || ((propertyNames.Count == 0 && DayIndex != DayOfWeekIndex.None)))
            {
                json += JsonHelper.ToUpdateJson("index", Converter.ToString(DayIndex));
            }

            if (propertyNames.Contains("interval") || ((propertyNames.Count == 0 && Interval > 0)))
            {
                json += JsonHelper.ToUpdateJson("interval", Interval);
            }

            if (propertyNames.Contains("month") || ((propertyNames.Count == 0 && Month != Month.None)))
            {
                json += JsonHelper.ToUpdateJson("month", Converter.ToString(Month));
            }

            if (propertyNames.Contains("type") || propertyNames.Count == 0)
            {
                json += JsonHelper.ToUpdateJson("type", Converter.ToString(Type));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return Type.ToString();
        }

        private IList<string> ToStringCollection(IList<DayOfWeek> items)
        {
            IList<string> strings = new List<string>();

            foreach (DayOfWeek dayOfWeek in items)
            {
                strings.Add(Converter.ToString(dayOfWeek));
            }

            return strings;
        }
    }
}
