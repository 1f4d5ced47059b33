using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class Chat : ICreatable, IUpdatable
    {
        public string Id { get; }
        public string Topic;
        public DateTime CreatedTime { get; }
        public DateTime LastUpdatedTime { get; }
        public ChatType Type;
        public ChatViewpoint Viewpoint { get; }
        public string WebUrl { get; }

        public IList<ConversationMember> Members
        {
            get { return members; }
        }

        public IList<TeamsApp> InstalledApps
        {
            get { return installedApps; }
        }

        private readonly IList<ConversationMember> members = new List<ConversationMember>();
        private readonly IList<TeamsApp> installedApps = new List<TeamsApp>();

        public Chat()
        {
        }

        internal Chat(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue(Strings.ID);
            Topic = jsonObject.GetStringValue(Strings.TOPIC);
            CreatedTime = jsonObject.GetDateTimeValue(Strings.CREATED_TIME);
            LastUpdatedTime = jsonObject.GetDateTimeValue(Strings.LAST_UPDATED_TIME);

            string type = jsonObject.GetStringValue(Strings.TYPE);

            if (type != null)
            {
                Type = Utility.ToChatType(type);
            }

            JsonObject viewpoint = jsonObject.GetObjectValue(Strings.VIEWPOINT);

            if (viewpoint != null)
            {
                Viewpoint = new ChatViewpoint(viewpoint);
            }
            WebUrl = jsonObject.GetStringValue(Strings.WEB_URL);

            foreach (JsonObject value in jsonObject.GetArrayValues(Strings.MEMBERS))
            {
                ConversationMember member = new ConversationMember(value);
                Members.Add(member);
            }

            foreach (JsonObject value in jsonObject.GetArrayValues(Strings.INSTALLED_APPS))
            {
                TeamsApp app = new TeamsApp(value);
                InstalledApps.Add(app);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (!String.IsNullOrEmpty(Topic))
            {
                json += Json.ToJson(Strings.TOPIC, Topic);
            }

            json += Json.ToJson(Strings.TYPE, Utility.ToString(Type));

            if (Viewpoint != null)
            {
                json += Json.ToJson(Strings.VIEWPOINT, Viewpoint);
            }

            if (Members.Count > 0)
            {
                json += Json.ToJson(Strings.MEMBERS, Members);
            }

            if (InstalledApps.Count > 0)
            {
                json += Json.ToJson(Strings.INSTALLED_APPS, InstalledApps);
            }

            json = json.TrimEnd(new char[] { ',' });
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

            string json = "{";

            if (propertyNames.Contains(Strings.TOPIC) || propertyNames.Count == 0 && Topic != null)
            {
                json += Json.ToJson(Strings.TOPIC, Topic);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return Topic;
        }
    }
}
