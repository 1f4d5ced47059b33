/*
 * Maps group members to their property-name strings, covering identity, mail settings, licensing,
 * membership rules, on-premises sync fields, unseen counts and visibility. Most strings are the
 * member name with its first letter lowered. The exceptions are the five timestamps, which end in
 * "DateTime", and Types, EmailAddress, Owners and Members, noted below. As constants, the values
 * are compiled into callers, so a changed string reaches them only after a rebuild.
 */
namespace Independentsoft.Graph.Groups
{
    public static class GroupPropertyName
    {
        public const string Id = "id";
        public const string AllowExternalSenders = "allowExternalSenders";
        public const string AssignedLabels = "assignedLabels";
        public const string AssignedLicenses = "assignedLicenses";
        public const string AutoSubscribeNewMembers = "autoSubscribeNewMembers";
        public const string Classification = "classification";
        public const string CreatedTime = "createdDateTime";
        public const string DeletedTime = "deletedDateTime";
        public const string Description = "description";
        public const string DisplayName = "displayName";
        public const string ExpirationTime = "expirationDateTime";
        /// <summary>
        /// The string is "groupTypes", not "types".
        /// </summary>
        public const string Types = "groupTypes";
        public const string HasMembersWithLicenseErrors = "hasMembersWithLicenseErrors";
        public const string HideFromAddressLists = "hideFromAddressLists";
        public const string HideFromOutlookClients = "hideFromOutlookClients";
        public const string IsSubscribedByMail = "isSubscribedByMail";
        public const string LicenseProcessingState = "licenseProcessingState";
        /// <summary>
        /// The string is the short "mail", not "emailAddress".
        /// </summary>
        public const string EmailAddress = "mail";
        public const string MailEnabled = "mailEnabled";
        public const string MailNickname = "mailNickname";
        public const string MembershipRule = "membershipRule";
        public const string MembershipRuleProcessingState = "membershipRuleProcessingState";
        public const string OnPremisesLastSyncTime = "onPremisesLastSyncDateTime";
        public const string OnPremisesNetBiosName = "onPremisesNetBiosName";
        public const string OnPremisesProvisioningErrors = "onPremisesProvisioningErrors";
        public const string OnPremisesSamAccountName = "onPremisesSamAccountName";
        public const string OnPremisesSecurityIdentifier = "onPremisesSecurityIdentifier";
        public const string OnPremisesSyncEnabled = "onPremisesSyncEnabled";
        public const string PreferredDataLocation = "preferredDataLocation";
        public const string PreferredLanguage = "preferredLanguage";
        public const string ProxyAddresses = "proxyAddresses";
        public const string RenewedTime = "renewedDateTime";
        public const string SecurityEnabled = "securityEnabled";
        public const string Theme = "theme";
        public const string UnseenConversationsCount = "unseenConversationsCount";
        public const string UnseenCount = "unseenCount";
        public const string UnseenMessagesCount = "unseenMessagesCount";
        public const string Visibility = "visibility";
        public const string Owners = "owners@odata.bind";
        /// <summary>
        /// Uses the same binding form as Owners, for the members relation.
        /// </summary>
        public const string Members = "members@odata.bind";
    }
}
