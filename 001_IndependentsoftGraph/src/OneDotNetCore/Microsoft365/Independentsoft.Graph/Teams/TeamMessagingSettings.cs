using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Teams
{
    public class TeamMessagingSettings : ICreatable, IUpdatable
    {        
        public bool AllowUserEditMessages;
        public bool AllowUserDeleteMessages;
        public bool AllowOwnerDeleteMessages;
        public bool AllowTeamMentions;
        public bool AllowChannelMentions;

        public TeamMessagingSettings()
        {
           
        }

        internal TeamMessagingSettings(JsonObject jsonObject)
        {
			AllowUserEditMessages = jsonObject.GetBooleanValue("allowUserEditMessages");
			AllowUserDeleteMessages = jsonObject.GetBooleanValue("allowUserDeleteMessages");
			AllowOwnerDeleteMessages = jsonObject.GetBooleanValue("allowOwnerDeleteMessages");
			AllowTeamMentions = jsonObject.GetBooleanValue("allowTeamMentions");
			AllowChannelMentions = jsonObject.GetBooleanValue("allowChannelMentions");
		}

		public string ToCreateJson()
        {
            string json = "{";

			json += CreateUtil.AppendBoolean("allowUserEditMessages", AllowUserEditMessages);
			json += CreateUtil.AppendBoolean("allowUserDeleteMessages", AllowUserDeleteMessages);
			json += CreateUtil.AppendBoolean("allowOwnerDeleteMessages", AllowOwnerDeleteMessages);
			json += CreateUtil.AppendBoolean("allowTeamMentions", AllowTeamMentions);
			json += CreateUtil.AppendBoolean("allowChannelMentions", AllowChannelMentions);

			json = json.TrimEnd(',');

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

			if (propertyNames.Contains("allowUserEditMessages") || propertyNames.Count == 0)
			{
				json += UpdateUtil.AppendBoolean("allowUserEditMessages", AllowUserEditMessages);
			}

			if (propertyNames.Contains("allowUserDeleteMessages") || propertyNames.Count == 0)
			{
				json += UpdateUtil.AppendBoolean("allowUserDeleteMessages", AllowUserDeleteMessages);
			}

			if (propertyNames.Contains("allowOwnerDeleteMessages") || propertyNames.Count == 0)
			{
				json += UpdateUtil.AppendBoolean("allowOwnerDeleteMessages", AllowOwnerDeleteMessages);
			}

			if (propertyNames.Contains("allowTeamMentions") || propertyNames.Count == 0)
			{
				json += UpdateUtil.AppendBoolean("allowTeamMentions", AllowTeamMentions);
			}

			if (propertyNames.Contains("allowChannelMentions") || propertyNames.Count == 0)
			{
				json += UpdateUtil.AppendBoolean("allowChannelMentions", AllowChannelMentions);
			}

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public override string ToString()
        {
            return ToCreateJson();
        }
    }
}
