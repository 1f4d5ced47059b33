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
        public string Email { get; }
        public string WebUrl { get; }
        public DateTime CreatedTime { get; } = DateTime.MinValue;
        public ChannelMembershipType MembershipType = ChannelMembershipType.UnknownFutureValue;
        public ChannelModerationSettings ModerationSettings;
        public string TenantId;

        public Channel()
        {
        }

        internal Channel(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue(Strings.ID);
            Description = jsonObject.GetStringValue(Strings.DESCRIPTION);
            DisplayName = jsonObject.GetStringValue(Strings.DISPLAY_NAME);
            IsFavoriteByDefault = jsonObject.GetBooleanValue(Strings.IS_FAVORITE_BY_DEFAULT);
            Email = jsonObject.GetStringValue(Strings.EMAIL);
            WebUrl = jsonObject.GetStringValue(Strings.WEB_URL);

            string membershipType = jsonObject.GetStringValue(Strings.MEMBERSHIP_TYPE);

            if (membershipType != null)
            {
                MembershipType = Utility.ToChannelMembershipType(membershipType);
            }

            CreatedTime = jsonObject.GetDateTimeValue(Strings.CREATED_TIME);

            JsonObject moderationSettings = jsonObject.GetObjectValue(Strings.MODERATION_SETTINGS);

            if (moderationSettings != null)
            {
                ModerationSettings = new ChannelModerationSettings(moderationSettings);
            }

            TenantId = jsonObject.GetStringValue(Strings.TENANT_ID);
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (Description != null)
            {
                json += Json.ToJson(Strings.DESCRIPTION, Description);
            }

            if (DisplayName != null)
            {
                json += Json.ToJson(Strings.DISPLAY_NAME, DisplayName);
            }

            if (IsFavoriteByDefault)
            {
                json += Json.ToJson(Strings.IS_FAVORITE_BY_DEFAULT, IsFavoriteByDefault);
            }

            if (MembershipType != ChannelMembershipType.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.MEMBERSHIP_TYPE, Utility.ToString(MembershipType));
            }

            if (ModerationSettings != null)
            {
                json += Json.ToJson(Strings.MODERATION_SETTINGS, ModerationSettings);
            }

            if (TenantId != null)
            {
                json += Json.ToJson(Strings.TENANT_ID, TenantId);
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

            if (propertyNames.Contains(Strings.DESCRIPTION) || propertyNames.Count == 0 && Description != null)
            {
                json += Json.ToJson(Strings.DESCRIPTION, Description);
            }

            if (propertyNames.Contains(Strings.DISPLAY_NAME) || propertyNames.Count == 0 && DisplayName != null)
            {
                json += Json.ToJson(Strings.DISPLAY_NAME, DisplayName);
            }

            if (propertyNames.Contains(Strings.IS_FAVORITE_BY_DEFAULT) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.IS_FAVORITE_BY_DEFAULT, IsFavoriteByDefault);
            }

            if (propertyNames.Contains(Strings.MEMBERSHIP_TYPE) || propertyNames.Count == 0 && MembershipType != ChannelMembershipType.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.MEMBERSHIP_TYPE, Utility.ToString(MembershipType));
            }

            if (propertyNames.Contains(Strings.MODERATION_SETTINGS) || propertyNames.Count == 0 && ModerationSettings != null)
            {
                json += Json.ToJson(Strings.MODERATION_SETTINGS, ModerationSettings);
            }

            if (propertyNames.Contains(Strings.TENANT_ID) || propertyNames.Count == 0 && TenantId != null)
            {
                json += Json.ToJson(Strings.TENANT_ID, TenantId);
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
