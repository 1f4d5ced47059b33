/*
 * Maps a channel's properties between parsed JSON and create or update payloads. The internal JSON
 * constructor reads every field from the object, including the get-only Email, WebUrl and
 * CreatedTime and a nested ChannelModerationSettings. readValue and readValues parse raw response
 * text into one channel or into the elements of a value array. ToCreateJson writes only set fields
 * and ToUpdateJson writes named or set fields; the two ToJsonString overloads just forward to
 * them. Id, Email, WebUrl and CreatedTime are never written to either payload.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class Channel : ICreatable, IUpdatable
    {
        public string Id;
        public string Description;
        public string DisplayName;
        public bool IsFavoriteByDefault;
        /// <summary>
        /// Email, WebUrl and CreatedTime are assigned only by the JSON constructor; the public
        /// constructor leaves them null, null and DateTime.MinValue.
        /// </summary>
        public string Email { get; }
        public string WebUrl { get; }
        public DateTime CreatedTime { get; } = DateTime.MinValue;
        /// <summary>
        /// UnknownFutureValue marks the membership type as unset, so it is skipped on create and on
        /// an update with no names.
        /// </summary>
        public ChannelMembershipType MembershipType = ChannelMembershipType.UnknownFutureValue;
        public ChannelModerationSettings ModerationSettings;
        public string TenantId;

        public Channel()
        {
        }

        internal Channel(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            Description = jsonObject.GetStringValue("description");
            DisplayName = jsonObject.GetStringValue("displayName");
            IsFavoriteByDefault = jsonObject.GetBooleanValue("isFavoriteByDefault");
            Email = jsonObject.GetStringValue("email");
            WebUrl = jsonObject.GetStringValue("webUrl");

            string membershipType = jsonObject.GetStringValue("membershipType");

            // An absent membershipType keeps the unset default rather than being parsed.
            if (membershipType != null)
            {
                MembershipType = EnumConverter.ParseChannelMembershipType(membershipType);
            }

            CreatedTime = jsonObject.GetDateTimeValue("createdDateTime");

            JsonObject moderationSettings = jsonObject.GetObjectValue("moderationSettings");

            if (moderationSettings != null)
            {
                ModerationSettings = new ChannelModerationSettings(moderationSettings);
            }

            TenantId = jsonObject.GetStringValue("tenantId");
        }

        public string ToCreateJson()
        {
            string json = "{";

            // Only null counts as unset here, so an empty Description is still written.
            if (Description != null)
            {
                json += JsonWriter.CreateStringProperty("description", Description);
            }

            if (DisplayName != null)
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }

            // False is left out on create because it equals the default.
            if (IsFavoriteByDefault)
            {
                json += JsonWriter.CreateBoolProperty("isFavoriteByDefault", IsFavoriteByDefault);
            }

            if (MembershipType != ChannelMembershipType.UnknownFutureValue)
            {
                json += JsonWriter.CreateStringProperty("membershipType", EnumConverter.FormatChannelMembershipType(MembershipType));
            }

            if (ModerationSettings != null)
            {
                json += JsonWriter.CreatableProperty("moderationSettings", ModerationSettings);
            }

            if (TenantId != null)
            {
                json += JsonWriter.CreateStringProperty("tenantId", TenantId);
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

            // && binds tighter than ||. For example, names ["description"] with Description null
            // still writes description, while an empty list writes it only when non-null.
            if (propertyNames.Contains("description") || propertyNames.Count == 0 && Description != null)
            {
                json += JsonWriter.UpdateStringProperty("description", Description);
            }

            if (propertyNames.Contains("displayName") || propertyNames.Count == 0 && DisplayName != null)
            {
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }

            // A bool has no unset state, so with no names isFavoriteByDefault is always written.
            if (propertyNames.Contains("isFavoriteByDefault") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isFavoriteByDefault", IsFavoriteByDefault);
            }

            if (propertyNames.Contains("membershipType") || propertyNames.Count == 0 && MembershipType != ChannelMembershipType.UnknownFutureValue)
            {
                json += JsonWriter.UpdateStringProperty("membershipType", EnumConverter.FormatChannelMembershipType(MembershipType));
            }

            // Naming moderationSettings while it is null still passes null to UpdatableProperty.
            if (propertyNames.Contains("moderationSettings") || propertyNames.Count == 0 && ModerationSettings != null)
            {
                json += JsonWriter.UpdatableProperty("moderationSettings", ModerationSettings);
            }

            if (propertyNames.Contains("tenantId") || propertyNames.Count == 0 && TenantId != null)
            {
                json += JsonWriter.UpdateStringProperty("tenantId", TenantId);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        internal string ToJsonString()
        {
            return ToCreateJson();
        }

        internal string ToJsonString(IList<string> propertyNames)
        {
            return ToUpdateJson(propertyNames);
        }

        /// <summary>
        /// The parse result is cast straight to JsonObject, so text that parses to anything other
        /// than an object throws InvalidCastException.
        /// </summary>
        internal static Channel readValue(string json)
        {
            return new Channel((JsonObject)new JsonParser(json).Parse());
        }

        /// <summary>
        /// Reads a collection response in which each element of the top-level value array must be
        /// an object and becomes one Channel.
        /// </summary>
        internal static IList<Channel> readValues(string json)
        {
            IList<Channel> channels = new List<Channel>();

            foreach (JsonValue item in ((JsonObject)new JsonParser(json).Parse()).GetArrayValues("value"))
            {
                channels.Add(new Channel((JsonObject)item));
            }

            return channels;
        }

        /// <summary>
        /// Returns DisplayName, which is null when the JSON had no display name.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
