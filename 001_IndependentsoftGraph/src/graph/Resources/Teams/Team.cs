using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class Team : ICreatable, IUpdatable
    {
        internal Team(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            DisplayName = jsonObject.GetStringValue("displayName");
            Description = jsonObject.GetStringValue("description");
            Classification = jsonObject.GetStringValue("classification");

            string specialization = jsonObject.GetStringValue("specialization");

            if(specialization != null)
            {
                Specialization = EnumUtil.ParseTeamSpecialization(specialization);
            }

            string visibility = jsonObject.GetStringValue("visibility");

            if(visibility != null)
            {
                Visibility = EnumUtil.ParseTeamVisibilityType(visibility);
            }

            Independentsoft.Json.Parser.JsonObject funSettingsObject = jsonObject.GetObjectValue("funSettings");
            if (funSettingsObject != null)
            {
                FunSettings = new TeamFunSettings(funSettingsObject);
            }

            Independentsoft.Json.Parser.JsonObject guestSettingsObject = jsonObject.GetObjectValue("guestSettings");
            if (guestSettingsObject != null)
            {
                GuestSettings = new TeamGuestSettings(guestSettingsObject);
            }

            InternalId = jsonObject.GetStringValue("internalId");
            IsArchived = jsonObject.GetBooleanValue("isArchived");

            Independentsoft.Json.Parser.JsonObject memberSettingsObject = jsonObject.GetObjectValue("memberSettings");
            if (memberSettingsObject != null)
            {
                MemberSettings = new TeamMemberSettings(memberSettingsObject);
            }

            Independentsoft.Json.Parser.JsonObject messagingSettingsObject = jsonObject.GetObjectValue("messagingSettings");
            if (messagingSettingsObject != null)
            {
                MessagingSettings = new TeamMessagingSettings(messagingSettingsObject);
            }

            Independentsoft.Json.Parser.JsonObject discoverySettingsObject = jsonObject.GetObjectValue("discoverySettings");
            if (discoverySettingsObject != null)
            {
                DiscoverySettings = new TeamDiscoverySettings(discoverySettingsObject);
            }

            webUrl = jsonObject.GetStringValue("webUrl");

            Independentsoft.Json.Parser.JsonObject classSettingsObject = jsonObject.GetObjectValue("classSettings");
            if (classSettingsObject != null)
            {
                ClassSettings = new TeamClassSettings(classSettingsObject);
            }

            IsMembershipLimitedToOwners = jsonObject.GetBooleanValue("isMembershipLimitedToOwners");
            createdTime = jsonObject.GetDateTimeValue("createdTime");

            Independentsoft.Json.Parser.JsonObject summaryObject = jsonObject.GetObjectValue("summary");
            if (summaryObject != null)
            {
                summary = new TeamSummary(summaryObject);
            }

            tenantId = jsonObject.GetStringValue("tenantId");

            foreach (Independentsoft.Json.Parser.JsonObject memberValue in jsonObject.GetArrayValues("members"))
            {
                if (memberValue != null)
                {
                    string odataType = memberValue.GetStringValue("@odata.type");

                    if (odataType == "#microsoft.graph.aadUserConversationMember")
                    {
                        AadUserConversationMember member = new AadUserConversationMember(memberValue);
                        Members.Add(member);
                    }
                    else if (odataType == "#microsoft.graph.conversationMember")
                    {
                        ConversationMember member = new ConversationMember(memberValue);
                        Members.Add(member);
                    }
                }
            }
        }

        public string Group;
        public string Id;
        public string DisplayName;
        public string Description;
        public string Classification;
        public TeamSpecialization Specialization = TeamSpecialization.None;
        public TeamVisibilityType Visibility = TeamVisibilityType.Public;
        public string Template = "Standard";
        public TeamFunSettings FunSettings;
        public TeamGuestSettings GuestSettings;
        public string InternalId;
        public bool IsArchived;
        public TeamMemberSettings MemberSettings;
        public TeamMessagingSettings MessagingSettings;
        public TeamDiscoverySettings DiscoverySettings;
        private readonly string webUrl;
        public TeamClassSettings ClassSettings;
        public bool IsMembershipLimitedToOwners;
        private readonly DateTime createdTime;
        private readonly TeamSummary summary;
        private readonly string tenantId;
        private readonly IList<ConversationMember> members = new List<ConversationMember>();

        public string WebUrl
        {
            get
            {
                return webUrl;
            }
        }

        public DateTime CreatedTime
        {
            get
            {
                return createdTime;
            }
        }

        public TeamSummary Summary
        {
            get
            {
                return summary;
            }
        }

        public string TenantId
        {
            get
            {
                return tenantId;
            }
        }

        public IList<ConversationMember> Members
        {
            get
            {
                return members;
            }
        }

        public Team()
        {
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (string.IsNullOrEmpty(Template) == false)
            {
                json += JsonValue.Pair("template@odata.bind", Template);
            }

            if (string.IsNullOrEmpty(Group) == false)
            {
                json += JsonValue.Pair("group@odata.bind", Group);
            }
            if (string.IsNullOrEmpty(DisplayName) == false)
            {
                json += JsonValue.Pair("displayName", DisplayName);
            }
            if (string.IsNullOrEmpty(Description) == false)
            {
                json += JsonValue.Pair("description", Description);
            }
            if (string.IsNullOrEmpty(Classification) == false)
            {
                json += JsonValue.Pair("classification", Classification);
            }
            if (Specialization != TeamSpecialization.UnknownFutureValue)
            {
                json += JsonValue.Pair("specialization", EnumUtil.FormatTeamSpecialization(Specialization));
            }

            json += JsonValue.Pair("visibility", EnumUtil.FormatTeamVisibilityType(Visibility));

            if (FunSettings != null)
            {
                json += JsonValue.Pair("funSettings", FunSettings);
            }
            if (GuestSettings != null)
            {
                json += JsonValue.Pair("guestSettings", GuestSettings);
            }
            if (MemberSettings != null)
            {
                json += JsonValue.Pair("memberSettings", MemberSettings);
            }
            if (MessagingSettings != null)
            {
                json += JsonValue.Pair("messagingSettings", MessagingSettings);
            }
            if (DiscoverySettings != null)
            {
                json += JsonValue.Pair("discoverySettings", DiscoverySettings);
            }
            if (ClassSettings != null)
            {
                json += JsonValue.Pair("classSettings", ClassSettings);
            }
            if (Members.Count > 0)
            {
                json += JsonValue.Pair("members", Members);
            }

            json += JsonValue.Pair("isMembershipLimitedToOwners", IsMembershipLimitedToOwners);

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

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonValue.UpdatePair("displayName", DisplayName);
            }

            if (propertyNames.Contains("description") || (propertyNames.Count == 0 && Description != null))
            {
                json += JsonValue.UpdatePair("description", Description);
            }

            if (propertyNames.Contains("classification") || (propertyNames.Count == 0 && Classification != null))
            {
                json += JsonValue.UpdatePair("classification", Classification);
            }
            
            if (propertyNames.Contains("specialization") || (propertyNames.Count == 0 && Specialization != TeamSpecialization.UnknownFutureValue))
            {
                json += JsonValue.UpdatePair("specialization", EnumUtil.FormatTeamSpecialization(Specialization));
            }

            if (propertyNames.Contains("visibility") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("visibility", EnumUtil.FormatTeamVisibilityType(Visibility));
            }

            if (propertyNames.Contains("funSettings") || (propertyNames.Count == 0 && FunSettings != null))
            {
                json += JsonValue.UpdatePair("funSettings", FunSettings);
            }

            if (propertyNames.Contains("guestSettings") || (propertyNames.Count == 0 && GuestSettings != null))
            {
                json += JsonValue.UpdatePair("guestSettings", GuestSettings);
            }

            if (propertyNames.Contains("memberSettings") || (propertyNames.Count == 0 && MemberSettings != null))
            {
                json += JsonValue.UpdatePair("memberSettings", MemberSettings);
            }

            if (propertyNames.Contains("messagingSettings") || (propertyNames.Count == 0 && MessagingSettings != null))
            {
                json += JsonValue.UpdatePair("messagingSettings", MessagingSettings);
            }

            if (propertyNames.Contains("discoverySettings") || (propertyNames.Count == 0 && DiscoverySettings != null))
            {
                json += JsonValue.UpdatePair("discoverySettings", DiscoverySettings);
            }

            if (propertyNames.Contains("classSettings") || (propertyNames.Count == 0 && ClassSettings != null))
            {
                json += JsonValue.UpdatePair("classSettings", ClassSettings);
            }

            if (propertyNames.Contains("isMembershipLimitedToOwners") || propertyNames.Count == 0)
            {
                json += JsonValue.UpdatePair("isMembershipLimitedToOwners", IsMembershipLimitedToOwners);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
