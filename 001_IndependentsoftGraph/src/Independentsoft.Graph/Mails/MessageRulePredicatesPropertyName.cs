/*
 * Holds the property-name strings for the thirty predicates a message rule can test. By form they
 * fall into text-match keys ending in "Contains" (body, subject, header, recipient, sender),
 * eleven keys starting with "Is" for message kinds, and keys built on "SentTo" or "SentCc". The
 * rest cover categories, from addresses, attachments, importance, sensitivity, the action flag and
 * the size range. Each string is its member name with the first letter lowered.
 */
namespace Independentsoft.Graph.Mails
{
    public static class MessageRulePredicatesPropertyName
    {
        public const string BodyContains = "bodyContains";
        public const string BodyOrSubjectContains = "bodyOrSubjectContains";
        public const string Categories = "categories";
        public const string FromAddresses = "fromAddresses";
        public const string HasAttachments = "hasAttachments";
        public const string HeaderContains = "headerContains";
        public const string Importance = "importance";
        public const string IsApprovalRequest = "isApprovalRequest";
        public const string IsAutomaticForward = "isAutomaticForward";
        public const string IsAutomaticReply = "isAutomaticReply";
        public const string IsEncrypted = "isEncrypted";
        public const string IsMeetingRequest = "isMeetingRequest";
        public const string IsMeetingResponse = "isMeetingResponse";
        public const string IsNonDeliveryReport = "isNonDeliveryReport";
        public const string IsPermissionControlled = "isPermissionControlled";
        public const string IsReadReceipt = "isReadReceipt";
        public const string IsSigned = "isSigned";
        public const string IsVoicemail = "isVoicemail";
        public const string MessageActionFlag = "messageActionFlag";
        /// <summary>
        /// NotSentToMe is the only key built on "Sent" that starts with "Not"; it is a key of its
        /// own.
        /// </summary>
        public const string NotSentToMe = "notSentToMe";
        public const string RecipientContains = "recipientContains";
        public const string SenderContains = "senderContains";
        public const string Sensitivity = "sensitivity";
        public const string SentCcMe = "sentCcMe";
        public const string SentOnlyToMe = "sentOnlyToMe";
        public const string SentToAddresses = "sentToAddresses";
        public const string SentToMe = "sentToMe";
        public const string SentToOrCcMe = "sentToOrCcMe";
        public const string SubjectContains = "subjectContains";
        public const string WithinSizeRange = "withinSizeRange";
    }
}
