/*
 * Describes a time constraint made of an activity domain and a list of time slots. It can be read
 * from JSON and written out as a create body. The internal constructor replaces the Unrestricted
 * default only when activityDomain is present, and appends each timeSlots entry in order.
 * ToCreateJson writes these values back through JsonWriter.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class TimeConstraint : ICreatable
    {
        public ActivityDomain ActivityDomain = ActivityDomain.Unrestricted;

        public IList<TimeSlot> TimeSlots
        {
            get
            {
                return this.timeSlots;
            }
        }
        
        private readonly IList<TimeSlot> timeSlots = new List<TimeSlot>();

        public TimeConstraint()
        {

        }

        internal TimeConstraint(JsonObject jsonObject)
        {
            String activityDomainValue = jsonObject.GetStringValue("activityDomain");
            if (activityDomainValue != null)
            {
                this.ActivityDomain = EnumStrings.ParseActivityDomain(activityDomainValue);
            }

            
            foreach (JsonObject timeSlotJonObject in jsonObject.GetArrayValues("timeSlots"))
            {
                TimeSlot timeSlot = new TimeSlot(timeSlotJonObject); 
                this.TimeSlots.Add(timeSlot);
            }
        }

        /// <summary>
        /// activityDomain is always written and falls back to Unrestricted. timeSlots appears only
        /// when the list has entries, so an empty constraint yields just the domain.
        /// </summary>
        public string ToCreateJson()
        {
            String json = "{";

            json += JsonWriter.CreateStringProperty("activityDomain", EnumStrings.ActivityDomainToString(this.ActivityDomain));

            if (this.TimeSlots.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("timeSlots", this.TimeSlots);
            }
            
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }
    }
}
