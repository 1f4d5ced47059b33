/*
 * Represents a time of day with no date, checking hour, minute and second through its properties
 * and converting to and from the hh:mm:ss.0000000 text used in JSON. The public constructors go
 * through the range-checked setters. The internal string constructor reads the three fields
 * straight from fixed character positions.
 */
using System;
using System.Linq;

namespace Independentsoft.Graph
{    
    public class Time
    {
        private int hour;
        private int minute;
        private int second;

        public Time()
        {
        }

        public Time(int hour)
        {
            Hour = hour;
        }

        public Time(int hour, int minute)
        {
            Hour   = hour;
            Minute = minute;
        }

        public Time(int hour, int minute, int second)
        {
            Hour   = hour;
            Minute = minute;
            Second = second;
        }

        internal Time(string str)
        {
            // Reads characters 0-1, 3-4 and 6-7, so "08:30:15.0000000" gives 8, 30 and 15. Null,
            // or a string under 8 characters, leaves 00:00:00, and non-digits in those positions
            // make int.Parse throw.
            if (str != null && str.Length >= 8)
            {
                this.hour = int.Parse(str.Substring(0, 2), System.Globalization.CultureInfo.InvariantCulture);
                this.minute = int.Parse(str.Substring(3, 2), System.Globalization.CultureInfo.InvariantCulture);
                this.second = int.Parse(str.Substring(6, 2), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Each part is padded to two digits and a seven-digit zero fraction is appended: 9, 5, 0
        /// gives "09:05:00.0000000", which the string constructor reads back to the same values.
        /// </summary>
        public override string ToString()
        {
            string hourStr = Hour.ToString("00", System.Globalization.CultureInfo.InvariantCulture);
            string minuteStr = Minute.ToString("00", System.Globalization.CultureInfo.InvariantCulture);
            string secondStr = Second.ToString("00", System.Globalization.CultureInfo.InvariantCulture);
            return hourStr + ":" + minuteStr + ":" + secondStr + ".0000000";
        }

        public int Hour
        {
            get
            {
                return hour;
            }
            set
            {
                // Out-of-range values throw instead of being clamped, so 24 is rejected. Minute
                // and Second use the same pattern with 0 to 59.
                if (value >= 0 && value < 24)
                {
                    hour = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Hour", "Valid values from 0 to 23");
                }
            }
        }
       
        public int Minute
        {
            get
            {
                return minute;
            }
            set
            {
                if (value >= 0 && value < 60)
                {
                    minute = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Minute", "Valid values from 0 to 59");
                }
            }
        }
       
        public int Second
        {
            get
            {
                return second;
            }
            set
            {
                if (value >= 0 && value < 60)
                {
                    second = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("Second", "Valid values from 0 to 59");
                }
            }
        }
    }
}
