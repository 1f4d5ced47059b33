/*
 * Carries five messaging permission flags for a team and turns them into JSON bodies. The internal
 * constructor reads each flag from a parsed JsonObject. ToCreateJson always writes all five, and
 * ToUpdateJson writes either all five or only those named. ToString returns the creation JSON, so
 * printing an instance shows the same body a create request would send.
 */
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

			// False flags are written too, so the body always holds all five properties.
			json += JsonWriter.CreateBoolProperty("allowUserEditMessages", AllowUserEditMessages);
			json += JsonWriter.CreateBoolProperty("allowUserDeleteMessages", AllowUserDeleteMessages);
			json += JsonWriter.CreateBoolProperty("allowOwnerDeleteMessages", AllowOwnerDeleteMessages);
			json += JsonWriter.CreateBoolProperty("allowTeamMentions", AllowTeamMentions);
			json += JsonWriter.CreateBoolProperty("allowChannelMentions", AllowChannelMentions);

			// Strips the comma left after the last property so the object closes with a brace.
			json = json.TrimEnd(',');

            json += "}";

            return json;
        }
             
		public string ToUpdateJson()
		{
            return ToUpdateJson(null);
		}

		/// <summary>
		/// A null list is replaced with an empty one, and an empty list selects all five flags.
		/// Otherwise only names that match the keys exactly are written. For example,
		/// {"allowTeamMentions"} yields a body with that one property, and an unknown name adds
		/// nothing.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

			if (propertyNames.Contains("allowUserEditMessages") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateBoolProperty("allowUserEditMessages", AllowUserEditMessages);
			}

			if (propertyNames.Contains("allowUserDeleteMessages") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateBoolProperty("allowUserDeleteMessages", AllowUserDeleteMessages);
			}

			if (propertyNames.Contains("allowOwnerDeleteMessages") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateBoolProperty("allowOwnerDeleteMessages", AllowOwnerDeleteMessages);
			}

			if (propertyNames.Contains("allowTeamMentions") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateBoolProperty("allowTeamMentions", AllowTeamMentions);
			}

			if (propertyNames.Contains("allowChannelMentions") || propertyNames.Count == 0)
			{
				json += JsonWriter.UpdateBoolProperty("allowChannelMentions", AllowChannelMentions);
			}

			json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns the creation body, not a readable summary.
        /// </summary>
        public override string ToString()
        {
            return ToCreateJson();
        }
    }
}
