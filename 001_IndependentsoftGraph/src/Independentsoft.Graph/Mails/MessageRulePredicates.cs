using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    /// <summary>
    /// Represents the messageRulePredicates resource that specifies the properties to use for evaluating a message. 
    /// For a message to satisfy the conditions specified in messageRulePredicates, the message must meet all of the predicates.
    /// </summary>
    public class MessageRulePredicates : ICreatable, IUpdatable
    {
        /// <summary>
        /// Specifies a collection of strings in the message body. 
        /// </summary>
        public IList<string> BodyContains = new List<string>();

        /// <summary>
        /// Specifies a collection of strings in the message body or the message subject. 
        /// </summary>
        public IList<string> BodyOrSubjectContains = new List<string>();

        /// <summary>
        /// Specifies a collection of category names that the user has labelled. 
        /// </summary>
        public IList<string> Categories = new List<string>();

        /// <summary>
        /// Specifies a collection of one or more sender’s email address in the message rule.
        /// </summary>
        public IList<EmailAddress> FromAddresses = new List<EmailAddress>();

        /// <summary>
        /// Indicates whether the message rule is only applicable when the message has one or more attachments.
        /// </summary>
        public bool HasAttachments = false;

        /// <summary>
        /// Specifies a collection of strings in the message header. 
        /// </summary>
        public IList<string> HeaderContains = new List<string>();

        /// <summary>
        /// The importance level for the message. 
        /// </summary>
        public Importance Importance = Importance.None;

        /// <summary>
        /// Indicates whether the message rule should apply on approval request messages.
        /// </summary>
        public bool IsApprovalRequest = false;

        /// <summary>
        /// Indicates whether the message rule should apply to automatic forwarded messages.
        /// </summary>
        public bool IsAutomaticForward = false;

        /// <summary>
        /// Indicates whether the message rule should apply to automatic replies.
        /// </summary>
        public bool IsAutomaticReply = false;

        /// <summary>
        /// Indicates whether the message rule should apply to encrypted messages.
        /// </summary>
        public bool IsEncrypted = false;

        /// <summary>
        /// Indicates whether the message rule should apply to meeting request messages.
        /// </summary>
        public bool IsMeetingRequest = false;

        /// <summary>
        /// Indicates whether the message rule should apply to meeting response messages.
        /// </summary>
        public bool IsMeetingResponse = false;

        /// <summary>
        /// Indicates whether the message rule should apply to non-delivery report messages.
        /// </summary>
        public bool IsNonDeliveryReport = false;

        /// <summary>
        /// Indicates whether the message rule should apply to IRM restricted messages.
        /// </summary>
        public bool IsPermissionControlled = false;

        /// <summary>
        /// Indicates whether the message rule should apply to read receipts.
        /// </summary>
        public bool IsReadReceipt = false;

        /// <summary>
        /// Indicates whether the message rule should apply to digitally signed messages.
        /// </summary>
        public bool IsSigned = false;

        /// <summary>
        /// Indicates whether the message rule should apply to voicemail messages.
        /// </summary>
        public bool IsVoicemail = false;

        /// <summary>
        /// The flag used to filter the messages by action flag. The possible values are: any, call, doNotForward, followUp, fyi, forward, noResponseNecessary, read, reply, replyToAll, review. 
        /// </summary>
        public MessageActionFlag MessageActionFlag = MessageActionFlag.None;

        /// <summary>
        ///  Specifies that the message rule should not be applied to messages for which user is named in the To or Cc lines. 
        /// </summary>
        public bool NotSentToMe = false;

        /// <summary>
        /// Specifies a collection of strings that occurs in the message To or CC line.
        /// </summary>
        public IList<string> RecipientContains = new List<string>();

        /// <summary>
        /// Specifies a collection of strings that occurs in the message sender’s name or SMTP address.
        /// </summary>
        public IList<string> SenderContains = new List<string>();

        /// <summary>
        /// Indicates whether the message rule should apply to messages in which the user is named in the Cc line.
        /// </summary>
        public bool SentCcMe = false;

        /// <summary>
        /// The sensitivity level for the message. 
        /// </summary>
        public Sensitivity Sensitivity = Sensitivity.None;

        /// <summary>
        /// Specifies a collection of recipient SMTP addresses, any one of which the user must be a recipient of for the message rule to evaluate to true.
        /// </summary>
        public IList<EmailAddress> SentToAddresses = new List<EmailAddress>();

        /// <summary>
        /// Specifies whether the message rule be applied only to messages in which user is the direct recipient.
        /// </summary>
        public bool SentOnlyToMe = false;

        /// <summary>
        /// Specifies a collection of strings that appears in the subject of the message.
        /// </summary>
        public IList<string> SubjectContains = new List<string>();

        /// <summary>
        ///  Specifies whether the message rule should only be applicable when the message is sent directly to the user.
        /// </summary>
        public bool SentToMe = false;

        /// <summary>
        /// Specifies whether the message rule should apply only to messages in which the user is either a recipient or involved in cc.
        /// </summary>
        public bool SentToOrCcMe = false;

        /// <summary>
        /// Specifies the minimum and maximum sizes that an incoming message must fall in between for the message rule to apply.
        /// </summary>
        public SizeRange WithinSizeRange;

        /// <summary>
        /// For internal use only.
        /// </summary>
        public MessageRulePredicates()
        {
        }

        internal MessageRulePredicates(JsonObject json)
        {
            foreach (string bodyContains in json.GetStringArrayValues(BuiltIn.MessageRulePredicates.BodyContains))
            {
                this.BodyContains.Add(bodyContains);
            }

            foreach (string bodyOrSubjectContains in json.GetStringArrayValues(BuiltIn.MessageRulePredicates.BodyOrSubjectContains))
            {
                this.BodyOrSubjectContains.Add(bodyOrSubjectContains);
            }

            foreach (string category in json.GetStringArrayValues(BuiltIn.MessageRulePredicates.Categories))
            {
                this.Categories.Add(category);
            }

            foreach (JsonValue value in json.GetArrayValues(BuiltIn.MessageRulePredicates.FromAddresses))
            {
                JsonObject? jsonObject = ((JsonObject)value).GetObjectValue(BuiltIn.MessageRulePredicates.EmailAddress);

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    this.FromAddresses.Add(emailAddress);
                }
            }

            this.HasAttachments = json.GetBooleanValue(BuiltIn.MessageRulePredicates.HasAttachments);

            foreach (string headerContains in json.GetStringArrayValues(BuiltIn.MessageRulePredicates.HeaderContains))
            {
                this.HeaderContains.Add(headerContains);
            }

            string? importance = json.GetStringValue(BuiltIn.MessageRulePredicates.Importance);

            if (importance != null)
            {
                this.Importance = GraphEnumHelper.ConvertStringToImportance(importance);
            }

            this.IsApprovalRequest = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsApprovalRequest);
            this.IsAutomaticForward = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsAutomaticForward);
            this.IsAutomaticReply = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsAutomaticReply);
            this.IsEncrypted = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsEncrypted);
            this.IsMeetingRequest = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsMeetingRequest);
            this.IsMeetingResponse = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsMeetingResponse);
            this.IsNonDeliveryReport = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsNonDeliveryReport);
            this.IsPermissionControlled = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsPermissionControlled);
            this.IsReadReceipt = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsReadReceipt);
            this.IsSigned = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsSigned);
            this.IsVoicemail = json.GetBooleanValue(BuiltIn.MessageRulePredicates.IsVoicemail);

            string? messageActionFlag = json.GetStringValue(BuiltIn.MessageRulePredicates.MessageActionFlag);

            if (messageActionFlag != null)
            {
                this.MessageActionFlag = GraphEnumHelper.ConvertStringToMessageActionFlag(messageActionFlag);
            }

            this.NotSentToMe = json.GetBooleanValue(BuiltIn.MessageRulePredicates.NotSentToMe);

            foreach (string recipientContains in json.GetStringArrayValues(BuiltIn.MessageRulePredicates.RecipientContains))
            {
                this.RecipientContains.Add(recipientContains);
            }

            foreach (string senderContains in json.GetStringArrayValues(BuiltIn.MessageRulePredicates.SenderContains))
            {
                this.SenderContains.Add(senderContains);
            }

            string? sensitivity = json.GetStringValue(BuiltIn.MessageRulePredicates.Sensitivity);

            if (sensitivity != null)
            {
                this.Sensitivity = GraphEnumHelper.ConvertStringToSensitivity(sensitivity);
            }

            this.SentCcMe = json.GetBooleanValue(BuiltIn.MessageRulePredicates.SentCcMe);
            this.SentOnlyToMe = json.GetBooleanValue(BuiltIn.MessageRulePredicates.SentOnlyToMe);

            foreach (JsonValue value in json.GetArrayValues(BuiltIn.MessageRulePredicates.SentToAddresses))
            {
                JsonObject? jsonObject = ((JsonObject)value).GetObjectValue(BuiltIn.MessageRulePredicates.EmailAddress);

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    this.SentToAddresses.Add(emailAddress);
                }
            }

            this.SentToMe = json.GetBooleanValue(BuiltIn.MessageRulePredicates.SentToMe);
            this.SentToOrCcMe = json.GetBooleanValue(BuiltIn.MessageRulePredicates.SentToOrCcMe);

            foreach (string subjectContains in json.GetStringArrayValues(BuiltIn.MessageRulePredicates.SubjectContains))
            {
                this.SubjectContains.Add(subjectContains);
            }

            JsonObject? withinSizeRange = json.GetObjectValue(BuiltIn.MessageRulePredicates.WithinSizeRange);
            if (withinSizeRange != null)
            {
                this.WithinSizeRange = new SizeRange(withinSizeRange);
            }
        }

        /// <summary>
        /// Returns a JSON string representation of the object. Use this on create operation.
        /// </summary>
        /// <returns>string representation of the object</returns>
        public string ToCreateJson()
        {
            string jsonString = BuiltIn.Symbol.BracketStart;

            if (this.BodyContains.Count > 0)
            {
                jsonString += JsonHelper.ParseStringArray(BuiltIn.MessageRulePredicates.BodyContains, this.BodyContains);
            }

            if (this.BodyOrSubjectContains.Count > 0)
            {
                jsonString += JsonHelper.ParseStringArray(BuiltIn.MessageRulePredicates.BodyOrSubjectContains, this.BodyOrSubjectContains);
            }

            if (this.Categories.Count > 0)
            {
                jsonString += JsonHelper.ParseStringArray(BuiltIn.MessageRulePredicates.Categories, this.Categories);
            }

            if (this.FromAddresses.Count > 0)
            {
                jsonString += JsonHelper.ParseCreatableArray(BuiltIn.MessageRulePredicates.FromAddresses, BuiltIn.MessageRulePredicates.EmailAddress, this.FromAddresses);
            }

            if (this.HasAttachments != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.HasAttachments, this.HasAttachments);
            }

            if (this.HeaderContains.Count > 0)
            {
                jsonString += JsonHelper.ParseStringArray(BuiltIn.MessageRulePredicates.HeaderContains, this.HeaderContains);
            }

            if (this.Importance != Importance.None)
            {
                jsonString += JsonHelper.ParseString(BuiltIn.MessageRulePredicates.Importance, GraphEnumHelper.ConvertImportanceToString(this.Importance));
            }

            if (this.IsApprovalRequest != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsApprovalRequest, this.IsApprovalRequest);
            }

            if (this.IsAutomaticForward != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsAutomaticForward, this.IsAutomaticForward);
            }

            if (this.IsAutomaticReply != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsAutomaticReply, this.IsAutomaticReply);
            }

            if (this.IsEncrypted != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsEncrypted, this.IsEncrypted);
            }

            if (this.IsMeetingRequest != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsMeetingRequest, this.IsMeetingRequest);
            }

            if (this.IsMeetingResponse != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsMeetingResponse, this.IsMeetingResponse);
            }

            if (this.IsNonDeliveryReport != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsNonDeliveryReport, this.IsNonDeliveryReport);
            }

            if (this.IsPermissionControlled != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsPermissionControlled, this.IsPermissionControlled);
            }

            if (this.IsReadReceipt != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsReadReceipt, this.IsReadReceipt);
            }

            if (this.IsSigned != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsSigned, this.IsSigned);
            }

            if (this.IsVoicemail != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.IsVoicemail, this.IsVoicemail);
            }

            if (this.MessageActionFlag != MessageActionFlag.None)
            {
                jsonString += JsonHelper.ParseString(BuiltIn.MessageRulePredicates.MessageActionFlag, GraphEnumHelper.ConvertMessageActionFlagToString(this.MessageActionFlag));
            }

            if (this.NotSentToMe != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.NotSentToMe, this.NotSentToMe);
            }

            if (this.RecipientContains.Count > 0)
            {
                jsonString += JsonHelper.ParseStringArray(BuiltIn.MessageRulePredicates.RecipientContains, this.RecipientContains);
            }

            if (this.SenderContains.Count > 0)
            {
                jsonString += JsonHelper.ParseStringArray(BuiltIn.MessageRulePredicates.SenderContains, this.SenderContains);
            }

            if (this.Sensitivity != Sensitivity.None)
            {
                jsonString += JsonHelper.ParseString(BuiltIn.MessageRulePredicates.Sensitivity, GraphEnumHelper.ConvertSensitivityToString(this.Sensitivity));
            }

            if (this.SentCcMe != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.SentCcMe, this.SentCcMe);
            }

            if (this.SentOnlyToMe != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.SentOnlyToMe, this.SentOnlyToMe);
            }

            if (this.SentToAddresses.Count > 0)
            {
                jsonString += JsonHelper.ParseCreatableArray(BuiltIn.MessageRulePredicates.SentToAddresses, BuiltIn.MessageRulePredicates.EmailAddress, this.SentToAddresses);
            }

            if (this.SentToMe != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.SentToMe, this.SentToMe);
            }

            if (this.SentToOrCcMe != false)
            {
                jsonString += JsonHelper.ParseBoolean(BuiltIn.MessageRulePredicates.SentToOrCcMe, this.SentToOrCcMe);
            }

            if (this.SubjectContains.Count > 0)
            {
                jsonString += JsonHelper.ParseStringArray(BuiltIn.MessageRulePredicates.SubjectContains, this.SubjectContains);
            }

            if (this.WithinSizeRange != null)
            {
                jsonString += JsonHelper.ParseCreatableObject(BuiltIn.MessageRulePredicates.WithinSizeRange, this.WithinSizeRange);
            }

            jsonString = jsonString.TrimEnd(BuiltIn.Symbol.Comma);
            jsonString += BuiltIn.Symbol.BracketEnd;

            return jsonString;
        }

        /// <summary>
        /// Returns a JSON string representation of the object. Use this on update operation.
        /// </summary>
        /// <returns>string representation of the object</returns>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns a JSON string representation of the object. Use this on update operation.
        /// </summary>
        /// <param name="propertyNames">properties</param>
        /// <returns>string representation of the object</returns>
        public string ToUpdateJson(IList<string>? propertyNames)
        {
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string jsonString = BuiltIn.Symbol.BracketStart;

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.BodyContains) || (propertyNames.Count == 0 && this.BodyContains.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateStringArray(BuiltIn.MessageRulePredicates.BodyContains, this.BodyContains);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.BodyOrSubjectContains) || (propertyNames.Count == 0 && this.BodyOrSubjectContains.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateStringArray(BuiltIn.MessageRulePredicates.BodyOrSubjectContains, this.BodyOrSubjectContains);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.Categories) || (propertyNames.Count == 0 && this.Categories.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateStringArray(BuiltIn.MessageRulePredicates.Categories, this.Categories);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.FromAddresses) || (propertyNames.Count == 0 && this.FromAddresses.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateCreatableArray(BuiltIn.MessageRulePredicates.FromAddresses, BuiltIn.MessageRulePredicates.EmailAddress, this.FromAddresses);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.HasAttachments) || (propertyNames.Count == 0))
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.HasAttachments, this.HasAttachments);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.HeaderContains) || (propertyNames.Count == 0 && this.HeaderContains.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateStringArray(BuiltIn.MessageRulePredicates.HeaderContains, this.HeaderContains);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.Importance) || (propertyNames.Count == 0 && this.Importance != Importance.None))
            {
                jsonString += JsonHelper.ParseUpdateString(BuiltIn.MessageRulePredicates.Importance, GraphEnumHelper.ConvertImportanceToString(this.Importance));
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsApprovalRequest) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsApprovalRequest, this.IsApprovalRequest);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsAutomaticForward) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsAutomaticForward, this.IsAutomaticForward);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsAutomaticReply) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsAutomaticReply, this.IsAutomaticReply);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsEncrypted) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsEncrypted, this.IsEncrypted);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsMeetingRequest) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsMeetingRequest, this.IsMeetingRequest);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsMeetingResponse) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsMeetingResponse, this.IsMeetingResponse);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsNonDeliveryReport) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsNonDeliveryReport, this.IsNonDeliveryReport);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsPermissionControlled) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsPermissionControlled, this.IsPermissionControlled);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsReadReceipt) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsReadReceipt, this.IsReadReceipt);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsSigned) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsSigned, this.IsSigned);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.IsVoicemail) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.IsVoicemail, this.IsVoicemail);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.MessageActionFlag) || (propertyNames.Count == 0 && this.MessageActionFlag != MessageActionFlag.None))
            {
                jsonString += JsonHelper.ParseUpdateString(BuiltIn.MessageRulePredicates.MessageActionFlag, GraphEnumHelper.ConvertMessageActionFlagToString(this.MessageActionFlag));
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.NotSentToMe) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.NotSentToMe, this.NotSentToMe);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.RecipientContains) || (propertyNames.Count == 0 && this.RecipientContains.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateStringArray(BuiltIn.MessageRulePredicates.RecipientContains, this.RecipientContains);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.SenderContains) || (propertyNames.Count == 0 && this.SenderContains.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateStringArray(BuiltIn.MessageRulePredicates.SenderContains, this.SenderContains);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.Sensitivity) || (propertyNames.Count == 0 && this.Sensitivity != Sensitivity.None))
            {
                jsonString += JsonHelper.ParseUpdateString(BuiltIn.MessageRulePredicates.Sensitivity, GraphEnumHelper.ConvertSensitivityToString(this.Sensitivity));
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.SentCcMe) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.SentCcMe, this.SentCcMe);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.SentOnlyToMe) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.SentOnlyToMe, this.SentOnlyToMe);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.SentToAddresses) || (propertyNames.Count == 0 && this.SentToAddresses.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateCreatableArray(BuiltIn.MessageRulePredicates.SentToAddresses, BuiltIn.MessageRulePredicates.EmailAddress, this.SentToAddresses);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.SentToMe) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.SentToMe, this.SentToMe);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.SentToOrCcMe) || propertyNames.Count == 0)
            {
                jsonString += JsonHelper.ParseUpdateBoolean(BuiltIn.MessageRulePredicates.SentToOrCcMe, this.SentToOrCcMe);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.SubjectContains) || (propertyNames.Count == 0 && this.SubjectContains.Count > 0))
            {
                jsonString += JsonHelper.ParseUpdateStringArray(BuiltIn.MessageRulePredicates.SubjectContains, this.SubjectContains);
            }

            if (propertyNames.Contains(BuiltIn.MessageRulePredicates.WithinSizeRange) || (propertyNames.Count == 0 && this.WithinSizeRange != null))
            {
                jsonString += JsonHelper.ParseCreatableObject(BuiltIn.MessageRulePredicates.WithinSizeRange, this.WithinSizeRange);
            }

            jsonString = jsonString.TrimEnd(BuiltIn.Symbol.Comma);
            jsonString += BuiltIn.Symbol.BracketEnd;

            return jsonString;
        }
    }
}
