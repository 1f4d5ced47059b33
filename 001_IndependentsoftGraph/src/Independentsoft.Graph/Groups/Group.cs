using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Independentsoft.Graph.Groups
{
    /// <summary>
    /// Represents a collection of principals. Groups are the fundamental building block to managing access to resources for users. 
    /// </summary>
    public class Group : DirectoryObject, ICreatable, IUpdatable
    {
        /// <summary>
        /// Indicates if people external to the organization can send messages to the group. 
        /// </summary>
        public bool AllowExternalSenders;

        /// <summary>
        /// Indicates whether new members added to the group are automatically subscribed to receive email notifications.
        /// </summary>
        public bool AutoSubscribeNewMembers;

        /// <summary>
        /// Describes the classification for the group. 
        /// </summary>
        public string Classification;

        private readonly IList<AssignedLabel> assignedLabels = new List<AssignedLabel>();
        /// <summary>
        /// The list of sensitivity label details that are published to the group. 
        /// </summary>
        public IList<AssignedLabel> AssignedLabels
        {
            get
            {
                return assignedLabels;
            }
        }

        private readonly IList<AssignedLicense> assignedLicenses = new List<AssignedLicense>();
        /// <summary>
        /// The list of licenses assigned to the group.
        /// </summary>
        public IList<AssignedLicense> AssignedLicenses
        {
            get
            {
                return assignedLicenses;
            }
        }

        private readonly DateTime createdTime;
        /// <summary>
        /// Timestamp of when the group was created. 
        /// </summary>
        public DateTime CreatedTime
        {
            get
            {
                return createdTime;
            }
        }

        private readonly DateTime deletedTime;
        /// <summary>
        /// Timestamp of when the group was deleted.
        /// </summary>
        public DateTime DeletedTime
        {
            get
            {
                return deletedTime;
            }
        }

        /// <summary>
        /// An optional description for the group. 
        /// </summary>
        public string Description;

        /// <summary>
        /// The display name for the group. 
        /// </summary>
        public string DisplayName;

        private readonly DateTime expirationTime;
        /// <summary>
        /// Timestamp of when the group is set to expire.
        /// </summary>
        public DateTime ExpirationTime
        {
            get
            {
                return expirationTime;
            }
        }

        private readonly IList<GroupType> types = new List<GroupType>();
        /// <summary>
        /// Specifies the group type and its membership. 
        /// </summary>
        public IList<GroupType> Types
        {
            get
            {
                return types;
            }
        }

        /// <summary>
        /// Indicates whether there are members in this group that have license errors from its group-based license assignment. 
        /// </summary>
        public bool HasMembersWithLicenseErrors;

        /// <summary>
        /// Specifies whether the group is displayed in certain parts of the Outlook UI: the Address Book, address lists for selecting message recipients, and the Browse Groups dialog for searching groups.
        /// </summary>
        public bool HideFromAddressLists;

        /// <summary>
        /// Specifies whether the group is displayed in Outlook clients, such as Outlook for Windows and Outlook on the web.
        /// </summary>
        public bool HideFromOutlookClients;

        /// <summary>
        /// Indicates whether the signed-in user is subscribed to receive email conversations. Default value is true.
        /// </summary>
        public bool IsSubscribedByMail;

        private readonly LicenseProcessingState licenseProcessingState = LicenseProcessingState.None;
        /// <summary>
        /// Indicates the status of the group license assignment to all members of the group.
        /// </summary>
        public LicenseProcessingState LicenseProcessingState
        {
            get
            {
                return licenseProcessingState;
            }
        }

        private readonly string emailAddress;
        /// <summary>
        /// The SMTP address for the group.
        /// </summary>
        public string EmailAddress
        {
            get
            {
                return emailAddress;
            }
        }

        /// <summary>
        /// Indicates whether the group is mail-enabled.
        /// </summary>
        public bool MailEnabled;

        /// <summary>
        /// The mail alias for the group, unique in the organization.
        /// </summary>
        public string MailNickname;

        /// <summary>
        /// The rule that determines members for this group.
        /// </summary>
        public string MembershipRule;        

        /// <summary>
        /// Indicates whether the dynamic membership processing is on or paused.
        /// </summary>
        public MembershipRuleProcessingState MembershipRuleProcessingState = MembershipRuleProcessingState.None;

        private readonly DateTime onPremisesLastSyncTime;
        /// <summary>
        /// Indicates the last time at which the group was synced with the on-premises directory.
        /// </summary>
        public DateTime OnPremisesLastSyncTime
        {
            get
            {
                return onPremisesLastSyncTime;
            }
        }

        private readonly string onPremisesNetBiosName;
        /// <summary>
        /// Contains the on-premises netBios name synchronized from the on-premises directory. 
        /// </summary>
        public string OnPremisesNetBiosName
        {
            get
            {
                return onPremisesNetBiosName;
            }
        }

        private readonly IList<OnPremisesProvisioningError> onPremisesProvisioningErrors = new List<OnPremisesProvisioningError>();
        /// <summary>
        /// Errors when using Microsoft synchronization product during provisioning.
        /// </summary>
        public IList<OnPremisesProvisioningError> OnPremisesProvisioningErrors
        {
            get
            {
                return onPremisesProvisioningErrors;
            }
        }

        private readonly string onPremisesSamAccountName;
        /// <summary>
        /// Contains the on-premises SAM account name synchronized from the on-premises directory.
        /// </summary>
        public string OnPremisesSamAccountName
        {
            get
            {
                return onPremisesSamAccountName;
            }
        }

        private readonly string onPremisesSecurityIdentifier;
        /// <summary>
        /// Contains the on-premises security identifier (SID). 
        /// </summary>
        public string OnPremisesSecurityIdentifier
        {
            get
            {
                return onPremisesSecurityIdentifier;
            }
        }

        private readonly bool onPremisesSyncEnabled;
        /// <summary>
        /// True if this group is synced from an on-premises directory.  
        /// </summary>
        public bool OnPremisesSyncEnabled
        {
            get
            {
                return onPremisesSyncEnabled;
            }
        }

        /// <summary>
        /// The preferred data location for the group.
        /// </summary>
        public string PreferredDataLocation;

        /// <summary>
        /// The preferred language for the group.
        /// </summary>
        public string PreferredLanguage;

        private readonly IList<string> proxyAddresses = new List<string>();
        /// <summary>
        /// The SMTP addresses for the proxy addresses. 
        /// </summary>
        public IList<string> ProxyAddresses
        {
            get
            {
                return proxyAddresses;
            }
        }

        private readonly DateTime renewedTime;
        /// <summary>
        /// Timestamp of when the group was last renewed.
        /// </summary>
        public DateTime RenewedTime
        {
            get
            {
                return renewedTime;
            }
        }

        /// <summary>
        /// Specifies whether the group is a security group.
        /// </summary>
        public bool SecurityEnabled;

        /// <summary>
        /// The group's color theme. 
        /// </summary>
        public GroupColorTheme Theme = GroupColorTheme.None;

        private readonly int unseenConversationsCount;
        /// <summary>
        /// The number of unseen conversation threads received by the group.
        /// </summary>
        public int UnseenConversationsCount
        {
            get
            {
                return unseenConversationsCount;
            }
        }

        private readonly int unseenCount;
        /// <summary>
        /// The count of all unseen group activity received by the group. 
        /// </summary>
        public int UnseenCount
        {
            get
            {
                return unseenCount;
            }
        }

        private readonly int unseenMessagesCount;
        /// <summary>
        /// The number of unseen messages received by the group. 
        /// </summary>
        public int UnseenMessagesCount
        {
            get
            {
                return unseenMessagesCount;
            }
        }

        /// <summary>
        /// The settings for a public group determines whether it is visible in the tenant address book to everyone or only to members
        /// </summary>
        public GroupVisibility Visibility = GroupVisibility.None;

        private readonly IList<string> owners = new List<string>();
        /// <summary>
        /// The owners of the group. The owners are a set of non-admin users who are allowed to modify this object.
        /// </summary>
        public IList<string> Owners
        {
            get
            {
                return owners;
            }
        }

        private readonly IList<string> members = new List<string>();
        /// <summary>
        /// The members of the group.
        /// </summary>
        public IList<string> Members
        {
            get
            {
                return members;
            }
        }

        public Group()
        {
        }

        internal Group(JsonObject json)
        {
            Id = json.GetStringValue("id");
            AllowExternalSenders = json.GetBooleanValue("allowExternalSenders");

            foreach (JsonValue item in json.GetArrayValues("assignedLabels"))
            {
                AssignedLabel assignedLabel = new AssignedLabel((JsonObject)item);
                AssignedLabels.Add(assignedLabel);
            }

            foreach (JsonValue item in json.GetArrayValues("assignedLicenses"))
            {
                AssignedLicense assignedLicense = new AssignedLicense((JsonObject)item);
                AssignedLicenses.Add(assignedLicense);
            }

            AutoSubscribeNewMembers = json.GetBooleanValue("autoSubscribeNewMembers");
            Classification = json.GetStringValue("classification");
            createdTime = json.GetDateTimeValue("createdDateTime");
            deletedTime = json.GetDateTimeValue("deletedDateTime");
            Description = json.GetStringValue("description");
            DisplayName = json.GetStringValue("displayName");
            expirationTime = json.GetDateTimeValue("expirationDateTime");

            foreach (string type in json.GetStringArrayValues("groupTypes"))
            {
                if (type != null)
                {
                    GroupType groupType = GraphEnumMapping.ToGroupType(type);
                    Types.Add(groupType);
                }
            }

            HasMembersWithLicenseErrors = json.GetBooleanValue("hasMembersWithLicenseErrors");            
            HideFromAddressLists = json.GetBooleanValue("hideFromAddressLists");
            HideFromOutlookClients = json.GetBooleanValue("hideFromOutlookClients");
            IsSubscribedByMail = json.GetBooleanValue("isSubscribedByMail");

            string licenseProcessingState = json.GetStringValue("licenseProcessingState");

            if (licenseProcessingState != null)
            {
				this.licenseProcessingState = GraphEnumMapping.ToLicenseProcessingState(licenseProcessingState);
            }

            emailAddress = json.GetStringValue("mail");
            MailEnabled = json.GetBooleanValue("mailEnabled");
            MailNickname = json.GetStringValue("mailNickname");
            MembershipRule = json.GetStringValue("membershipRule");
            string membershipRuleProcessingState = json.GetStringValue("membershipRuleProcessingState");

            if (membershipRuleProcessingState != null)
            {
                this.MembershipRuleProcessingState = GraphEnumMapping.ToMembershipRuleProcessingState(membershipRuleProcessingState);
            }

            onPremisesLastSyncTime = json.GetDateTimeValue("onPremisesLastSyncDateTime");
            onPremisesNetBiosName = json.GetStringValue("onPremisesNetBiosName");

            foreach (JsonValue item in json.GetArrayValues("onPremisesProvisioningErrors"))
            {
                OnPremisesProvisioningError onPremisesProvisioningError = new OnPremisesProvisioningError((JsonObject)item);
                OnPremisesProvisioningErrors.Add(onPremisesProvisioningError);
            }
            
            onPremisesSamAccountName = json.GetStringValue("onPremisesSamAccountName");
            onPremisesSecurityIdentifier = json.GetStringValue("onPremisesSecurityIdentifier");
            onPremisesSyncEnabled = json.GetBooleanValue("onPremisesSyncEnabled");
            PreferredDataLocation = json.GetStringValue("preferredDataLocation");
            PreferredLanguage = json.GetStringValue("preferredLanguage");

            foreach (string proxyAddress in json.GetStringArrayValues("proxyAddresses"))
            {
                ProxyAddresses.Add(proxyAddress);
            }
            renewedTime = json.GetDateTimeValue("renewedDateTime");
            SecurityEnabled = json.GetBooleanValue("securityEnabled");

            string theme = json.GetStringValue("theme");

            if (theme != null)
            {
                this.Theme = GraphEnumMapping.ToGroupColorTheme(theme);
            }

            unseenConversationsCount = json.GetIntValue("unseenConversationsCount");
            unseenCount = json.GetIntValue("unseenCount");
            unseenMessagesCount = json.GetIntValue("unseenMessagesCount");            
            string visibility = json.GetStringValue("visibility");

            if (visibility != null)
            {
                this.Visibility = GraphEnumMapping.ToGroupVisibility(visibility);
            }

            foreach (string owner in json.GetStringArrayValues("owners@odata.bind"))
            {
                Owners.Add(owner);
            }

            foreach (string item in json.GetStringArrayValues("members@odata.bind"))
            {
                Members.Add(item);
            }
        }

        ///<exclude/>
        public string ToCreateJson()
        {
            string json = "{";

            if (!String.IsNullOrEmpty(Classification))
            {
                json += JsonWriter.CreateStringProperty("classification", Classification);
            }

            if (!String.IsNullOrEmpty(Description))
            {
                json += JsonWriter.CreateStringProperty("description", Description);
            }

            if (!String.IsNullOrEmpty(DisplayName))
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }

            if (Types.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("groupTypes", CreateArrayOfTypes(Types));
            }

            json += JsonWriter.CreateBoolProperty("mailEnabled", MailEnabled);

            if (!String.IsNullOrEmpty(MailNickname))
            {
                json += JsonWriter.CreateStringProperty("mailNickname", MailNickname);
            }

            if (!String.IsNullOrEmpty(MembershipRule))
            {
                json += JsonWriter.CreateStringProperty("membershipRule", MembershipRule);
            }

            if (this.MembershipRuleProcessingState != MembershipRuleProcessingState.None)
            {
                json += JsonWriter.CreateStringProperty("membershipRuleProcessingState", GraphEnumMapping.ToString( this.MembershipRuleProcessingState));
            }

            if (!String.IsNullOrEmpty(PreferredDataLocation))
            {
                json += JsonWriter.CreateStringProperty("preferredDataLocation", PreferredDataLocation);
            }

            if (!String.IsNullOrEmpty(PreferredLanguage))
            {
                json += JsonWriter.CreateStringProperty("preferredLanguage", PreferredLanguage);
            }

            if (ProxyAddresses.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("proxyAddresses", ProxyAddresses);
            }

            json += JsonWriter.CreateBoolProperty("securityEnabled", SecurityEnabled);

            if (Theme != GroupColorTheme.None)
            {
                json += JsonWriter.CreateStringProperty("theme", GraphEnumMapping.ToString(Theme));
            }

            if (Visibility != GroupVisibility.None)
            {
                json += JsonWriter.CreateStringProperty("visibility", GraphEnumMapping.ToString(Visibility));
            }

            if (Owners.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("owners@odata.bind", Owners);
            }

            if (Members.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("members@odata.bind", Members);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        ///<exclude/>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        ///<exclude/>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            if (propertyNames.Contains("allowExternalSenders") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("allowExternalSenders", AllowExternalSenders);
            }

            if (propertyNames.Contains("autoSubscribeNewMembers") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("autoSubscribeNewMembers", AutoSubscribeNewMembers);
            }

            if (propertyNames.Contains("classification") || (propertyNames.Count == 0 && Classification != null))
            {
                json += JsonWriter.UpdateStringProperty("classification",  Classification);
            }

            if (propertyNames.Contains("description") || (propertyNames.Count == 0 && Description != null))
            {
                json += JsonWriter.UpdateStringProperty("description", Description);
            }

            if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
            {
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }

            if (propertyNames.Contains("groupTypes") || (propertyNames.Count == 0 && Types.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("groupTypes", CreateArrayOfTypes(Types));
            }            

            if (propertyNames.Contains("isSubscribedByMail") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isSubscribedByMail", IsSubscribedByMail);
            }
            
            if (propertyNames.Contains("mailEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("mailEnabled", MailEnabled);
            }

            if (propertyNames.Contains("mailNickname") || (propertyNames.Count == 0 && MailNickname != null))
            {
                json += JsonWriter.UpdateStringProperty("mailNickname", MailNickname);
            }

            if (propertyNames.Contains("membershipRule") || (propertyNames.Count == 0 && MembershipRule != null))
            {
                json += JsonWriter.UpdateStringProperty("membershipRule", MembershipRule);
            }

            if (propertyNames.Contains("membershipRuleProcessingState") || propertyNames.Count == 0 && this.MembershipRuleProcessingState != MembershipRuleProcessingState.None)
            {
                json += JsonWriter.UpdateStringProperty("membershipRuleProcessingState", GraphEnumMapping.ToString(this.MembershipRuleProcessingState));
            }

            if (propertyNames.Contains("preferredDataLocation") || (propertyNames.Count == 0 && PreferredDataLocation != null))
            {
                json += JsonWriter.UpdateStringProperty("preferredDataLocation", PreferredDataLocation);
            }

            if (propertyNames.Contains("preferredLanguage") || (propertyNames.Count == 0 && PreferredLanguage != null))
            {
                json += JsonWriter.UpdateStringProperty("preferredLanguage", PreferredLanguage);
            }

            if (propertyNames.Contains("proxyAddresses") || (propertyNames.Count == 0 && ProxyAddresses.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("proxyAddresses", ProxyAddresses);
            }

            if (propertyNames.Contains("securityEnabled") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("securityEnabled", SecurityEnabled);
            }

            if (propertyNames.Contains("theme") || (propertyNames.Count == 0 && Theme != GroupColorTheme.None))
            {
                json += JsonWriter.UpdateStringProperty("theme", GraphEnumMapping.ToString(Theme));
            }

            if (propertyNames.Contains("visibility") || (propertyNames.Count == 0 && Visibility != GroupVisibility.None))
            {
                json += JsonWriter.UpdateStringProperty("visibility", GraphEnumMapping.ToString(Visibility));
            }

            if (propertyNames.Contains("owners@odata.bind") || propertyNames.Count == 0 && Owners.Count > 0)
            {
                json += JsonWriter.UpdateStringListProperty("owners@odata.bind", Owners);
            }

            if (propertyNames.Contains("members@odata.bind") || propertyNames.Count == 0 && Members.Count > 0)
            {
                json += JsonWriter.UpdateStringListProperty("members@odata.bind", Members);
            }

            json = json.TrimEnd(',');
            json += "}";

            return json;
        }

        private IList<string> CreateArrayOfTypes(IList<GroupType> types)
        {
            IList<string> result = new List<string>();

            foreach (GroupType type in types)
            {
                result.Add(GraphEnumMapping.ToString(type));
            }

            return result;
        }

        ///<exclude/>
        public string ToJson(IList<string> propertyNames)
        {
            return ToUpdateJson(propertyNames);
        }

        ///<exclude/>
        public string GetPath()
        {
            return "/groups/" + Id;
        }

        ///<exclude/>
        public static IList<string> GetPropertyNames()
        {
            return new List<string>();
        }

        ///<exclude/>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
