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

        /// <summary>
        /// The lists are appended to, starting from the empty lists set by the field initializers,
        /// so JSON array order is kept. Booleans are assigned directly from the reads. The three
        /// enums and the size range are overwritten only when their JSON value is present, so they
        /// otherwise keep None or their initial value.
        /// </summary>
        internal MessageRulePredicates(JsonObject json)
        {
            foreach (string bodyContains in json.GetStringArrayValues(MessageRulePredicatesPropertyName.BodyContains))
            {
                this.BodyContains.Add(bodyContains);
            }

            foreach (string bodyOrSubjectContains in json.GetStringArrayValues(MessageRulePredicatesPropertyName.BodyOrSubjectContains))
            {
                this.BodyOrSubjectContains.Add(bodyOrSubjectContains);
            }

            foreach (string category in json.GetStringArrayValues(MessageRulePredicatesPropertyName.Categories))
            {
                this.Categories.Add(category);
            }

            foreach (JsonValue value in json.GetArrayValues(MessageRulePredicatesPropertyName.FromAddresses))
            {
                // Each array element is cast to an object and its nested "emailAddress" object is
                // read. An element without that inner object is skipped, so FromAddresses can hold
                // fewer entries than the JSON array.
                JsonObject? jsonObject = ((JsonObject)value).GetObjectValue("emailAddress");

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    this.FromAddresses.Add(emailAddress);
                }
            }

            this.HasAttachments = json.GetBooleanValue(MessageRulePredicatesPropertyName.HasAttachments);

            foreach (string headerContains in json.GetStringArrayValues(MessageRulePredicatesPropertyName.HeaderContains))
            {
                this.HeaderContains.Add(headerContains);
            }

            string? importance = json.GetStringValue(MessageRulePredicatesPropertyName.Importance);

            // Only a present value overwrites the default, so a missing importance leaves
            // Importance.None. Both writers treat None as unset unless the property is named for
            // update.
            if (importance != null)
            {
                this.Importance = EnumStrings.ParseImportance(importance);
            }

            this.IsApprovalRequest = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsApprovalRequest);
            this.IsAutomaticForward = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsAutomaticForward);
            this.IsAutomaticReply = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsAutomaticReply);
            this.IsEncrypted = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsEncrypted);
            this.IsMeetingRequest = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsMeetingRequest);
            this.IsMeetingResponse = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsMeetingResponse);
            this.IsNonDeliveryReport = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsNonDeliveryReport);
            this.IsPermissionControlled = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsPermissionControlled);
            this.IsReadReceipt = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsReadReceipt);
            this.IsSigned = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsSigned);
            this.IsVoicemail = json.GetBooleanValue(MessageRulePredicatesPropertyName.IsVoicemail);

            string? messageActionFlag = json.GetStringValue(MessageRulePredicatesPropertyName.MessageActionFlag);

            // A missing flag keeps MessageActionFlag.None, and no conversion is attempted on a
            // null string.
            if (messageActionFlag != null)
            {
                this.MessageActionFlag = MessageActionFlagHelper.ToEnum(messageActionFlag);
            }

            this.NotSentToMe = json.GetBooleanValue(MessageRulePredicatesPropertyName.NotSentToMe);

            foreach (string recipientContains in json.GetStringArrayValues(MessageRulePredicatesPropertyName.RecipientContains))
            {
                this.RecipientContains.Add(recipientContains);
            }

            foreach (string senderContains in json.GetStringArrayValues(MessageRulePredicatesPropertyName.SenderContains))
            {
                this.SenderContains.Add(senderContains);
            }

            string? sensitivity = json.GetStringValue(MessageRulePredicatesPropertyName.Sensitivity);

            // A missing sensitivity keeps Sensitivity.None, which create never writes.
            if (sensitivity != null)
            {
                this.Sensitivity = EnumStrings.ParseSensitivity(sensitivity);
            }

            this.SentCcMe = json.GetBooleanValue(MessageRulePredicatesPropertyName.SentCcMe);
            this.SentOnlyToMe = json.GetBooleanValue(MessageRulePredicatesPropertyName.SentOnlyToMe);

            foreach (JsonValue value in json.GetArrayValues(MessageRulePredicatesPropertyName.SentToAddresses))
            {
                // Same unwrapping as for FromAddresses: entries without an "emailAddress" object
                // are dropped, so the list can be shorter than the array.
                JsonObject? jsonObject = ((JsonObject)value).GetObjectValue("emailAddress");

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    this.SentToAddresses.Add(emailAddress);
                }
            }

            this.SentToMe = json.GetBooleanValue(MessageRulePredicatesPropertyName.SentToMe);
            this.SentToOrCcMe = json.GetBooleanValue(MessageRulePredicatesPropertyName.SentToOrCcMe);

            foreach (string subjectContains in json.GetStringArrayValues(MessageRulePredicatesPropertyName.SubjectContains))
            {
                this.SubjectContains.Add(subjectContains);
            }

            JsonObject? withinSizeRange = json.GetObjectValue(MessageRulePredicatesPropertyName.WithinSizeRange);
            // A missing size range leaves WithinSizeRange unassigned. Create then skips it, and
            // update skips it too unless it is named.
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
            // Create output omits anything at its default: false flags, empty lists, None enums
            // and a null size range. A false flag or an empty list therefore cannot be sent on
            // create. It is simply absent from the object. The properties are appended in the same
            // order as the checks below.
            string jsonString = "{";

            if (this.BodyContains.Count > 0)
            {
                jsonString += JsonWriter.CreateStringListProperty(MessageRulePredicatesPropertyName.BodyContains, this.BodyContains);
            }

            if (this.BodyOrSubjectContains.Count > 0)
            {
                jsonString += JsonWriter.CreateStringListProperty(MessageRulePredicatesPropertyName.BodyOrSubjectContains, this.BodyOrSubjectContains);
            }

            if (this.Categories.Count > 0)
            {
                jsonString += JsonWriter.CreateStringListProperty(MessageRulePredicatesPropertyName.Categories, this.Categories);
            }

            // Address lists are written as an array of objects, each address wrapped under
            // "emailAddress", matching what the constructor reads back.
            if (this.FromAddresses.Count > 0)
            {
                jsonString += JsonWriter.CreatableObjectProperty(MessageRulePredicatesPropertyName.FromAddresses, "emailAddress", this.FromAddresses);
            }

            // A false flag is left out entirely, so on create it is indistinguishable from a flag
            // that was never set.
            if (this.HasAttachments != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.HasAttachments, this.HasAttachments);
            }

            if (this.HeaderContains.Count > 0)
            {
                jsonString += JsonWriter.CreateStringListProperty(MessageRulePredicatesPropertyName.HeaderContains, this.HeaderContains);
            }

            // None marks the importance as unset, so it is never formatted on create.
            if (this.Importance != Importance.None)
            {
                jsonString += JsonWriter.CreateStringProperty(MessageRulePredicatesPropertyName.Importance, EnumStrings.FormatImportance(this.Importance));
            }

            if (this.IsApprovalRequest != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsApprovalRequest, this.IsApprovalRequest);
            }

            if (this.IsAutomaticForward != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsAutomaticForward, this.IsAutomaticForward);
            }

            if (this.IsAutomaticReply != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsAutomaticReply, this.IsAutomaticReply);
            }

            if (this.IsEncrypted != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsEncrypted, this.IsEncrypted);
            }

            if (this.IsMeetingRequest != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsMeetingRequest, this.IsMeetingRequest);
            }

            if (this.IsMeetingResponse != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsMeetingResponse, this.IsMeetingResponse);
            }

            if (this.IsNonDeliveryReport != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsNonDeliveryReport, this.IsNonDeliveryReport);
            }

            if (this.IsPermissionControlled != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsPermissionControlled, this.IsPermissionControlled);
            }

            if (this.IsReadReceipt != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsReadReceipt, this.IsReadReceipt);
            }

            if (this.IsSigned != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsSigned, this.IsSigned);
            }

            if (this.IsVoicemail != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.IsVoicemail, this.IsVoicemail);
            }

            // None marks the action flag as unset, so it is never converted to a string on create.
            if (this.MessageActionFlag != MessageActionFlag.None)
            {
                jsonString += JsonWriter.CreateStringProperty(MessageRulePredicatesPropertyName.MessageActionFlag, MessageActionFlagHelper.ToString(this.MessageActionFlag));
            }

            if (this.NotSentToMe != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.NotSentToMe, this.NotSentToMe);
            }

            if (this.RecipientContains.Count > 0)
            {
                jsonString += JsonWriter.CreateStringListProperty(MessageRulePredicatesPropertyName.RecipientContains, this.RecipientContains);
            }

            if (this.SenderContains.Count > 0)
            {
                jsonString += JsonWriter.CreateStringListProperty(MessageRulePredicatesPropertyName.SenderContains, this.SenderContains);
            }

            if (this.Sensitivity != Sensitivity.None)
            {
                jsonString += JsonWriter.CreateStringProperty(MessageRulePredicatesPropertyName.Sensitivity, EnumStrings.FormatSensitivity(this.Sensitivity));
            }

            if (this.SentCcMe != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.SentCcMe, this.SentCcMe);
            }

            if (this.SentOnlyToMe != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.SentOnlyToMe, this.SentOnlyToMe);
            }

            if (this.SentToAddresses.Count > 0)
            {
                jsonString += JsonWriter.CreatableObjectProperty(MessageRulePredicatesPropertyName.SentToAddresses, "emailAddress", this.SentToAddresses);
            }

            if (this.SentToMe != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.SentToMe, this.SentToMe);
            }

            if (this.SentToOrCcMe != false)
            {
                jsonString += JsonWriter.CreateBoolProperty(MessageRulePredicatesPropertyName.SentToOrCcMe, this.SentToOrCcMe);
            }

            if (this.SubjectContains.Count > 0)
            {
                jsonString += JsonWriter.CreateStringListProperty(MessageRulePredicatesPropertyName.SubjectContains, this.SubjectContains);
            }

            if (this.WithinSizeRange != null)
            {
                jsonString += JsonWriter.CreatableProperty(MessageRulePredicatesPropertyName.WithinSizeRange, this.WithinSizeRange);
            }

            // Removes the comma left after the last appended property before the object is closed.
            // TrimEnd strips every trailing comma. On "{" alone it strips nothing, so a rule with
            // nothing set becomes "{}".
            jsonString = jsonString.TrimEnd(',');
            jsonString += "}";

            return jsonString;
        }

        /// <summary>
        /// Returns a JSON string representation of the object. Use this on update operation.
        /// </summary>
        /// <returns>string representation of the object</returns>
        public string ToUpdateJson()
        {
            // Equivalent to passing an empty name list. Every flag is sent, plus every list, enum
            // and size range that holds a value.
            return ToUpdateJson(null);
        }

        /// <summary>
        /// Returns a JSON string representation of the object. Use this on update operation.
        /// </summary>
        /// <param name="propertyNames">properties</param>
        /// <returns>string representation of the object</returns>
        public string ToUpdateJson(IList<string>? propertyNames)
        {
            // A null or empty list selects the "send what is set" mode. In that mode every boolean
            // is written, even when false, while lists, enums and the size range are written only
            // when non-empty, not None or not null. The caller's list is never modified: null is
            // replaced by a local empty list, and the checks below only call Contains and Count.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string jsonString = "{";

            // A property named in propertyNames is written whatever its value, so an empty list, a
            // false flag or a None enum can be sent to clear what is stored. Names are matched
            // with Contains against the MessageRulePredicatesPropertyName constants. A name that
            // does not equal one of those constants matches nothing, and no property is written
            // for it.
            if (propertyNames.Contains(MessageRulePredicatesPropertyName.BodyContains) || (propertyNames.Count == 0 && this.BodyContains.Count > 0))
            {
                jsonString += JsonWriter.UpdateStringListProperty(MessageRulePredicatesPropertyName.BodyContains, this.BodyContains);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.BodyOrSubjectContains) || (propertyNames.Count == 0 && this.BodyOrSubjectContains.Count > 0))
            {
                jsonString += JsonWriter.UpdateStringListProperty(MessageRulePredicatesPropertyName.BodyOrSubjectContains, this.BodyOrSubjectContains);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.Categories) || (propertyNames.Count == 0 && this.Categories.Count > 0))
            {
                jsonString += JsonWriter.UpdateStringListProperty(MessageRulePredicatesPropertyName.Categories, this.Categories);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.FromAddresses) || (propertyNames.Count == 0 && this.FromAddresses.Count > 0))
            {
                // The address lists go through the same object writer on update as on create. Each
                // address is wrapped under "emailAddress", the shape the constructor unwraps when
                // reading.
                jsonString += JsonWriter.CreatableObjectProperty(MessageRulePredicatesPropertyName.FromAddresses, "emailAddress", this.FromAddresses);
            }

            // Unlike the list and enum checks, the boolean checks have no value condition in the
            // empty-names mode, so every flag goes out. For example, a rule with only SentToMe set
            // to true still sends HasAttachments and every other flag as false.
            if (propertyNames.Contains(MessageRulePredicatesPropertyName.HasAttachments) || (propertyNames.Count == 0))
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.HasAttachments, this.HasAttachments);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.HeaderContains) || (propertyNames.Count == 0 && this.HeaderContains.Count > 0))
            {
                jsonString += JsonWriter.UpdateStringListProperty(MessageRulePredicatesPropertyName.HeaderContains, this.HeaderContains);
            }

            // When Importance is named explicitly, it is formatted and sent even if it is None.
            if (propertyNames.Contains(MessageRulePredicatesPropertyName.Importance) || (propertyNames.Count == 0 && this.Importance != Importance.None))
            {
                jsonString += JsonWriter.UpdateStringProperty(MessageRulePredicatesPropertyName.Importance, EnumStrings.FormatImportance(this.Importance));
            }

            // Same rule as HasAttachments: with no names given, this flag is written even when
            // false.
            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsApprovalRequest) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsApprovalRequest, this.IsApprovalRequest);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsAutomaticForward) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsAutomaticForward, this.IsAutomaticForward);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsAutomaticReply) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsAutomaticReply, this.IsAutomaticReply);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsEncrypted) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsEncrypted, this.IsEncrypted);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsMeetingRequest) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsMeetingRequest, this.IsMeetingRequest);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsMeetingResponse) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsMeetingResponse, this.IsMeetingResponse);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsNonDeliveryReport) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsNonDeliveryReport, this.IsNonDeliveryReport);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsPermissionControlled) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsPermissionControlled, this.IsPermissionControlled);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsReadReceipt) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsReadReceipt, this.IsReadReceipt);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsSigned) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsSigned, this.IsSigned);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.IsVoicemail) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.IsVoicemail, this.IsVoicemail);
            }

            // When the action flag is named explicitly, it is converted and sent even if it is
            // None.
            if (propertyNames.Contains(MessageRulePredicatesPropertyName.MessageActionFlag) || (propertyNames.Count == 0 && this.MessageActionFlag != MessageActionFlag.None))
            {
                jsonString += JsonWriter.UpdateStringProperty(MessageRulePredicatesPropertyName.MessageActionFlag, MessageActionFlagHelper.ToString(this.MessageActionFlag));
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.NotSentToMe) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.NotSentToMe, this.NotSentToMe);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.RecipientContains) || (propertyNames.Count == 0 && this.RecipientContains.Count > 0))
            {
                jsonString += JsonWriter.UpdateStringListProperty(MessageRulePredicatesPropertyName.RecipientContains, this.RecipientContains);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.SenderContains) || (propertyNames.Count == 0 && this.SenderContains.Count > 0))
            {
                jsonString += JsonWriter.UpdateStringListProperty(MessageRulePredicatesPropertyName.SenderContains, this.SenderContains);
            }

            // When Sensitivity is named explicitly, it is formatted and sent even if it is None.
            if (propertyNames.Contains(MessageRulePredicatesPropertyName.Sensitivity) || (propertyNames.Count == 0 && this.Sensitivity != Sensitivity.None))
            {
                jsonString += JsonWriter.UpdateStringProperty(MessageRulePredicatesPropertyName.Sensitivity, EnumStrings.FormatSensitivity(this.Sensitivity));
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.SentCcMe) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.SentCcMe, this.SentCcMe);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.SentOnlyToMe) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.SentOnlyToMe, this.SentOnlyToMe);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.SentToAddresses) || (propertyNames.Count == 0 && this.SentToAddresses.Count > 0))
            {
                jsonString += JsonWriter.CreatableObjectProperty(MessageRulePredicatesPropertyName.SentToAddresses, "emailAddress", this.SentToAddresses);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.SentToMe) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.SentToMe, this.SentToMe);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.SentToOrCcMe) || propertyNames.Count == 0)
            {
                jsonString += JsonWriter.UpdateBoolProperty(MessageRulePredicatesPropertyName.SentToOrCcMe, this.SentToOrCcMe);
            }

            if (propertyNames.Contains(MessageRulePredicatesPropertyName.SubjectContains) || (propertyNames.Count == 0 && this.SubjectContains.Count > 0))
            {
                jsonString += JsonWriter.UpdateStringListProperty(MessageRulePredicatesPropertyName.SubjectContains, this.SubjectContains);
            }

            // When it is named explicitly, WithinSizeRange is written even if it was never
            // assigned.
            if (propertyNames.Contains(MessageRulePredicatesPropertyName.WithinSizeRange) || (propertyNames.Count == 0 && this.WithinSizeRange != null))
            {
                jsonString += JsonWriter.CreatableProperty(MessageRulePredicatesPropertyName.WithinSizeRange, this.WithinSizeRange);
            }

            // Same trimming as on create. When no property passes its check, the result is "{}".
            jsonString = jsonString.TrimEnd(',');
            jsonString += "}";

            return jsonString;
        }
    }
}
