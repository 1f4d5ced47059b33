using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// The DaylightTimeZoneOffset shows the date to start daylight saving time (base offset + daylight bias), as opposed to the date to end daylight 
    /// saving time (base offset alone). 
    /// Unless specified, all values are relative to the client for relative date and time representations (such as daylight change dates and times after an adjustment. 
    /// All the properties of this class are optional. 
    /// If daylight saving time is not observed (and there is no Representation Type), omit this structure and the related daylightTimeZoneOffset property.
    ///</summary>
	public class DaylightTimeZoneOffset : ICreatable, IUpdatable
    {
        /// <summary>
        /// The time at which the daylight change begins.
        ///</summary>
		public Time Time;

        /// <summary>
        /// The day within the week that a time zone change occurs, for example, the second Monday of a month. 
        /// Please note that a value of 5 refers to the last occurrence of the day of the week in the month.
        ///</summary>
		public int DayOccurrence;

        /// <summary>
        /// The day of the week on which the time zone change occurs.
        ///</summary>
		public DayOfWeek DayOfWeek = DayOfWeek.None;

        /// <summary>
        /// The month of the year.
        ///</summary>
		public int Month;

        /// <summary>
        /// The year.
        ///</summary>
		public int Year;

        /// <summary>
        /// An extra bias to apply from standard time change over to daylight saving time change, for example, -60 minutes. 
        /// All times for the itemhandled using this time zone change rule are adjusted using the base offset and this offset.
        ///</summary>
		public int DaylightBias;

		public DaylightTimeZoneOffset()
        {
        }

        internal DaylightTimeZoneOffset(JsonObject node)
        {
            string t = node.GetStringValue("time");
            if (t != null)
            {
                Time = new Time(t);
            }

            DayOccurrence = node.GetIntValue("dayOccurrence");

            string d = node.GetStringValue("dayOfWeek");

            if (d != null)
            {
                DayOfWeek = EnumStrings.ParseDayOfWeek(d);
            }

            Month = node.GetIntValue("month");
            Year = node.GetIntValue("year");
            DaylightBias = node.GetIntValue("daylightBias");
        }

		public string ToCreateJson()
        {
            string json = "{";

            if (Time != null)
            {
                json = json + JsonWriter.StringProperty("time", Time.ToString());
            }

            if (DayOccurrence > 0)
            {
                json = json + JsonWriter.IntProperty("dayOccurrence", DayOccurrence);
            }

            if (DayOfWeek != DayOfWeek.None)
            {
                json = json + JsonWriter.StringProperty("dayOfWeek", EnumStrings.FormatDayOfWeek(DayOfWeek));
            }

            if (Month > 0)
            {
                json = json + JsonWriter.IntProperty("month", Month);
            }

            if (Year > 0)
            {
                json = json + JsonWriter.IntProperty("year", Year);
            }

            if (DaylightBias != 0)
            {
                json = json + JsonWriter.IntProperty("daylightBias", DaylightBias);
            }

            json = json.TrimEnd(new char[] { ',' });

            json = json + "}";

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

            if (propertyNames.Contains("time") || (propertyNames.Count == 0 && Time != null))
            {
                json = json + JsonWriter.StringProperty("time", Time != null ? Time.ToString() : null);
            }

            if (propertyNames.Contains("dayOccurrence") || (propertyNames.Count == 0 && DayOccurrence > 0))
            {
                json = json + JsonWriter.IntProperty("dayOccurrence", DayOccurrence);
            }

            if (propertyNames.Contains("dayOfWeek") || (propertyNames.Count == 0 && DayOfWeek != DayOfWeek.None))
            {
                json = json + JsonWriter.StringProperty("dayOfWeek", EnumStrings.FormatDayOfWeek(DayOfWeek));
            }

            if (propertyNames.Contains("month") || (propertyNames.Count == 0 && Month > 0))
            {
                json = json + JsonWriter.IntProperty("month", Month);
            }

            if (propertyNames.Contains("year") || (propertyNames.Count == 0 && Year > 0))
            {
                json = json + JsonWriter.IntProperty("year", Year);
            }

            if (propertyNames.Contains("daylightBias") || (propertyNames.Count == 0 && DaylightBias != 0))
            {
                json = json + JsonWriter.IntProperty("daylightBias", DaylightBias);
            }

            json = json.TrimEnd(new char[] { ',' });

            json = json + "}";

            return json;
        }
    }
}
