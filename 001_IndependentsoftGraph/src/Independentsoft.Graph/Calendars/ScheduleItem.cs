/*
 * Represents one block of time in a schedule, read once from JSON and then exposed through
 * getter-only properties. The internal constructor reads start and end as DateTimeTimeZone objects
 * when present. It also reads the private flag, the location and subject strings, and the status
 * string, which it converts through EnumStrings.
 */
using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class ScheduleItem
    {
        private readonly DateTimeTimeZone end;
        private readonly Boolean isPrivate;
        private readonly String location;
        private readonly DateTimeTimeZone start;
        /// <summary>
        /// Unknown is kept whenever the JSON has no status, and also for items made with the
        /// parameterless constructor.
        /// </summary>
        private readonly FreeBusyStatus status = FreeBusyStatus.Unknown;
        private readonly string subject;

        public DateTimeTimeZone End
        {
            get 
            {
                return this.end; 
            }
        }

        public Boolean IsPrivate
        {
            get
            {
                return this.isPrivate; 
            }
        }

        public string Location
        {
            get 
            { 
                return this.location; 
            }
        }

        public DateTimeTimeZone Start
        {
            get 
            { 
                return this.start; 
            }
        }

        public FreeBusyStatus Status
        {
            get 
            { 
                return this.status; 
            }
        }

        public string Subject
        {
            get 
            { 
                return this.subject; 
            }
        }

        public ScheduleItem()
        {

        }

        internal ScheduleItem (JsonObject jsonObject)
        {
            // Start and end are optional. A missing object leaves the property null, so callers
            // must check it before reading times.
            JsonObject endJsonObject = jsonObject.GetObjectValue("end");
            if(endJsonObject != null)
            {
                this.end = new DateTimeTimeZone(endJsonObject);
            }

            // Only the constructor assigns these readonly fields, so a parsed item cannot be
            // changed afterwards.
            this.isPrivate = jsonObject.GetBooleanValue("isPrivate");
            this.location = jsonObject.GetStringValue("location");

            JsonObject startJonObject = jsonObject.GetObjectValue("start");
            if (startJonObject != null)
            {
                this.start = new DateTimeTimeZone(startJonObject);
            }

            String statusValue = jsonObject.GetStringValue("status");
            if(statusValue != null)
            {
                this.status = EnumStrings.ParseFreeBusyStatus(statusValue);
            }

            this.subject = jsonObject.GetStringValue("subject");
        }

        public override string ToString()
        {
            // Returns the subject, which is null when the JSON had none.
            return this.subject;
        }
    }
}
