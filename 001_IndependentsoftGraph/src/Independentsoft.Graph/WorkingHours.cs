using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// The days of the week and hours in a time zone that a user works.
    /// </summary>
    public class WorkingHours : ICreatable, IUpdatable
    {
        public string StartTime;
        public string EndTime;
        public TimeZoneBase TimeZone;

        public IList<DayOfWeek> DaysOfWeek
        {
            get
            {
                return daysOfWeek;
            }
        }

        private readonly IList<DayOfWeek> daysOfWeek = new List<DayOfWeek>();

        public WorkingHours()
        {
        }

        internal WorkingHours(JsonObject jsonObject)
        {
            foreach (string day in jsonObject.GetStringArrayValues("daysOfWeek"))
            {
                daysOfWeek.Add(EnumStrings.ParseDayOfWeek(day));
            }

            StartTime = jsonObject.GetStringValue("startTime");
            EndTime = jsonObject.GetStringValue("endTime");

            JsonObject timeZone = jsonObject.GetObjectValue("timeZone");

            if (timeZone != null)
            {
                TimeZone = new TimeZoneBase(timeZone);
            }
        }

        public string ToCreateJson()
        {
            return ToUpdateJson(null);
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

            if (propertyNames.Contains("daysOfWeek") || (propertyNames.Count == 0 && DaysOfWeek.Count > 0))
            {
                IList<string> days = new List<string>();

                foreach (DayOfWeek day in DaysOfWeek)
                {
                    days.Add(EnumStrings.FormatDayOfWeek(day));
                }

                json += JsonWriter.StringListProperty("daysOfWeek", days);
            }

            if (propertyNames.Contains("startTime") || (propertyNames.Count == 0 && StartTime != null))
            {
                json += JsonWriter.StringProperty("startTime", StartTime);
            }

            if (propertyNames.Contains("endTime") || (propertyNames.Count == 0 && EndTime != null))
            {
                json += JsonWriter.StringProperty("endTime", EndTime);
            }

            if (propertyNames.Contains("timeZone") || (propertyNames.Count == 0 && TimeZone != null))
            {
                json += JsonWriter.UpdatableProperty("timeZone", TimeZone);
            }

            return json.TrimEnd(',') + "}";
        }
    }
}
