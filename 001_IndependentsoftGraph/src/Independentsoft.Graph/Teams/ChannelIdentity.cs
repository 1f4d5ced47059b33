/*
 * Holds a channel id and team id pair that is read from JSON and written back as a create payload.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class ChannelIdentity : ICreatable
    {
        public string ChannelId;
        public string TeamId;

        public ChannelIdentity()
        {
        }

        internal ChannelIdentity(JsonObject jsonObject)
        {
            ChannelId = jsonObject.GetStringValue("channelId");
            TeamId = jsonObject.GetStringValue("teamId");
        }

        /// <summary>
        /// Implemented explicitly, so it can only be called through ICreatable. The comma trailing
        /// the two properties is trimmed before the closing brace.
        /// </summary>
        string ICreatable.ToCreateJson()
        {
            return "{" + (JsonWriter.StringProperty("channelId", ChannelId) + JsonWriter.StringProperty("teamId", TeamId)).TrimEnd(',') + "}";
        }

        public override string ToString()
        {
            return ChannelId;
        }
    }
}
