/*
 * Maps a Teams conversation member that is an Azure AD user between Graph JSON and public fields.
 * The internal constructor reads a response object, ToCreateJson builds a body for creating the
 * member, and ToUpdateJson builds one for updating it. Both writers always begin with the member's
 * @odata.type. They then append property fragments, trim the trailing comma left after the last
 * fragment, and wrap the result in braces.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class AadUserConversationMember : ConversationMember, ICreatable, IUpdatable
    {
        public string Email;
        public string TenantId;

        public AadUserConversationMember()
        {
        }
        /// <summary>
        /// Fills every field from a response object. Roles are appended to the inherited Roles
        /// list, so their order follows the JSON array.
        /// </summary>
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

        /// <summary>
        /// Writes only fields that carry a value: strings must be non-empty, Roles must have
        /// entries, and the history start must be later than DateTime.MinValue, which marks it as
        /// unset.
        /// </summary>
        public override string ToCreateJson()
        {
            string json = "";

            json += JsonWriter.CreateStringProperty("@odata.type", "#microsoft.graph.aadUserConversationMember");

            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }
            if (Roles.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("roles", Roles);
            }
            if (VisibleHistoryStartTime > DateTime.MinValue)
            {
                json += JsonWriter.CreateDateTimeProperty("visibleHistoryStartDateTime", VisibleHistoryStartTime, false);
            }
            if (!string.IsNullOrEmpty(Email))
            {
                json += JsonWriter.CreateStringProperty("email", Email);
            }
            if (!string.IsNullOrEmpty(TenantId))
            {
                json += JsonWriter.CreateStringProperty("tenantId", TenantId);
            }
            // Checked only against null, unlike the strings above, so an empty UserId is still
            // written.
            if (UserId != null)
            {
                json += JsonWriter.CreateStringProperty("userId", UserId);
            }

            json = json.TrimEnd(',');
            json = "{" + json + "}";

            return json;
        }

        public override string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With a null or empty list, displayName is sent whenever it is not null (an empty string
        /// still counts), and roles whenever the list has entries. With names, only the listed
        /// properties are sent, whatever their value, so a listed null displayName is written too.
        /// Email, tenantId and userId never appear in an update.
        /// </summary>
        public override string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "";

            json += JsonWriter.UpdateStringProperty("@odata.type", "#microsoft.graph.aadUserConversationMember");

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }
            if (propertyNames.Contains("roles") || (propertyNames.Count == 0 && Roles.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("roles", Roles);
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
