using System;
using System.Collections.Generic;
using System.Globalization;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Calendars
{
	/// <summary>
	/// Represent an event object.
	/// </summary>
    public class Event : ICreatable, IUpdatable
    {
        /// <summary>
        /// Unique identifier of the event. Read-only.
        /// </summary>
		public string Id;

        /// <summary>
        /// Identifier of the version of the event. Every time the event is changed, ChangeKey changes as well. 
        /// This allows Exchange to apply changes to the correct version of the object. Read-only.
        /// </summary>
        public string ChangeKey
        {
            get
            {
                return changeKey;
            }
        }

        private readonly string changeKey;

        /// <summary>
        /// Set to true if the event organizer allows new time proposals from attendees.
        /// </summary>
        public bool AllowNewTimeProposals;

        /// <summary>
        /// The collection of event attendees.
        /// </summary>
        public IList<Attendee> Attendees
        {
            get
            {
                return attendees;
            }
        }

        private readonly IList<Attendee> attendees = new List<Attendee>();

        /// <summary>
        /// The body of the message associated with the event. It can be in HTML. Returned only on GetEvent.
        /// </summary>
        public ItemBody Body;

        /// <summary>
        /// 	The text in the event's body.
        /// </summary>
        public string BodyPreview
        {
            get
            {
                return bodyPreview;
            }
        }

        private readonly string bodyPreview;

        /// <summary>
        /// Gets collection of categories associated with event.
        /// </summary>
        public IList<string> Categories
        {
            get
            {
                return categories;
            }
        }

        private readonly IList<string> categories = new List<string>();

        /// <summary>
        /// Gets the date and time the event was created.
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                return createdTime;
            }
        }

        private readonly DateTime createdTime;

        /// <summary>
        /// The date, time, and time zone that the event ends.
        /// </summary>
        public DateTimeTimeZone End;

        /// <summary>
        /// Set to true if the event has attachments.
        /// </summary>
        public bool HasAttachments;

        /// <summary>
        /// When set to true, each attendee only sees themselves on the meeting request, meeting update, 
        /// or meeting cancelation message sent to them.
        /// </summary>
        public bool HideAttendees;

        /// <summary>
        /// The importance associated with the event.
        /// </summary>
        public Importance Importance = Graph.Importance.None;

        /// <summary>
        /// Set to true if the event lasts all day.
        ///	Must be true for events with an EventType value of SeriesMaster, Occurrence, or Exception.
        /// </summary>
        public bool IsAllDay;

        /// <summary>
        /// Set to true if the event has been canceled.
        /// </summary>
        public bool IsCancelled;

        /// <summary>
        /// Set to true if the message organizer has saved the meeting message without sending it.
        ///	This property is read-only. Returned only on GetEvent.
        /// </summary>
        public bool IsDraft;

        /// <summary>
        /// Set to true if this is an online meeting.
        /// </summary>
        public bool IsOnlineMeeting;

        /// <summary>
        /// Set to true if the calendar owner is the organizer of the event.
        /// </summary>
        public bool IsOrganizer;

        /// <summary>
        /// Set to true if an alert is set to remind the user of the event.
        /// </summary>
        public bool IsReminderOn;

        /// <summary>
        /// The date and time the event was last modified.
        /// </summary>
        public DateTime LastModifiedTime
        {
            get
            {
                return lastModifiedTime;
            }
        }

        private readonly DateTime lastModifiedTime;

        /// <summary>
        /// The location of the event.
        /// </summary>
        public Location Location;

        /// <summary>
		/// 	For an event that is part of a series, the ID for the occurrence in that series. Read-only.
		/// </summary>
        public string OccurrenceId
        {
            get
            {
                return occurrenceId;
            }
        }

        private readonly string occurrenceId;

        /// <summary>
		/// Gets the locations associated with the event.
		/// </summary>
        public IList<Location> Locations
        {
            get
            {
                return locations;
            }
        }

        private readonly IList<Location> locations = new List<Location>();

        /// <summary>
        /// A URL for an online meeting. The property is set only when an organizer specifies in Outlook 
        /// that the meeting is an online meeting.
        /// </summary>
        public string OnlineMeetingUrl
        {
            get
            {
                return onlineMeetingUrl;
            }
        }

        private readonly string onlineMeetingUrl;

        /// <summary>
        /// The organizer of the event. Read-only.
        /// </summary>
        public EmailAddress Organizer
        {
            get
            {
                return organizer;
            }
        }

        private readonly EmailAddress organizer;

        /// <summary>
        /// The end time zone that was set when the event was created.
        /// </summary>
        public string OriginalEndTimeZone
        {
            get
            {
                return originalEndTimeZone;
            }
        }

        private readonly string originalEndTimeZone;

        /// <summary>
        /// The date and time when the event was originally start.
        /// </summary>
        public DateTime OriginalStartTime
        {
            get
            {
                return originalStartTime;
            }
        }

        private readonly DateTime originalStartTime;

        /// <summary>
        /// The start time zone that was set when the event was created.
        /// </summary>
        public string OriginalStartTimeZone
        {
            get
            {
                return originalStartTimeZone;
            }
        }

        private readonly string originalStartTimeZone;

        /// <summary>
        /// The recurrence pattern for the event.
        /// </summary>
        public Recurrence Recurrence;

        /// <summary>
		/// 	The number of minutes before the event start time that the reminder alert occurs.
		/// </summary>
        public int ReminderMinutesBeforeStart;

        /// <summary>
        /// Set to true if a response is requested from attendees when the meeting request is sent.
        /// </summary>
        public bool ResponseRequested;

        /// <summary>
        /// Gets information about the event response status.
        /// </summary>
        public ResponseStatus ResponseStatus
        {
            get
            {
                return responseStatus;
            }
        }

        private readonly ResponseStatus responseStatus;

        /// <summary>
        /// The sensitivity of the event.
        /// </summary>
        public Sensitivity Sensitivity = Graph.Sensitivity.None;

        /// <summary>
        /// The ID for the recurring series master item, if this event is part of a recurring series.
        /// </summary>
        public string SeriesMasterId
        {
            get
            {
                return seriesMasterId;
            }
        }

        private readonly string seriesMasterId;

        /// <summary>
        /// 	The status to show.
        /// </summary>
        public ShowAs ShowAs = ShowAs.None;

        /// <summary>
        /// The date, time, and time zone that the event starts.
        /// </summary>
        public DateTimeTimeZone Start;

        /// <summary>
        /// The text of the event's subject line.
        /// </summary>
        public string Subject;

        /// <summary>
        /// The event type.
        /// </summary>
        public EventType Type
        {
            get
            {
                return type;
            }
        }

        private readonly EventType type;

        /// <summary>
		/// A unique identifier that is shared by all instances of an event across different calendars. Read-only.
		/// </summary>
        public string Uid
        {
            get
            {
                return uid;
            }
        }

        private readonly string uid;

        /// <summary>
		/// The URL to open the event in Outlook Web App.
		/// </summary>
        public string WebLink
        {
            get
            {
                return webLink;
            }
        }

        private readonly string webLink;

        /// <summary>
        /// Gets collection of extended properties.
        /// </summary>
        public IList<ExtendedProperty> ExtendedProperties
        {
            get
            {
                return extendedProperties;
            }
        }

        private readonly IList<ExtendedProperty> extendedProperties = new List<ExtendedProperty>();

		public Event()
		{
		}

        internal Event(string json) : this((JsonObject)new JsonParser(json).Parse())
        {
        }

        internal Event(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            changeKey = jsonObject.GetStringValue("changeKey");
            AllowNewTimeProposals = jsonObject.GetBooleanValue("allowNewTimeProposals");

            foreach (JsonValue jsonValue in jsonObject.GetArrayValues("attendees"))
            {
                Attendee attendee = new Attendee((JsonObject)jsonValue);
                attendees.Add(attendee);
            }

            JsonObject body = jsonObject.GetObjectValue("body");

            if (body != null)
            {
                Body = new ItemBody(body);
            }

            bodyPreview = jsonObject.GetStringValue("bodyPreview");

            foreach (string category in jsonObject.GetStringArrayValues("categories"))
            {
                categories.Add(category);
            }

            createdTime = jsonObject.GetDateTimeValue("createdDateTime");

            JsonObject end = jsonObject.GetObjectValue("end");

            if (end != null)
            {
                End = new DateTimeTimeZone(end);
            }

            HasAttachments = jsonObject.GetBooleanValue("hasAttachments");
            HideAttendees = jsonObject.GetBooleanValue("hideAttendees");

            string importance = jsonObject.GetStringValue("importance");

            if (importance != null)
            {
                Importance = EnumStrings.ParseImportance(importance);
            }

            IsAllDay = jsonObject.GetBooleanValue("isAllDay");
            IsCancelled = jsonObject.GetBooleanValue("isCancelled");
            IsDraft = jsonObject.GetBooleanValue("isDraft");
            IsOnlineMeeting = jsonObject.GetBooleanValue("isOnlineMeeting");
            IsOrganizer = jsonObject.GetBooleanValue("isOrganizer");
            IsReminderOn = jsonObject.GetBooleanValue("isReminderOn");
            lastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");

            JsonObject location = jsonObject.GetObjectValue("location");

            if (location != null)
            {
                Location = new Location(location);
            }

            occurrenceId = jsonObject.GetStringValue("occurrenceId");

            foreach (JsonValue item in jsonObject.GetArrayValues("locations"))
            {
                JsonObject jObject = (JsonObject)item;
                if (jObject != null)
                {
                    Location l = new Location(jObject);
                    locations.Add(l);
                }
            }

            onlineMeetingUrl = jsonObject.GetStringValue("onlineMeetingUrl");

            if (jsonObject.GetObjectValue("organizer") != null)
            {
                JsonObject o = jsonObject.GetObjectValue("organizer");

                if (o != null)
                {
                    organizer = new EmailAddress(o);
                }
            }
            originalEndTimeZone = jsonObject.GetStringValue("originalEndTimeZone");
            originalStartTime = jsonObject.GetDateTimeValue("originalStart");
            originalStartTimeZone = jsonObject.GetStringValue("originalStartTimeZone");

            JsonObject recurrence = jsonObject.GetObjectValue("recurrence");

            if (recurrence != null)
            {
                Recurrence = new Recurrence(recurrence);
            }

            ReminderMinutesBeforeStart = jsonObject.GetIntValue("reminderMinutesBeforeStart");
            ResponseRequested = jsonObject.GetBooleanValue("responseRequested");

            JsonObject responseStatus = jsonObject.GetObjectValue("responseStatus");

            if (responseStatus != null)
            {
                this.responseStatus = new ResponseStatus(responseStatus);
            }

            string sensitivity = jsonObject.GetStringValue("sensitivity");

            if (sensitivity != null)
            {
                Sensitivity = EnumStrings.ParseSensitivity(sensitivity);
            }
            seriesMasterId = jsonObject.GetStringValue("seriesMasterId");

            string showAs = jsonObject.GetStringValue("showAs");

            if (showAs != null)
            {
                ShowAs = EnumStrings.ParseShowAs(showAs);
            }

            JsonObject start = jsonObject.GetObjectValue("start");

            if (start != null)
            {
                Start = new DateTimeTimeZone(start);
            }

            Subject = jsonObject.GetStringValue("subject");

            string type = jsonObject.GetStringValue("type");

            if (type != null)
            {
                this.type = EnumStrings.ParseEventType(type);
            }
            uid = jsonObject.GetStringValue("iCalUId");
            webLink = jsonObject.GetStringValue("webLink");

            foreach (JsonValue jValue in jsonObject.GetArrayValues("singleValueExtendedProperties"))
            {
                JsonObject obj = (JsonObject)jValue;
                if (obj != null)
                {
                    SingleValueExtendedProperty property = new SingleValueExtendedProperty(obj);
                    ExtendedProperties.Add(property);
                }
            }

            foreach (JsonValue jValue in jsonObject.GetArrayValues("multiValueExtendedProperties"))
            {
                JsonObject obj = (JsonObject)jValue;
                if (
                    obj != null)
                {
                    MultiValueExtendedProperty property = new MultiValueExtendedProperty(obj);
                    ExtendedProperties.Add(property);
                }
            }
        }

        public string ToCreateJson()
        {
            string json = "";
            json += "{";

            if (AllowNewTimeProposals)
            {
                json += "\"allowNewTimeProposals\": " + AllowNewTimeProposals.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (Attendees.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("attendees", Attendees);
            }

            if (Body != null)
            {
                json += JsonWriter.CreatableObjectProperty("body", Body);
            }

            if (Categories.Count > 0)
            {
                json += JsonWriter.StringListProperty("categories", Categories);
            }

            if (End != null)
            {
                json += JsonWriter.CreatableObjectProperty("end", End);
            }

            if (HasAttachments)
            {
                json += "\"hasAttachments\": " + HasAttachments.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (HideAttendees)
            {
                json += "\"hideAttendees\": " + HideAttendees.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (Importance != Importance.None)
            {
                json += "\"importance\": \"" + EnumStrings.FormatImportance(Importance) + "\",";
            }

            if (IsAllDay)
            {
                json += "\"isAllDay\": " + IsAllDay.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (IsCancelled)
            {
                json += "\"isCancelled\": " + IsCancelled.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (IsDraft)
            {
                json += "\"isDraft\": " + IsDraft.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (IsOnlineMeeting)
            {
                json += "\"isOnlineMeeting\": " + IsOnlineMeeting.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (IsOrganizer)
            {
                json += "\"isOrganizer\": " + IsOrganizer.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            json += "\"isReminderOn\": " + IsReminderOn.ToString().ToLower(CultureInfo.InvariantCulture) + ",";

            if (Location != null)
            {
                json += JsonWriter.CreatableObjectProperty("location", Location);
            }

            if (Locations.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("locations", Locations);
            }

            if (Recurrence != null)
            {
                json += JsonWriter.CreatableObjectProperty("recurrence", Recurrence);
            }

            if (ReminderMinutesBeforeStart > 0)
            {
                json += "\"reminderMinutesBeforeStart\": " + ReminderMinutesBeforeStart + ",";
            }

            if (ResponseRequested)
            {
                json += "\"responseRequested\": " + ResponseRequested.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (Sensitivity != Sensitivity.None)
            {
                json += "\"sensitivity\": \"" + EnumStrings.FormatSensitivity(Sensitivity) + "\",";
            }

            if (ShowAs != ShowAs.None)
            {
                json += "\"showAs\": \"" + EnumStrings.FormatShowAs(ShowAs) + "\",";
            }

            if (Start != null)
            {
                json += JsonWriter.CreatableObjectProperty("start", Start);
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                json += "\"subject\": \"" + JsonWriter.EscapeJson(Subject) + "\",";
            }

            if (ExtendedProperties.Count > 0)
            {
                IList<SingleValueExtendedProperty> values = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValues = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        values.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValues.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (values.Count > 0)
                {
                    json += JsonWriter.RawProperty("singleValueExtendedProperties", values);
                }

                if (multiValues.Count > 0)
                {
                    json += JsonWriter.RawProperty("multiValueExtendedProperties", multiValues);
                }
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";
            json += "{";

            if (propertyNames.Contains("allowNewTimeProposals") || propertyNames.Count == 0)
            {
                json += "\"allowNewTimeProposals\": " + AllowNewTimeProposals.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("attendees") || propertyNames.Count == 0 && Attendees.Count > 0)
            {
                json += JsonWriter.UpdatableObjectProperty("attendees", Attendees);
            }

            if (propertyNames.Contains("body") || propertyNames.Count == 0 && Body != null)
            {
                json += JsonWriter.UpdatableObjectProperty("body", Body);
            }

            if (propertyNames.Contains("categories") || propertyNames.Count == 0 && Categories.Count > 0)
            {
                json += JsonWriter.StringListProperty("categories", Categories);
            }

            if (propertyNames.Contains("end") || propertyNames.Count == 0 && End != null)
            {
                json += JsonWriter.UpdatableObjectProperty("end", End);
            }

            if (propertyNames.Contains("hasAttachments") || propertyNames.Count == 0)
            {
                json += "\"hasAttachments\": " + HasAttachments.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("hideAttendees") || propertyNames.Count == 0)
            {
                json += "\"hideAttendees\": " + HideAttendees.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("importance") || propertyNames.Count == 0 && Importance != Importance.None)
            {
                json += "\"importance\": \"" + EnumStrings.FormatImportance(Importance) + "\",";
            }

            if (propertyNames.Contains("isAllDay") || propertyNames.Count == 0)
            {
                json += "\"isAllDay\": " + IsAllDay.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("isCancelled") || propertyNames.Count == 0)
            {
                json += "\"isCancelled\": " + IsCancelled.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("isDraft") || propertyNames.Count == 0)
            {
                json += "\"isDraft\": " + IsDraft.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("isOnlineMeeting") || propertyNames.Count == 0)
            {
                json += "\"isOnlineMeeting\": " + IsOnlineMeeting.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("isOrganizer") || propertyNames.Count == 0)
            {
                json += "\"isOrganizer\": " + IsOrganizer.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("isReminderOn") || propertyNames.Count == 0)
            {
                json += "\"isReminderOn\": " + IsReminderOn.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("location") || propertyNames.Count == 0 && Location != null)
            {
                json += JsonWriter.UpdatableObjectProperty("location", Location);
            }

            if (propertyNames.Contains("locations") || propertyNames.Count == 0 && Locations.Count > 0)
            {
                json += JsonWriter.UpdatableObjectProperty("locations", Locations);
            }

            if (propertyNames.Contains("recurrence") || propertyNames.Count == 0 && Recurrence != null)
            {
                json += JsonWriter.UpdatableObjectProperty("recurrence", Recurrence);
            }

            if (propertyNames.Contains("reminderMinutesBeforeStart") || propertyNames.Count == 0 && ReminderMinutesBeforeStart > 0)
            {
                json += "\"reminderMinutesBeforeStart\": " + ReminderMinutesBeforeStart + ",";
            }

            if (propertyNames.Contains("responseRequested") || propertyNames.Count == 0)
            {
                json += "\"responseRequested\": " + ResponseRequested.ToString().ToLower(CultureInfo.InvariantCulture) + ",";
            }

            if (propertyNames.Contains("sensitivity") || propertyNames.Count == 0 && Sensitivity != Sensitivity.None)
            {
                json += "\"sensitivity\": \"" + EnumStrings.FormatSensitivity(Sensitivity) + "\",";
            }

            if (propertyNames.Contains("showAs") || propertyNames.Count == 0 && ShowAs != ShowAs.None)
            {
                json += "\"showAs\": \"" + EnumStrings.FormatShowAs(ShowAs) + "\",";
            }

            if (propertyNames.Contains("start") || propertyNames.Count == 0 && Start != null)
            {
                json += JsonWriter.UpdatableObjectProperty("start", Start);
            }

            if (propertyNames.Contains("subject") || propertyNames.Count == 0 && Subject != null)
            {
                json += "\"subject\": \"" + JsonWriter.EscapeJson(Subject) + "\",";
            }

            if (propertyNames.Contains("extendedProperties") || (propertyNames.Count == 0 && ExtendedProperties.Count > 0))
            {
                IList<SingleValueExtendedProperty> values = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValues = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        values.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValues.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (values.Count > 0)
                {
                    json += JsonWriter.RawProperty("singleValueExtendedProperties", values);
                }

                if (multiValues.Count > 0)
                {
                    json += JsonWriter.RawProperty("multiValueExtendedProperties", multiValues);
                }
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return Subject;
        }
    }
}
