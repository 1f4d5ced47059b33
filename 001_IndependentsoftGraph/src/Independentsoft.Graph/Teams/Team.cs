/*
 * Represents a team in both directions of the Graph JSON exchange. The internal constructor reads
 * a response object into public fields, nested settings objects and a member list. ToCreateJson
 * and ToUpdateJson build request bodies from those same fields. Nested settings are parsed by
 * their own classes' internal constructors and serialized by handing them to JsonWriter, so each
 * settings class owns its own JSON shape. WebUrl, CreatedTime, Summary and TenantId are backed by
 * readonly fields that only the parsing constructor sets, so a Team built with the public
 * constructor leaves them at their defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class Team : ICreatable, IUpdatable
    {
        /// <summary>
        /// Parses a team from a response object. Enum and nested-object properties are assigned
        /// only when their key is present, so a missing key leaves the field initializer in effect.
        /// For example, no "visibility" key keeps Public, and no "funSettings" key leaves
        /// FunSettings null.
        /// </summary>
        internal Team(Independentsoft.Json.Parser.JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            DisplayName = jsonObject.GetStringValue("displayName");
            Description = jsonObject.GetStringValue("description");
            Classification = jsonObject.GetStringValue("classification");

            string specialization = jsonObject.GetStringValue("specialization");

            if(specialization != null)
            {
                Specialization = EnumConverter.ParseTeamSpecialization(specialization);
            }

            string visibility = jsonObject.GetStringValue("visibility");

            if(visibility != null)
            {
                Visibility = EnumConverter.ParseTeamVisibilityType(visibility);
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

            // Only members whose @odata.type is one of the two recognised types are kept; null
            // entries and any other type are skipped without error. Both kinds go into the one
            // Members list, so callers see them through the ConversationMember type.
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
        /// <summary>
        /// The default None is still written on create; only UnknownFutureValue suppresses the
        /// property.
        /// </summary>
        public TeamSpecialization Specialization = TeamSpecialization.None;
        /// <summary>
        /// Kept when the response has no visibility value. It is always written on create and on a
        /// full update.
        /// </summary>
        public TeamVisibilityType Visibility = TeamVisibilityType.Public;
        public string Template = "Standard";
        public TeamFunSettings FunSettings;
        public TeamGuestSettings GuestSettings;
        public string InternalId;
        public bool IsArchived;
        public TeamMemberSettings MemberSettings;
        public TeamMessagingSettings MessagingSettings;
        public TeamDiscoverySettings DiscoverySettings;
        /// <summary>
        /// Response-only values: webUrl, createdTime, summary and tenantId are assigned in the
        /// parsing constructor and exposed through getter-only properties. None of them is written
        /// into the create or update bodies.
        /// </summary>
        private readonly string webUrl;
        public TeamClassSettings ClassSettings;
        public bool IsMembershipLimitedToOwners;
        private readonly DateTime createdTime;
        private readonly TeamSummary summary;
        private readonly string tenantId;
        /// <summary>
        /// Created empty for every instance and never replaced. Callers add members through the
        /// Members getter before calling ToCreateJson.
        /// </summary>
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

        /// <summary>
        /// Leaves every read-only response property at its default. Used to build a team from
        /// scratch for creation or update.
        /// </summary>
        public Team()
        {
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (string.IsNullOrEmpty(Template) == false)
            {
                json += JsonWriter.CreateStringProperty("template@odata.bind", Template);
            }

            if (string.IsNullOrEmpty(Group) == false)
            {
                json += JsonWriter.CreateStringProperty("group@odata.bind", Group);
            }
            if (string.IsNullOrEmpty(DisplayName) == false)
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }
            if (string.IsNullOrEmpty(Description) == false)
            {
                json += JsonWriter.CreateStringProperty("description", Description);
            }
            if (string.IsNullOrEmpty(Classification) == false)
            {
                json += JsonWriter.CreateStringProperty("classification", Classification);
            }
            if (Specialization != TeamSpecialization.UnknownFutureValue)
            {
                json += JsonWriter.CreateStringProperty("specialization", EnumConverter.FormatTeamSpecialization(Specialization));
            }

            json += JsonWriter.CreateStringProperty("visibility", EnumConverter.FormatTeamVisibilityType(Visibility));

            if (FunSettings != null)
            {
                json += JsonWriter.CreatableProperty("funSettings", FunSettings);
            }
            if (GuestSettings != null)
            {
                json += JsonWriter.CreatableProperty("guestSettings", GuestSettings);
            }
            if (MemberSettings != null)
            {
                json += JsonWriter.CreatableProperty("memberSettings", MemberSettings);
            }
            if (MessagingSettings != null)
            {
                json += JsonWriter.CreatableProperty("messagingSettings", MessagingSettings);
            }
            if (DiscoverySettings != null)
            {
                json += JsonWriter.CreatableProperty("discoverySettings", DiscoverySettings);
            }
            if (ClassSettings != null)
            {
                json += JsonWriter.CreatableProperty("classSettings", ClassSettings);
            }
            // Members is sent only when the list is non-empty; the whole list is handed to
            // JsonWriter to serialize.
            if (Members.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("members", Members);
            }

            json += JsonWriter.CreateBoolProperty("isMembershipLimitedToOwners", IsMembershipLimitedToOwners);

            // Strips any trailing commas left after the last property before the object is closed.
            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Full update, the same as passing an empty name list.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Builds an update body. With a null or empty propertyNames, every non-null string or
        /// settings object is written, plus specialization unless it is UnknownFutureValue, and
        /// visibility and isMembershipLimitedToOwners unconditionally. With names given, only those
        /// properties are written, and their values are sent even when null: ["description"] with
        /// Description null writes just the description entry. Template, group and members are
        /// never part of an update.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // A null list is treated as empty, which selects all properties.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }

            if (propertyNames.Contains("description") || (propertyNames.Count == 0 && Description != null))
            {
                json += JsonWriter.UpdateStringProperty("description", Description);
            }

            if (propertyNames.Contains("classification") || (propertyNames.Count == 0 && Classification != null))
            {
                json += JsonWriter.UpdateStringProperty("classification", Classification);
            }
            
            if (propertyNames.Contains("specialization") || (propertyNames.Count == 0 && Specialization != TeamSpecialization.UnknownFutureValue))
            {
                json += JsonWriter.UpdateStringProperty("specialization", EnumConverter.FormatTeamSpecialization(Specialization));
            }

            if (propertyNames.Contains("visibility") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateStringProperty("visibility", EnumConverter.FormatTeamVisibilityType(Visibility));
            }

            if (propertyNames.Contains("funSettings") || (propertyNames.Count == 0 && FunSettings != null))
            {
                json += JsonWriter.UpdatableProperty("funSettings", FunSettings);
            }

            if (propertyNames.Contains("guestSettings") || (propertyNames.Count == 0 && GuestSettings != null))
            {
                json += JsonWriter.UpdatableProperty("guestSettings", GuestSettings);
            }

            if (propertyNames.Contains("memberSettings") || (propertyNames.Count == 0 && MemberSettings != null))
            {
                json += JsonWriter.UpdatableProperty("memberSettings", MemberSettings);
            }

            if (propertyNames.Contains("messagingSettings") || (propertyNames.Count == 0 && MessagingSettings != null))
            {
                json += JsonWriter.UpdatableProperty("messagingSettings", MessagingSettings);
            }

            if (propertyNames.Contains("discoverySettings") || (propertyNames.Count == 0 && DiscoverySettings != null))
            {
                json += JsonWriter.UpdatableProperty("discoverySettings", DiscoverySettings);
            }

            if (propertyNames.Contains("classSettings") || (propertyNames.Count == 0 && ClassSettings != null))
            {
                json += JsonWriter.UpdatableProperty("classSettings", ClassSettings);
            }

            if (propertyNames.Contains("isMembershipLimitedToOwners") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isMembershipLimitedToOwners", IsMembershipLimitedToOwners);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        /// <summary>
        /// Returns DisplayName, which is null for a team created without a name.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
