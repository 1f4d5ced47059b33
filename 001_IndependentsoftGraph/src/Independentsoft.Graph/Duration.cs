/*
 * Holds an ISO 8601 duration as separate integer parts plus a sign flag, and converts it both
 * ways. The string constructor splits the text at 'P' and 'T' and peels off each unit letter in
 * turn, filling the private fields through the properties. ToString rebuilds the text from
 * whatever fields are positive. No method normalises or combines units, so the value written is
 * exactly the parts that were set or parsed.
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Each part is stored as given: 90 minutes stays Minutes = 90 and is never carried into hours.
	/// </summary>
	public class Duration
    {
        /// <summary>
        /// The number of years.
        ///</summary>
		public int Years
        {
            get
            {
                return years;
            }
            set
            {
                years = value;
            }
        }

        /// <summary>
        /// The number of months.
        ///</summary>
		public int Months
        {
            get
            {
                return months;
            }
            set
            {
                months = value;
            }
        }

        /// <summary>
        /// The number of days.
        ///</summary>
		public int Days
        {
            get
            {
                return days;
            }
            set
            {
                days = value;
            }
        }

        /// <summary>
        /// The number of hours.
        ///</summary>
		public int Hours
        {
            get
            {
                return hours;
            }
            set
            {
                hours = value;
            }
        }

        /// <summary>
        /// The number of minutes.
        ///</summary>
		public int Minutes
        {
            get
            {
                return minutes;
            }
            set
            {
                minutes = value;
            }
        }

        /// <summary>
        /// The number of seconds.
        ///</summary>
		public int Seconds
        {
            get
            {
                return seconds;
            }
            set
            {
                seconds = value;
            }
        }

        /// <summary>
        /// The number of milliseconds.
        ///</summary>
		public int Milliseconds
        {
            get
            {
                return milliseconds;
            }
            set
            {
                milliseconds = value;
            }
        }

        /// <summary>
        /// Defines if the duration is negative.
        ///</summary>
		public bool IsNegative
        {
            get
            {
                return isNegative;
            }
            // The flag signs the whole duration, not a single part. ToString writes it as a
            // leading "-" unless every part is zero.
            set
            {
                isNegative = value;
            }
        }

		public Duration()
        {
        }

		/// <summary>
		/// No range check applies here: Duration(90) keeps Hours = 90 and ToString gives "PT90H".
		/// </summary>
		public Duration(int hours)
        {
            Hours = hours;
        }

		public Duration(int hours, int minutes)
        {
            Hours = hours;
            Minutes = minutes;
        }

		public Duration(int hours, int minutes, int seconds)
        {
            Hours = hours;
            Minutes = minutes;
            Seconds = seconds;
        }

		public Duration(string duration)
        {
            // A null string leaves every part zero and IsNegative false.
            if (duration != null)
            {
                duration = duration.Trim();

                // The sign is read before 'P' is searched for. So "-5" with no 'P' still sets
                // IsNegative, but no parts are set.
                if (duration.StartsWith("-", StringComparison.Ordinal))
                {
                    IsNegative = true;
                }

                int start = duration.IndexOf('P');

                // Without a 'P' the text is not parsed further, and all parts stay zero.
                if (start == -1)
                {
                    return;
                }

                // Splitting at the first 'T' matters because 'M' means months before it and
                // minutes after it. "P2M" sets Months = 2, while "PT2M" sets Minutes = 2.
                int index = duration.IndexOf('T');

                if (index == -1)
                {
                    string dateSection = duration.Substring(start + 1);

                    int yearsIndex = dateSection.IndexOf("Y", StringComparison.Ordinal);

                    // An index above zero needs at least one character before the letter. After a
                    // match, the unit and its number are cut off so the next search starts past
                    // them. Units must come in Y, M, D order. "P3D1Y" hands "3D1" to int.Parse,
                    // which throws a FormatException.
                    if (yearsIndex > 0)
                    {
                        var yearsValue = dateSection.Substring(0, yearsIndex);

                        if (yearsValue.Length > 0)
                        {
                            Years = int.Parse(yearsValue, CultureInfo.InvariantCulture);
                        }

                        dateSection = dateSection.Substring(yearsIndex + 1);
                    }

                    int monthsIndex = dateSection.IndexOf("M", StringComparison.Ordinal);

                    if (monthsIndex > 0)
                    {
                        var monthsValue = dateSection.Substring(0, monthsIndex);

                        if (monthsValue.Length > 0)
                        {
                            Months = int.Parse(monthsValue, CultureInfo.InvariantCulture);
                        }

                        dateSection = dateSection.Substring(monthsIndex + 1);
                    }

                    int daysIndex = dateSection.IndexOf("D", StringComparison.Ordinal);

                    if (daysIndex > 0)
                    {
                        var daysValue = dateSection.Substring(0, daysIndex);

                        if (daysValue.Length > 0)
                        {
                            Days = int.Parse(daysValue, CultureInfo.InvariantCulture);
                        }
                    }
                }
                else
                {
                    // Only the text between 'P' and 'T' is searched for date units. For
                    // "P1Y2M3DT4H5M6.5S" this is "1Y2M3D", giving Years 1, Months 2 and Days 3.
                    string dateSection = duration.Substring(start + 1, index - start - 1);

                    int yearsIndex = dateSection.IndexOf("Y", StringComparison.Ordinal);

                    if (yearsIndex > 0)
                    {
                        var yearsValue = dateSection.Substring(0, yearsIndex);

                        if (yearsValue.Length > 0)
                        {
                            Years = int.Parse(yearsValue, CultureInfo.InvariantCulture);
                        }

                        dateSection = dateSection.Substring(yearsIndex + 1);
                    }

                    int monthsIndex = dateSection.IndexOf("M", StringComparison.Ordinal);

                    if (monthsIndex > 0)
                    {
                        var monthsValue = dateSection.Substring(0, monthsIndex);

                        if (monthsValue.Length > 0)
                        {
                            Months = int.Parse(monthsValue, CultureInfo.InvariantCulture);
                        }

                        dateSection = dateSection.Substring(monthsIndex + 1);
                    }

                    int daysIndex = dateSection.IndexOf("D", StringComparison.Ordinal);

                    if (daysIndex > 0)
                    {
                        var daysValue = dateSection.Substring(0, daysIndex);

                        if (daysValue.Length > 0)
                        {
                            Days = int.Parse(daysValue, CultureInfo.InvariantCulture);
                        }
                    }

                    // Everything after 'T' is the time part. In the example above it is
                    // "4H5M6.5S", giving Hours 4 and Minutes 5 before the seconds are read.
                    string timeSection = duration.Substring(index + 1);

                    int hoursIndex = timeSection.IndexOf("H", StringComparison.Ordinal);

                    if (hoursIndex > 0)
                    {
                        var hoursValue = timeSection.Substring(0, hoursIndex);

                        if (hoursValue.Length > 0)
                        {
                            Hours = int.Parse(hoursValue, CultureInfo.InvariantCulture);
                        }

                        timeSection = timeSection.Substring(hoursIndex + 1);
                    }

                    int minutesIndex = timeSection.IndexOf("M", StringComparison.Ordinal);

                    if (minutesIndex > 0)
                    {
                        var minutesValue = timeSection.Substring(0, minutesIndex);

                        if (minutesValue.Length > 0)
                        {
                            Minutes = int.Parse(minutesValue, CultureInfo.InvariantCulture);
                        }

                        timeSection = timeSection.Substring(minutesIndex + 1);
                    }

                    int secondsIndex = timeSection.IndexOf("S", StringComparison.Ordinal);

                    if (secondsIndex > 0)
                    {
                        string secondsValue = timeSection.Substring(0, secondsIndex);

                        if (secondsValue.Length > 0)
                        {
                            int millisecondsIndex = secondsValue.IndexOf(".", StringComparison.Ordinal);

                            // A '.' in the very first position is not treated as a fraction. ".5"
                            // goes whole to int.Parse, which throws.
                            if (millisecondsIndex > 0)
                            {
                                string seconds = secondsValue.Substring(0, millisecondsIndex);
                                // The fraction is padded with zeros and cut to three digits,
                                // giving whole milliseconds. "6.5" becomes "5000", then "500", so
                                // Milliseconds = 500. "0.123456" yields 123, and the extra digits
                                // are dropped.
                                string milliseconds = (secondsValue.Substring(millisecondsIndex + 1) + "000").Substring(0, 3);

                                Seconds = int.Parse(seconds, CultureInfo.InvariantCulture);
                                Milliseconds = int.Parse(milliseconds, CultureInfo.InvariantCulture);
                            }
                            else
                            {
                                Seconds = int.Parse(secondsValue, CultureInfo.InvariantCulture);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zero in any of these fields means the part is absent. ToString writes nothing for it.
        /// </summary>
        private int years;
        private int months;
        private int days;
        private int hours;
        private int minutes;
        private int seconds;
        private int milliseconds;
        private bool isNegative;

		public override string ToString()
        {
            // The sign goes before 'P', so a negative two-day duration formats as "-P2D".
            string timeSpanFormat = (IsNegative ? "-" : "") + "P";

            // Only parts above zero are written. A negative value set directly on a property is
            // left out, and the sign comes only from IsNegative.
            if (Years > 0)
            {
                timeSpanFormat = timeSpanFormat + Years.ToString() + "Y";
            }

            if (Months > 0)
            {
                timeSpanFormat = timeSpanFormat + Months.ToString() + "M";
            }

            if (Days > 0)
            {
                timeSpanFormat = timeSpanFormat + Days.ToString() + "D";
            }

            // 'T' is added only when some time part is positive, so a duration of days alone stays
            // "P3D".
            if (Hours > 0 || Minutes > 0 || Seconds > 0 || Milliseconds > 0)
            {
                timeSpanFormat += "T";

                if (Hours > 0)
                {
                    timeSpanFormat = timeSpanFormat + Hours.ToString() + "H";
                }

                if (Minutes > 0)
                {
                    timeSpanFormat = timeSpanFormat + Minutes.ToString() + "M";
                }

                if (Seconds > 0)
                {
                    if (Milliseconds > 0)
                    {
                        // Milliseconds is written as its integer text after the point. Seconds 6
                        // with Milliseconds 500 gives "6.500S".
                        timeSpanFormat = timeSpanFormat + Seconds.ToString() + "." + Milliseconds.ToString() + "S";
                    }
                    else
                    {
                        timeSpanFormat = timeSpanFormat + Seconds.ToString() + "S";
                    }
                }
                else if (Milliseconds > 0)
                {
                    // Milliseconds without whole seconds still need a seconds field. Milliseconds
                    // 250 gives "PT0.250S".
                    timeSpanFormat = timeSpanFormat + "0." + Milliseconds.ToString() + "S";
                }
            }

            // With no positive part, the result would be a bare "P". "P0D" is returned instead,
            // and this also drops a minus sign set on an all-zero duration.
            if (timeSpanFormat == "P" || timeSpanFormat == "-P")
            {
                timeSpanFormat = "P0D";
            }

            return timeSpanFormat;
        }
    }
}
