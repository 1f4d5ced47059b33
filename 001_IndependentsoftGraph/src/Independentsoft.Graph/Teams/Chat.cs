/*
 * Maps a chat between parsed JSON and create or update payloads, with members and installed apps
 * as nested object lists. The JSON constructor reads the get-only id, times, viewpoint and web
 * URL, and appends each element of the members and installedApps arrays to the two lists.
 * ToCreateJson writes the topic, the type, the viewpoint's last-read time and the lists that are
 * not empty. ToUpdateJson can write only the topic.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class Chat : ICreatable, IUpdatable
    {
        public string Id { get; }
        public string Topic;
        /// <summary>
        /// Id, both times, Viewpoint and WebUrl are assigned only by the JSON constructor.
        /// </summary>
        public DateTime CreatedTime { get; }
        public DateTime LastUpdatedTime { get; }
        /// <summary>
        /// Type has no unset marker and ToCreateJson always writes it, so a new chat sends the
        /// enum's default unless Type is assigned.
        /// </summary>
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
            Id = jsonObject.GetStringValue("id");
            Topic = jsonObject.GetStringValue("topic");
            CreatedTime = jsonObject.GetDateTimeValue("createdDateTime");
            LastUpdatedTime = jsonObject.GetDateTimeValue("lastUpdatedDateTime");

            string type = jsonObject.GetStringValue("chatType");

            // A missing chatType leaves Type at its default.
            if (type != null)
            {
                Type = EnumConverter.ParseChatType(type);
            }

            JsonObject viewpoint = jsonObject.GetObjectValue("viewpoint");

            if (viewpoint != null)
            {
                Viewpoint = new ChatViewpoint(viewpoint);
            }
            WebUrl = jsonObject.GetStringValue("webUrl");

            // The foreach casts each element to JsonObject, so a non-object element throws
            // InvalidCastException.
            foreach (JsonObject value in jsonObject.GetArrayValues("members"))
            {
                ConversationMember member = new ConversationMember(value);
                Members.Add(member);
            }

            foreach (JsonObject value in jsonObject.GetArrayValues("installedApps"))
            {
                TeamsApp app = new TeamsApp(value);
                InstalledApps.Add(app);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            // Both null and empty topics are left out of the create payload.
            if (!String.IsNullOrEmpty(Topic))
            {
                json += JsonWriter.CreateStringProperty("topic", Topic);
            }

            json += JsonWriter.CreateStringProperty("chatType", EnumConverter.FormatChatType(Type));

            // Viewpoint is non-null only on a chat built from JSON; only its last-read time is
            // written, wrapped by hand in a nested object with its trailing comma trimmed.
            if (Viewpoint != null)
            {
                json += JsonWriter.RawProperty("viewpoint", "{" + JsonWriter.DateTimeProperty("lastMessageReadDateTime", Viewpoint.LastMessageReadTime, true).TrimEnd(',') + "}");
            }

            // Each member and app is written through its creatable JSON form, and empty lists are
            // omitted.
            if (Members.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("members", Members);
            }

            if (InstalledApps.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("installedApps", InstalledApps);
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

            // Topic is the only updatable property, so any list of names without "topic" yields
            // {}.
            if (propertyNames.Contains("topic") || propertyNames.Count == 0 && Topic != null)
            {
                json += JsonWriter.UpdateStringProperty("topic", Topic);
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
