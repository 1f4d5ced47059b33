/*
 * Pairs a start and an end DateTimeTimeZone for a time range, read from nested start and end JSON
 * objects and written back as nested objects.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public class TimeSlot : ICreatable
    {
        public DateTimeTimeZone Start;
        public DateTimeTimeZone End;
    
        public TimeSlot()
        {
        }

        public TimeSlot(DateTimeTimeZone start, DateTimeTimeZone end)
        {
            Start = start;
            End   = end;
        }

        internal TimeSlot(JsonObject jsonObject)
        {
            // Either side may be missing. It then stays null and ToCreateJson leaves it out.
            JsonObject jsonValue = jsonObject.GetObjectValue("start");

            if (jsonValue != null)
            {
                Start = new DateTimeTimeZone(jsonValue);
            }

            jsonValue = jsonObject.GetObjectValue("end");

            if (jsonValue != null)
            {
                End = new DateTimeTimeZone(jsonValue);
            }
        }

        public string ToCreateJson()
        {
            string item = "{";

            if (Start != null)
            {
                // Each side is written by its own ToCreateJson and followed by a comma, and the
                // TrimEnd below removes the comma after the last one.
                item = item + "\"start\":" + Start.ToCreateJson() + ",";
            }

            if (End != null)
            {
                item = item + "\"end\":" + End.ToCreateJson() + ",";
            }

            item = item.TrimEnd(',');
            item = item + "}";

            return item;
        }
    }
}
