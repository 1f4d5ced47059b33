/*
 * Holds one suggested meeting time parsed from JSON. All scalar fields are readonly and set only
 * by the JSON constructor, so the object acts as a read-only snapshot. The two lists are still
 * mutable through their getters. The parameterless constructor leaves both lists empty, the time
 * slot and reason null, the numbers zero and the organizer availability Unknown. No serializer is
 * shown; data flows only from JSON into the object.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Calendars
{
    public class MeetingTimeSuggestion
    {
        private readonly IList<AttendeeAvailability> attendeeAvailability = new List<AttendeeAvailability>();
        private readonly double confidence;
        private readonly IList<Location> locations = new List<Location>();
        private readonly TimeSlot timeSlot;
        private readonly int order;
        /// <summary>
        /// Stays Unknown when the JSON has no organizerAvailability string.
        /// </summary>
        private readonly FreeBusyStatus organizerAvailability = FreeBusyStatus.Unknown;
        private readonly string suggestionReason;

        public IList<AttendeeAvailability> AttendeeAvailability
        {
            get { return attendeeAvailability; }
        }

        public double Confidence
        {
            get { return confidence; }
        }

        public IList<Location> Locations
        {
            get { return locations; }
        }

        public TimeSlot TimeSlot
        {
            get { return timeSlot; }
        }

        public int Order
        {
            get { return order; }
        }

        public FreeBusyStatus OrganizerAvailability
        {
            get { return organizerAvailability; }
        }

        public string SuggestionReason
        {
            get { return suggestionReason; }
        }

        public MeetingTimeSuggestion()
        {
        }

        /// <summary>
        /// Each array element becomes one AttendeeAvailability or Location, in array order.
        /// </summary>
        internal MeetingTimeSuggestion(JsonObject jsonObject)
        {
            foreach (JsonObject item in jsonObject.GetArrayValues("attendeeAvailability"))
            {
                AttendeeAvailability.Add(new AttendeeAvailability(item));
            }

            confidence = jsonObject.GetDoubleValue("confidence");

            foreach (JsonObject item in jsonObject.GetArrayValues("locations"))
            {
                Locations.Add(new Location(item));
            }

            // The key is "meetingTimeSlot", not "timeSlot"; TimeSlot stays null when it is absent.
            JsonObject timeSlotJsonObject = jsonObject.GetObjectValue("meetingTimeSlot");
            if (timeSlotJsonObject != null)
            {
                timeSlot = new TimeSlot(timeSlotJsonObject);
            }

            order = jsonObject.GetIntValue("order");

            // Parsed through EnumStrings only when present, so the Unknown default survives a
            // missing key.
            string type = jsonObject.GetStringValue("organizerAvailability");
            if (type != null)
            {
                organizerAvailability = EnumStrings.ParseFreeBusyStatus(type);
            }

            suggestionReason = jsonObject.GetStringValue("suggestionReason");
        }

        /// <summary>
        /// Returns SuggestionReason, which may be null.
        /// </summary>
        public override string ToString()
        {
            return SuggestionReason;
        }
    }
}
