/*
 * Holds the rule for when a time zone switches to standard time (time of day, which occurrence of
 * which weekday, month and year) and converts it between JSON and the model. The JsonObject
 * constructor reads each property. ToCreateJson writes only the properties that hold a value, and
 * ToUpdateJson writes either those same set properties or an explicit list of names. Both writers
 * treat zero and DayOfWeek.None as "unset".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class StandardTimeZoneOffset : ICreatable, IUpdatable
    {
        public Time       Time;
        public int         DayOccurrence;
        /// <summary>
        /// None is the unset marker. Both writers skip dayOfWeek while it stays None, and the JSON
        /// constructor leaves it None when the property is absent.
        /// </summary>
        public DayOfWeek   DayOfWeek = DayOfWeek.None;
        public int         Month;
        public int         Year;

        public StandardTimeZoneOffset()
        {
            
        }

        internal StandardTimeZoneOffset(JsonObject jsonValue)
        {
            string value = jsonValue.GetStringValue("time");

            if (value != null)
            {
                // The time is parsed by position as hh:mm:ss. When it is absent, Time stays null
                // and is left out on write.
                Time = new Time(value);
            }

            DayOccurrence = jsonValue.GetIntValue("dayOccurrence");

            string dayOfWeek = jsonValue.GetStringValue("dayOfWeek");

            if (dayOfWeek != null)
            {
                DayOfWeek = EnumStrings.ParseDayOfWeek(dayOfWeek);
            }

            Month = jsonValue.GetIntValue("month");
            Year  = jsonValue.GetIntValue("year");
        }

        public string ToCreateJson()
        {
            // Properties are appended one after another, and TrimEnd drops any comma left at the
            // end before the brace closes the object, so an offset with nothing set yields {}.
            string item = "{";
            
            if (Time != null)
            {
                item = item + JsonWriter.CreateStringProperty("time", Time.ToString());
            }
            
            if (DayOccurrence > 0)
            {
                item = item + JsonWriter.CreateIntProperty("dayOccurrence", DayOccurrence);
            }

            if (DayOfWeek != DayOfWeek.None)
            {
                item = item + JsonWriter.CreateStringProperty("dayOfWeek", EnumStrings.FormatDayOfWeek(DayOfWeek));
            }

            if (Month > 0)
            {
                item = item + JsonWriter.CreateIntProperty("month", Month);
            }

            if (Year > 0)
            {
                item = item + JsonWriter.CreateIntProperty("year", Year);
            }

            item = item.TrimEnd(',');
            item = item + "}";

            return item;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// A null or empty list means "write every set property". A non-empty list writes exactly
        /// the named ones, even unset values: ["month"] with Month 0 still writes month 0, and
        /// ["time"] with no Time writes null.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string item = "{";
           
            if (propertyNames.Contains("time") || (propertyNames.Count == 0 && Time != null))
            {
                item = item + JsonWriter.UpdateStringProperty("time", Time != null ? Time.ToString() : null);
            }
           
            if (propertyNames.Contains("dayOccurrence") || (propertyNames.Count == 0 && DayOccurrence > 0))
            {
                item = item + JsonWriter.UpdateIntProperty("dayOccurrence", DayOccurrence);
            }
     
            if (propertyNames.Contains("dayOfWeek") || (propertyNames.Count == 0 && DayOfWeek != DayOfWeek.None))
            {
                item = item + JsonWriter.UpdateStringProperty("dayOfWeek", EnumStrings.FormatDayOfWeek(DayOfWeek));
            }
            
            if (propertyNames.Contains("month") || (propertyNames.Count == 0 && Month > 0))
            {
                item = item + JsonWriter.UpdateIntProperty("month", Month);
            }

            if (propertyNames.Contains("year") || (propertyNames.Count == 0 && Year > 0))
            {
                item = item + JsonWriter.UpdateIntProperty("year", Year);
            }

            item = item.TrimEnd(',');
            item = item + "}";

            return item;
        }
    }
}
