/*
 * Models a byte range written as "start-end" text, parsing it into two longs and formatting it
 * back.
 */
using System;
using System.Globalization;

namespace Independentsoft.Graph
{
    public class UploadSessionRange
    {
        public long Start;
        public long End;

        public UploadSessionRange()
        {
            
        }

        public UploadSessionRange(long start)
        {
            Start = start;
        }

        public UploadSessionRange(long start, long end)
        {
            Start = start;
            End   = end;
        }

        /// <summary>
        /// "0-1023" gives 0 and 1023, "512-" gives Start 512 with End left at 0, and "77" with no
        /// dash gives Start 77. Null or empty leaves both at 0.
        /// </summary>
        public UploadSessionRange(string range)
        {
            if (!string.IsNullOrEmpty(range))
            {
                int index = range.IndexOf("-", StringComparison.InvariantCulture);

                if (index == -1)
                {
                    Start = long.Parse(range, CultureInfo.InvariantCulture);
                    return;
                }

                string start = range.Substring(0, index);
                string end   = range.Substring(index + 1);

                if (!string.IsNullOrEmpty(start))
                {
                    Start = long.Parse(start, CultureInfo.InvariantCulture);
                }

                if (!string.IsNullOrEmpty(end))
                {
                    End = long.Parse(end, CultureInfo.InvariantCulture);
                }
            }
        }

        public override string ToString()
        {
            // End is printed only when it exceeds Start, so an open range with Start 512 and End 0
            // prints back as "512", and a single-byte range 5-5 prints as "5".
            if (Start < End)
            {
                return Start.ToString() + "-" + End.ToString();
            }
            else
            {
                return Start.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
