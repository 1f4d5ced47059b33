/*
 * Represents a To Do task and converts it to and from Graph JSON. The internal constructor fills
 * both the public fields and the readonly server values (creation and modification times, body
 * modification time, attachment flag), which neither writer ever emits. Unset values are marked by
 * sentinels: null for nested objects and the title, DateTime.MinValue for the reminder, and None
 * for importance and status. ToCreateJson skips anything still at its sentinel, while ToUpdateJson
 * can also force chosen properties by name.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Graph.Calendars;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Todo
{
    public class TodoTask : ICreatable, IUpdatable
    {
        /// <summary>
        /// These are readonly with MinValue initializers. The JSON constructor overwrites them,
        /// while an instance built with the public constructor keeps MinValue.
        /// </summary>
        private readonly DateTime bodyLastModifiedTime = DateTime.MinValue;
        private readonly IList<string> categories = new List<string>();
        private readonly DateTime createdTime = DateTime.MinValue;
        private readonly bool hasAttachments;
        private readonly DateTime lastModifiedTime = DateTime.MinValue;

        public string Id;
        public ItemBody Body;
        public DateTime BodyLastModifiedTime => bodyLastModifiedTime;
        public IList<string> Categories => categories;
        public DateTimeTimeZone CompletedTime;
        public DateTime CreatedTime => createdTime;
        public DateTimeTimeZone DueTime;
        public bool HasAttachments => hasAttachments;
        /// <summary>
        /// None means not set. The JSON constructor parses importance only when the string is
        /// present, and both writers leave it out while it stays None unless an update names it.
        /// </summary>
        public Importance Importance = Importance.None;
        public bool IsReminderOn;
        public DateTime LastModifiedTime => lastModifiedTime;
        public Recurrence Recurrence;
        /// <summary>
        /// MinValue means no reminder time. Only later values are written unless an update names
        /// reminderDateTime.
        /// </summary>
        public DateTime ReminderTime = DateTime.MinValue;
        public DateTimeTimeZone StartTime;
        public TodoTaskStatus Status = TodoTaskStatus.None;
        public string Title;

        public TodoTask()
        {
        }

        /// <summary>
        /// Nested objects (body, completed, due and start times, recurrence) are built only when
        /// their JSON object is present, so missing ones stay null. Importance and status keep None
        /// when their strings are absent.
        /// </summary>
        internal TodoTask(JsonObject json)
        {
            Id = json.GetStringValue("id");
            bodyLastModifiedTime = json.GetDateTimeValue("bodyLastModifiedDateTime");
            JsonObject body = json.GetObjectValue("body");

            if (body != null)
            {
                Body = new ItemBody(body);
            }

            foreach (string item in json.GetStringArrayValues("categories"))
            {
                categories.Add(item);
            }

            JsonObject completedTime = json.GetObjectValue("completedDateTime");

            if (completedTime != null)
            {
                CompletedTime = new DateTimeTimeZone(completedTime);
            }

            createdTime = json.GetDateTimeValue("createdDateTime");

            JsonObject dueTime = json.GetObjectValue("dueDateTime");

            if (dueTime != null)
            {
                DueTime = new DateTimeTimeZone(dueTime);
            }

            hasAttachments = json.GetBooleanValue("hasAttachments");

            string importance = json.GetStringValue("importance");

            if (importance != null)
            {
                Importance = EnumStrings.ParseImportance(importance);
            }

            IsReminderOn = json.GetBooleanValue("isReminderOn");
            lastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");

            JsonObject recurrence = json.GetObjectValue("recurrence");

            if (recurrence != null)
            {
                Recurrence = new Recurrence(recurrence);
            }

            ReminderTime = json.GetDateTimeValue("reminderDateTime");

            JsonObject startTime = json.GetObjectValue("startDateTime");

            if (startTime != null)
            {
                StartTime = new DateTimeTimeZone(startTime);
            }

            string status = json.GetStringValue("status");

            if (status != null)
            {
                Status = EnumUtil.ParseTodoTaskStatus(status);
            }

            Title = json.GetStringValue("title");
        }
        
        /// <summary>
        /// Each nested value is written through CreatableObjectProperty. isReminderOn is written
        /// only when true, so false is never sent on create. With nothing set, the body is "{}".
        /// </summary>
        public string ToCreateJson()
        {
            string json = "";

            if (Body != null)
            {
                json += JsonWriter.CreatableObjectProperty("body", Body);
            }
            if (Categories.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("categories", Categories);
            }
            if (CompletedTime != null)
            {
                json += JsonWriter.CreatableObjectProperty("completedDateTime", CompletedTime);
            }
            if (DueTime != null)
            {
                json += JsonWriter.CreatableObjectProperty("dueDateTime", DueTime);
            }
            if (Importance != Importance.None)
            {
                json += JsonWriter.CreateStringProperty("importance", EnumStrings.FormatImportance(Importance));
            }
            if (IsReminderOn)
            {
                json += JsonWriter.CreateBoolProperty("isReminderOn", IsReminderOn);
            }
            if (Recurrence != null)
            {
                json += JsonWriter.CreatableObjectProperty("recurrence", Recurrence);
            }
            if (ReminderTime > DateTime.MinValue)
            {
                json += JsonWriter.CreateDateTimeProperty("reminderDateTime", ReminderTime);
            }
            if (StartTime != null)
            {
                json += JsonWriter.CreatableObjectProperty("startDateTime", StartTime);
            }
            if (Status != TodoTaskStatus.None)
            {
                json += JsonWriter.CreateStringProperty("status", EnumUtil.FormatTodoTaskStatus(Status));
            }
            if (Title != null)
            {
                json += JsonWriter.CreateStringProperty("title", Title);
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With no names, isReminderOn is always sent because a bool has no unset state. For
        /// example, a task holding only a title sends isReminderOn false and then title. With
        /// names, a listed property is sent even when null or at its sentinel. For example,
        /// ["dueDateTime"] with DueTime null passes null to UpdatableObjectProperty.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            if (propertyNames.Contains("body") || (propertyNames.Count == 0 && Body != null))
            {
                json += JsonWriter.UpdatableObjectProperty("body", Body);
            }
            // An empty Categories list is sent only when "categories" is named, in which case the
            // empty list is written.
            if (propertyNames.Contains("categories") || (propertyNames.Count == 0 && Categories.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("categories", Categories);
            }
            if (propertyNames.Contains("recurrence") || (propertyNames.Count == 0 && Recurrence != null))
            {
                json += JsonWriter.UpdatableObjectProperty("recurrence", Recurrence);
            }

            if (propertyNames.Contains("completedTime") || (propertyNames.Count == 0 && CompletedTime != null))
            {
                json += JsonWriter.UpdatableObjectProperty("completedDateTime", CompletedTime);
            }
            if (propertyNames.Contains("dueDateTime") || (propertyNames.Count == 0 && DueTime != null))
            {
                json += JsonWriter.UpdatableObjectProperty("dueDateTime", DueTime);
            }
            if (propertyNames.Contains("importance") || (propertyNames.Count == 0 && Importance != Importance.None))
            {
                json += JsonWriter.UpdateStringProperty("importance", EnumStrings.FormatImportance(Importance));
            }
            if (propertyNames.Contains("isReminderOn") || (propertyNames.Count == 0))
            {
                json += JsonWriter.UpdateBoolProperty("isReminderOn", IsReminderOn);
            }
            if (propertyNames.Contains("reminderDateTime") || (propertyNames.Count == 0 && ReminderTime > DateTime.MinValue))
            {
                json += JsonWriter.UpdateDateTimeProperty("reminderDateTime", ReminderTime);
            }
            if (propertyNames.Contains("startDateTime") || (propertyNames.Count == 0 && StartTime != null))
            {
                json += JsonWriter.UpdatableObjectProperty("startDateTime", StartTime);
            }
            if (propertyNames.Contains("status") || (propertyNames.Count == 0 && Status != TodoTaskStatus.None))
            {
                json += JsonWriter.UpdateStringProperty("status", EnumUtil.FormatTodoTaskStatus(Status));
            }
            if (propertyNames.Contains("title") || (propertyNames.Count == 0 && Title != null))
            {
                json += JsonWriter.UpdateStringProperty("title", Title);
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
