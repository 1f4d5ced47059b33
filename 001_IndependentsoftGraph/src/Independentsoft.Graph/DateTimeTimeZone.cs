using System;
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    /// <summary>
    /// The dateTime contained in a dateTimeTimeZone resource is in the format YYYY-MM-DDTHH:mm:ss.sssssss. 
    /// The fractional seconds are always seven digits.
    /// If there aren't enough actual fractional seconds to fill seven digits, then zeros are added on the end. 
    /// The time zone is specified separately. 
    /// This format is based on the ISO 8601 standard.
    ///
    /// The purpose of this format is to allow users to specify event dates and times in their own time zones. 
    /// Mapping it to DateTimeOffset might lose the original time zone information, depending on how it's used.
    ///</summary>
	public class DateTimeTimeZone : ICreatable, IUpdatable
    {
        /// <summary>
        /// A DateTime value.
        /// </summary>
		public DateTime Time;

        /// <summary>
        /// The time zone the DateTime is specified in, as follows: On input, this specifies the time zone that DateTime is specified in. 
        /// The time zone name must be from the time zone names retrieved from the dateTimeZones property of the regionalAndOnlineMeetingSettings resource. 
        /// The dateTimeZones property should not be modified between ETag changes. 
        /// On output, if a Prefer: outlook.timezone = "{Timezone Name}" is set, this shows the specified time zone.
        ///
        /// On output, if a Prefer: outlook.timezone = "{Timezone Name}" is set, this shows the specified time zone.
        /// For the values of this property, see the Exchange TimeZoneContext.
        /// Exchange does not support the case where dayOccurrence is 0 for the DaylightTimeZoneOffset at the same time the optional month is specified.
        /// </summary>
		public string TimeZoneName = null;

		public DateTimeTimeZone()
        {
        }

		public DateTimeTimeZone(DateTime time)
        {
            Time = time;
        }

		public DateTimeTimeZone(DateTime time, string timeZoneName)
        {
            Time = time;
            TimeZoneName = timeZoneName;
        }

        internal DateTimeTimeZone(JsonObject node)
        {
            Time = node.GetDateTimeValue("dateTime");
            TimeZoneName = node.GetStringValue("timeZone");
        }

		public string ToCreateJson()
        {
            string json = "{";

            if (Time.CompareTo(DateTime.MinValue) > 0)
            {
                json = json + JsonWriter.StringProperty("dateTime", Time.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture));
            }

            if (!string.IsNullOrEmpty(TimeZoneName))
            {
                json = json + JsonWriter.StringProperty("timeZone", TimeZoneName);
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

            if (propertyNames.Contains("dateTime") || (propertyNames.Count == 0 && Time.CompareTo(DateTime.MinValue) > 0))
            {
                json = json + JsonWriter.StringProperty("dateTime", Time.ToString("yyyy-MM-ddTHH:mm:ss.fffffff", CultureInfo.InvariantCulture));
            }

            if (propertyNames.Contains("timeZone") || (propertyNames.Count == 0 && TimeZoneName != null))
            {
                json = json + JsonWriter.StringProperty("timeZone", TimeZoneName);
            }

            json = json.TrimEnd(new char[] { ',' });

            json = json + "}";

            return json;
        }
    }
}
