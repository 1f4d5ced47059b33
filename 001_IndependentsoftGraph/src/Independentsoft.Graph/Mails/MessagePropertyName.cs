/*
 * Maps the members of a mail message to their property-name strings: identifiers, recipients in
 * each role, body and preview, flags and receipts, timestamps, classification, headers,
 * attachments and extended properties. Members ending in "Time" map to strings ending in
 * "DateTime", so SentTime is "sentDateTime". Each value is a const, so callers hold a compiled
 * copy and see an edited string only after they are recompiled.
 */
namespace Independentsoft.Graph.Mails
{
    public static class MessagePropertyName
    {
        public const string Id = "id";
        public const string ChangeKey = "changeKey";
        /// <summary>
        /// BccRecipients, CcRecipients and ToRecipients are separate keys, one for each recipient
        /// role.
        /// </summary>
        public const string BccRecipients = "bccRecipients";
        public const string Body = "body";
        public const string BodyPreview = "bodyPreview";
        public const string Categories = "categories";
        public const string CcRecipients = "ccRecipients";
        public const string ConversationId = "conversationId";
        public const string ConversationIndex = "conversationIndex";
        public const string CreatedTime = "createdDateTime";
        public const string Flag = "flag";
        public const string From = "from";
        public const string HasAttachments = "hasAttachments";
        public const string Importance = "importance";
        public const string InferenceClassification = "inferenceClassification";
        public const string InternetMessageHeaders = "internetMessageHeaders";
        public const string InternetMessageId = "internetMessageId";
        public const string IsDeliveryReceiptRequested = "isDeliveryReceiptRequested";
        public const string IsDraft = "isDraft";
        public const string IsRead = "isRead";
        public const string IsReadReceiptRequested = "isReadReceiptRequested";
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string MentionsPreview = "mentionsPreview";
        public const string ParentFolderId = "parentFolderId";
        /// <summary>
        /// ReceivedTime, SentTime, CreatedTime and LastModifiedTime are the four members here that
        /// map to "DateTime" strings.
        /// </summary>
        public const string ReceivedTime = "receivedDateTime";
        public const string ReplyTo = "replyTo";
        public const string Sender = "sender";
        public const string SentTime = "sentDateTime";
        public const string Subject = "subject";
        public const string ToRecipients = "toRecipients";
        public const string UniqueBody = "uniqueBody";
        public const string UnsubscribeData = "unsubscribeData";
        public const string UnsubscribeEnabled = "unsubscribeEnabled";
        public const string WebLink = "webLink";
        public const string ExtendedProperties = "ExtendedProperties";
        public const string Attachments = "attachments";
        /// <summary>
        /// Single-valued and multi-valued extended properties each have their own key, apart from
        /// ExtendedProperties above.
        /// </summary>
        public const string SingleValueExtendedProperties = "singleValueExtendedProperties";
        public const string MultiValueExtendedProperties = "multiValueExtendedProperties";
    }
}
