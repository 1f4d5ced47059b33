using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
    /// <summary>
    /// The automatic replies (out of office) settings of a mailbox.
    /// </summary>
    public class AutomaticRepliesSetting : ICreatable, IUpdatable
    {
        public AutomaticRepliesStatus Status;
        public ExternalAudience ExternalAudience;
        public string InternalReplyMessage;
        public string ExternalReplyMessage;
        public DateTimeTimeZone ScheduledStartDateTime;
        public DateTimeTimeZone ScheduledEndDateTime;

        public AutomaticRepliesSetting()
        {
        }

        internal AutomaticRepliesSetting(JsonObject jsonObject)
        {
            Status = EnumStrings.ParseAutomaticRepliesStatus(jsonObject.GetStringValue("status"));
            ExternalAudience = EnumStrings.ParseExternalAudience(jsonObject.GetStringValue("externalAudience"));
            InternalReplyMessage = jsonObject.GetStringValue("internalReplyMessage");
            ExternalReplyMessage = jsonObject.GetStringValue("externalReplyMessage");

            if (jsonObject.GetObjectValue("scheduledStartDateTime") != null)
            {
                ScheduledStartDateTime = new DateTimeTimeZone(jsonObject.GetObjectValue("scheduledStartDateTime"));
            }

            if (jsonObject.GetObjectValue("scheduledEndDateTime") != null)
            {
                ScheduledEndDateTime = new DateTimeTimeZone(jsonObject.GetObjectValue("scheduledEndDateTime"));
            }
        }

        public string ToCreateJson()
        {
            return ToUpdateJson(null);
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

            string json = "{";

            if (propertyNames.Contains("status") || propertyNames.Count == 0)
            {
                json += JsonWriter.StringProperty("status", EnumStrings.FormatAutomaticRepliesStatus(Status));
            }

            if (propertyNames.Contains("externalAudience") || propertyNames.Count == 0)
            {
                json += JsonWriter.StringProperty("externalAudience", EnumStrings.FormatExternalAudience(ExternalAudience));
            }

            if (propertyNames.Contains("internalReplyMessage") || (propertyNames.Count == 0 && InternalReplyMessage != null))
            {
                json += JsonWriter.StringProperty("internalReplyMessage", InternalReplyMessage);
            }

            if (propertyNames.Contains("externalReplyMessage") || (propertyNames.Count == 0 && ExternalReplyMessage != null))
            {
                json += JsonWriter.StringProperty("externalReplyMessage", ExternalReplyMessage);
            }

            if (propertyNames.Contains("scheduledStartDateTime") || (propertyNames.Count == 0 && ScheduledStartDateTime != null))
            {
                json += JsonWriter.UpdatableProperty("scheduledStartDateTime", ScheduledStartDateTime);
            }

            if (propertyNames.Contains("scheduledEndDateTime") || (propertyNames.Count == 0 && ScheduledEndDateTime != null))
            {
                json += JsonWriter.UpdatableProperty("scheduledEndDateTime", ScheduledEndDateTime);
            }

            return json.TrimEnd(',') + "}";
        }
    }
}
