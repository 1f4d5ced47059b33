using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;
using Independentsoft.Json.Writer;

namespace Independentsoft.Graph.Teams
{
    public class AadUserConversationMember : ConversationMember, ICreatable, IUpdatable
    {
        public string Email;
        public string TenantId;

        public AadUserConversationMember()
        {
        }
        internal AadUserConversationMember(JsonObject json)
        {
            Id = json.GetStringValue("id");
            DisplayName = json.GetStringValue("displayName");

            foreach (string item in json.GetStringArrayValues("roles"))
            {
                Roles.Add(item);
            }

            VisibleHistoryStartTime = json.GetDateTimeValue("visibleHistoryStartDateTime");
            UserId = json.GetStringValue("userId");
            Email = json.GetStringValue("email");
            TenantId = json.GetStringValue("tenantId");
        }

        public override string ToCreateJson()
        {
            string json = "";

            json += JsonBuilder.PropertyString("@odata.type", "#microsoft.graph.aadUserConversationMember");

            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonBuilder.PropertyString("displayName", DisplayName);
            }
            if (Roles.Count > 0)
            {
                json += JsonBuilder.PropertyString("roles", Roles);
            }
            if (VisibleHistoryStartTime > DateTime.MinValue)
            {
                json += JsonBuilder.PropertyString("visibleHistoryStartDateTime", VisibleHistoryStartTime, false);
            }
            if (!string.IsNullOrEmpty(Email))
            {
                json += JsonBuilder.PropertyString("email", Email);
            }
            if (!string.IsNullOrEmpty(TenantId))
            {
                json += JsonBuilder.PropertyString("tenantId", TenantId);
            }
            if (UserId != null)
            {
                json += JsonBuilder.PropertyString("userId", UserId);
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            json += JsonBuilder.RequiredPropertyString("@odata.type", "#microsoft.graph.aadUserConversationMember");

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonBuilder.RequiredPropertyString("displayName", DisplayName);
            }
            if (propertyNames.Contains("roles") || (propertyNames.Count == 0 && Roles.Count > 0))
            {
                json += JsonBuilder.RequiredPropertyString("roles", Roles);
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
