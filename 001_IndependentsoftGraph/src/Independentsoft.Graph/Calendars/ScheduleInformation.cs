/*
 * Holds one schedule's free/busy result as a snapshot built from JSON. The internal constructor
 * parses the availability view string, an optional error object and the schedule id. It also reads
 * each entry of the scheduleItems array as a ScheduleItem, plus optional working hours. The
 * properties only return those values. The public parameterless constructor leaves every field at
 * its default, with an empty item list.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class ScheduleInformation
    {
        /// <summary>
        /// These readonly fields are assigned only in the constructor. Items still hands out the
        /// list itself, so callers can change its contents.
        /// </summary>
        private readonly AvailabilityView availabilityView;
        private readonly FreeBusyError error;
        private readonly string scheduleId;
        private readonly IList<ScheduleItem> items = new List<ScheduleItem>();
        private readonly WorkingHours workingHours;

        public AvailabilityView AvailabilityView
        {
            get 
            {
                return this.availabilityView;
            }
        }

        public FreeBusyError Error
        {
            get
            {
                return this.error;
            }
        }

        public string ScheduleId
        {
            get 
            {
                return this.scheduleId; 
            }
        }

        public IList<ScheduleItem> Items
        {
            get
            {
                return this.items;
            }
        }

        public WorkingHours WorkingHours
        {
            get 
            {
                return this.workingHours; 
            }
        }

        public ScheduleInformation()
        {

        }

        internal ScheduleInformation (JsonObject jsonObject)
        {
            // When availabilityView is absent, the parser is not called and the field keeps its
            // enum default.
            string availabilityViewValue = jsonObject.GetStringValue("availabilityView");
            if(availabilityViewValue != null)
            {
                this.availabilityView = EnumStrings.ParseAvailabilityView(availabilityViewValue);
            }

            // Error and WorkingHours stay null unless their objects are present in the JSON.
            JsonObject errorJsonObject = jsonObject.GetObjectValue("error");
            if(errorJsonObject != null)
            {
                this.error = new FreeBusyError(errorJsonObject);
            }

            this.scheduleId = jsonObject.GetStringValue("scheduleId");

            // Items keep the order of the JSON array.
            foreach (JsonObject itemJsonObject in jsonObject.GetArrayValues("scheduleItems"))
            {
                ScheduleItem item = new ScheduleItem(itemJsonObject);
                this.Items.Add(item);
            }

            JsonObject workingHoursJsonObject = jsonObject.GetObjectValue("workingHours");
            if(workingHoursJsonObject != null)
            {
                this.workingHours = new WorkingHours(workingHoursJsonObject);
            }    
        }

        public override string ToString()
        {
            // Returns null when the JSON had no scheduleId.
            return this.scheduleId;
        }
    }
}
