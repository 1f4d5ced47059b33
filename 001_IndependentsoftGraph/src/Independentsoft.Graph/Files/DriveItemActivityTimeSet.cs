/*
 * Holds the observed and recorded times of a drive item activity, read from the "observedDateTime"
 * and "recordedDateTime" keys when DriveItemActivity parses its "times" object.
 */
using Independentsoft.Json.Parser;
using System;

namespace Independentsoft.Graph.Files
{
    public class DriveItemActivityTimeSet
    {
        public DateTime ObservedTime
        {
            get { return observedTime; }
        }

        public DateTime RecordedTime
        {
            get { return recordedTime; }
        }

        private readonly DateTime observedTime;
        private readonly DateTime recordedTime;

        /// <summary>
        /// Leaves both times at default(DateTime), which is DateTime.MinValue.
        /// </summary>
        public DriveItemActivityTimeSet()
        {

        }

        internal DriveItemActivityTimeSet(JsonObject jsonObject)
        {
            observedTime = jsonObject.GetDateTimeValue("observedDateTime");
            recordedTime = jsonObject.GetDateTimeValue("recordedDateTime");
        }
    }
}
