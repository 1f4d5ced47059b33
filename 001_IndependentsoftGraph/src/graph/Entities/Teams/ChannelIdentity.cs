using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class ChannelIdentity
    {
        public string ChannelId;
        public string TeamId;

        public ChannelIdentity()
        {
        }

        internal ChannelIdentity(JsonObject jsonObject)
        {
            ChannelId = jsonObject.GetStringValue(Strings.CHANNEL_ID);
            TeamId = jsonObject.GetStringValue(Strings.TEAM_ID);
        }

        public override string ToString()
        {
            return ChannelId;
        }
    }
}
