using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Users
{
    /// <summary>
    /// Settings for the primary mailbox of a user.
    /// </summary>
    public class MailboxSettings : ICreatable, IUpdatable
    {
        public string ArchiveFolder;
        public AutomaticRepliesSetting AutomaticRepliesSetting;
        public string DateFormat;
        public string TimeFormat;
        public string TimeZone;
        public WorkingHours WorkingHours;

        public MailboxSettings()
        {
        }

        internal MailboxSettings(JsonObject jsonObject)
        {
            ArchiveFolder = jsonObject.GetStringValue("archiveFolder");
            DateFormat = jsonObject.GetStringValue("dateFormat");
            TimeFormat = jsonObject.GetStringValue("timeFormat");
            TimeZone = jsonObject.GetStringValue("timeZone");

            if (jsonObject.GetObjectValue("automaticRepliesSetting") != null)
            {
                AutomaticRepliesSetting = new AutomaticRepliesSetting(jsonObject.GetObjectValue("automaticRepliesSetting"));
            }

            if (jsonObject.GetObjectValue("workingHours") != null)
            {
                WorkingHours = new WorkingHours(jsonObject.GetObjectValue("workingHours"));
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

            if (propertyNames.Contains("archiveFolder") || (propertyNames.Count == 0 && ArchiveFolder != null))
            {
                json += JsonWriter.StringProperty("archiveFolder", ArchiveFolder);
            }

            if (propertyNames.Contains("automaticRepliesSetting") || (propertyNames.Count == 0 && AutomaticRepliesSetting != null))
            {
                json += JsonWriter.UpdatableProperty("automaticRepliesSetting", AutomaticRepliesSetting);
            }

            if (propertyNames.Contains("dateFormat") || (propertyNames.Count == 0 && DateFormat != null))
            {
                json += JsonWriter.StringProperty("dateFormat", DateFormat);
            }

            if (propertyNames.Contains("timeFormat") || (propertyNames.Count == 0 && TimeFormat != null))
            {
                json += JsonWriter.StringProperty("timeFormat", TimeFormat);
            }

            if (propertyNames.Contains("timeZone") || (propertyNames.Count == 0 && TimeZone != null))
            {
                json += JsonWriter.StringProperty("timeZone", TimeZone);
            }

            if (propertyNames.Contains("workingHours") || (propertyNames.Count == 0 && WorkingHours != null))
            {
                json += JsonWriter.UpdatableProperty("workingHours", WorkingHours);
            }

            return json.TrimEnd(',') + "}";
        }
    }
}
