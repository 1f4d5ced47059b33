/*
 * Carries one event reminder as read from a JSON object, pairing details of the event with the
 * time the reminder fires. The identifiers and the web link are read-only, set only by the
 * internal constructor, while the other members are public fields a caller may change.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
    public class Reminder
    {
        private readonly string eventId;
        private readonly string changeKey;
        private readonly string eventWebLink;

        public DateTimeTimeZone EventEndTime;
        public DateTimeTimeZone EventStartTime;
        public string EventSubject;
        public Location EventLocation;
        public DateTimeTimeZone FireTime;

        public string EventId
        {
            get { return eventId; }
        }

        public string ChangeKey
        {
            get { return changeKey; }
        }

        public string EventWebLink
        {
            get { return eventWebLink; }
        }
        
        public Reminder()
        {
        }

        /// <summary>
        /// Each nested object is converted only when its key is present, so a missing time or
        /// location stays null instead of failing.
        /// </summary>
        internal Reminder(JsonObject jsonObject)
        {
            eventId = jsonObject.GetStringValue("eventId");
            changeKey = jsonObject.GetStringValue("changeKey");

            JsonObject endJsonObject = jsonObject.GetObjectValue("eventEndTime");
            if (endJsonObject != null)
            {
                EventEndTime = new DateTimeTimeZone(endJsonObject);
            }

            JsonObject startJsonObject = jsonObject.GetObjectValue("eventStartTime");
            if (startJsonObject != null)
            {
                EventStartTime = new DateTimeTimeZone(startJsonObject);
            }

            EventSubject = jsonObject.GetStringValue("eventSubject");

            JsonObject locationJsonObject = jsonObject.GetObjectValue("eventLocation");
            if (locationJsonObject != null)
            {
                EventLocation = new Location(locationJsonObject);
            }

            eventWebLink = jsonObject.GetStringValue("eventWebLink");

            // Read from the key reminderFireTime, whose name differs from the field it fills.
            JsonObject fireJsonObject = jsonObject.GetObjectValue("reminderFireTime");
            if (fireJsonObject != null)
            {
                FireTime = new DateTimeTimeZone(fireJsonObject);
            }
        }

        /// <summary>
        /// Returns the subject, or null for a reminder built with the public constructor.
        /// </summary>
        public override string ToString()
        {
            return EventSubject;
        }
    }
}
