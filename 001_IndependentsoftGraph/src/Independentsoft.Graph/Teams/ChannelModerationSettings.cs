/*
 * Maps a channel's moderation options between parsed JSON and create or update payloads: two flags
 * for bots and connectors, and two restriction enums converted through EnumConverter. The JSON
 * constructor reads the flags directly and parses each restriction only when its string is
 * present. ToCreateJson writes true flags and restrictions that are set. ToUpdateJson writes the
 * properties the caller names or, with no names, both flags plus whichever restrictions are set.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class ChannelModerationSettings : ICreatable, IUpdatable
    {
        public bool AllowNewMessageFromBots;
        public bool AllowNewMessageFromConnectors;
        /// <summary>
        /// UnknownFutureValue on either restriction means not set; both writers skip it unless the
        /// caller names it.
        /// </summary>
        public ChannelReplyRestriction ReplyRestriction = ChannelReplyRestriction.UnknownFutureValue;
        public ChannelUserNewMessageRestriction UserNewMessageRestriction = ChannelUserNewMessageRestriction.UnknownFutureValue;

        public ChannelModerationSettings()
        {
        }

        internal ChannelModerationSettings(JsonObject jsonObject)
        {
            AllowNewMessageFromBots = jsonObject.GetBooleanValue("allowNewMessageFromBots");
            AllowNewMessageFromConnectors = jsonObject.GetBooleanValue("allowNewMessageFromConnectors");

            string replyRestriction = jsonObject.GetStringValue("replyRestriction");

            // A null string keeps the unset default instead of being parsed.
            if (replyRestriction != null)
            {
                ReplyRestriction = EnumConverter.ParseChannelReplyRestriction(replyRestriction);
            }

            string userNewMessageRestriction = jsonObject.GetStringValue("userNewMessageRestriction");

            if (userNewMessageRestriction != null)
            {
                UserNewMessageRestriction = EnumConverter.ParseChannelUserNewMessageRestriction(userNewMessageRestriction);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            // False flags equal their default and are omitted, so a create payload only ever
            // carries true for these two.
            if (AllowNewMessageFromBots)
            {
                json += JsonWriter.CreateBoolProperty("allowNewMessageFromBots", AllowNewMessageFromBots);
            }

            if (AllowNewMessageFromConnectors)
            {
                json += JsonWriter.CreateBoolProperty("allowNewMessageFromConnectors", AllowNewMessageFromConnectors);
            }

            if (ReplyRestriction != ChannelReplyRestriction.UnknownFutureValue)
            {
                json += JsonWriter.CreateStringProperty("replyRestriction", EnumConverter.FormatChannelReplyRestriction(ReplyRestriction));
            }

            if (UserNewMessageRestriction != ChannelUserNewMessageRestriction.UnknownFutureValue)
            {
                json += JsonWriter.CreateStringProperty("userNewMessageRestriction", EnumConverter.FormatChannelUserNewMessageRestriction(UserNewMessageRestriction));
            }

            // Drops the comma after the last property; with both flags false and both restrictions
            // unset the result is {}.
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
            // A null list is treated as empty, which selects the mode that writes every set value.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // With no names both flags are always written, false included, since a bool cannot be
            // unset.
            if (propertyNames.Contains("allowNewMessageFromBots") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowNewMessageFromBots", AllowNewMessageFromBots);
            }

            if (propertyNames.Contains("allowNewMessageFromConnectors") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowNewMessageFromConnectors", AllowNewMessageFromConnectors);
            }

            // Because && binds first, naming replyRestriction writes it even while it holds
            // UnknownFutureValue, formatting that value through EnumConverter. With no names it is
            // written only when set.
            if (propertyNames.Contains("replyRestriction") || propertyNames.Count == 0 && ReplyRestriction != ChannelReplyRestriction.UnknownFutureValue)
            {
                json += JsonWriter.UpdateStringProperty("replyRestriction", EnumConverter.FormatChannelReplyRestriction(ReplyRestriction));
            }

            if (propertyNames.Contains("userNewMessageRestriction") || propertyNames.Count == 0 && UserNewMessageRestriction != ChannelUserNewMessageRestriction.UnknownFutureValue)
            {
                json += JsonWriter.UpdateStringProperty("userNewMessageRestriction", EnumConverter.FormatChannelUserNewMessageRestriction(UserNewMessageRestriction));
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }
    }
}
