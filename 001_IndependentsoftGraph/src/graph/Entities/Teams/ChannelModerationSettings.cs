using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class ChannelModerationSettings : ICreatable, IUpdatable
    {
        public bool AllowNewMessageFromBots;
        public bool AllowNewMessageFromConnectors;
        public ChannelReplyRestriction ReplyRestriction = ChannelReplyRestriction.UnknownFutureValue;
        public ChannelUserNewMessageRestriction UserNewMessageRestriction = ChannelUserNewMessageRestriction.UnknownFutureValue;

        public ChannelModerationSettings()
        {
        }

        internal ChannelModerationSettings(JsonObject jsonObject)
        {
            AllowNewMessageFromBots = jsonObject.GetBooleanValue(Strings.ALLOW_NEW_MESSAGE_FROM_BOTS);
            AllowNewMessageFromConnectors = jsonObject.GetBooleanValue(Strings.ALLOW_NEW_MESSAGE_FROM_CONNECTORS);

            string replyRestriction = jsonObject.GetStringValue(Strings.REPLY_RESTRICTION);

            if (replyRestriction != null)
            {
                ReplyRestriction = Utility.ToChannelReplyRestriction(replyRestriction);
            }

            string userNewMessageRestriction = jsonObject.GetStringValue(Strings.USER_NEW_MESSAGE_RESTRICTION);

            if (userNewMessageRestriction != null)
            {
                UserNewMessageRestriction = Utility.ToChannelUserNewMessageRestriction(userNewMessageRestriction);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (AllowNewMessageFromBots)
            {
                json += Json.ToJson(Strings.ALLOW_NEW_MESSAGE_FROM_BOTS, AllowNewMessageFromBots);
            }

            if (AllowNewMessageFromConnectors)
            {
                json += Json.ToJson(Strings.ALLOW_NEW_MESSAGE_FROM_CONNECTORS, AllowNewMessageFromConnectors);
            }

            if (ReplyRestriction != ChannelReplyRestriction.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.REPLY_RESTRICTION, Utility.ToString(ReplyRestriction));
            }

            if (UserNewMessageRestriction != ChannelUserNewMessageRestriction.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.USER_NEW_MESSAGE_RESTRICTION, Utility.ToString(UserNewMessageRestriction));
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

            if (propertyNames.Contains(Strings.ALLOW_NEW_MESSAGE_FROM_BOTS) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.ALLOW_NEW_MESSAGE_FROM_BOTS, AllowNewMessageFromBots);
            }

            if (propertyNames.Contains(Strings.ALLOW_NEW_MESSAGE_FROM_CONNECTORS) || propertyNames.Count == 0)
            {
                json += Json.ToJson(Strings.ALLOW_NEW_MESSAGE_FROM_CONNECTORS, AllowNewMessageFromConnectors);
            }

            if (propertyNames.Contains(Strings.REPLY_RESTRICTION) || propertyNames.Count == 0 && ReplyRestriction != ChannelReplyRestriction.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.REPLY_RESTRICTION, Utility.ToString(ReplyRestriction));
            }

            if (propertyNames.Contains(Strings.USER_NEW_MESSAGE_RESTRICTION) || propertyNames.Count == 0 && UserNewMessageRestriction != ChannelUserNewMessageRestriction.UnknownFutureValue)
            {
                json += Json.ToJson(Strings.USER_NEW_MESSAGE_RESTRICTION, Utility.ToString(UserNewMessageRestriction));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
