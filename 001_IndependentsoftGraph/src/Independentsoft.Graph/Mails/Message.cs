/*
 * Models an email message as a mutable object and converts it to and from JSON. The internal
 * constructor fills the fields from a parsed JsonObject, reading nested recipient objects, bodies,
 * a flag, headers, extended properties and typed attachments; anything the input lacks keeps its
 * default. Three serializers build JSON strings by appending JsonWriter fragments in a fixed
 * order. ToJson and ToCreateJson emit only values that are set, while ToUpdateJson emits either
 * the set values or exactly the property names a caller lists. The recipient, category, header,
 * attachment and extended-property lists are created once per instance and only filled in place,
 * so every serializer reads the same list objects.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Mails
{
    /// <summary>
    /// Read-only state such as ChangeKey, timestamps and WebLink comes only from the JSON
    /// constructor and is never written back by any serializer here; only the public fields and
    /// list contents travel outward.
    /// </summary>
    public class Message : ICreatable, IUpdatable
    {
        /// <summary>
        /// Backing list for BccRecipients; the reference is readonly, so the JSON constructor and
        /// callers both add addresses to this one instance.
        /// </summary>
        private readonly IList<EmailAddress> bccRecipients = new List<EmailAddress>();

        /// <summary>
        /// Gets the key of this Message. This key changes if the Message's content has changed.
        /// </summary>
        public string ChangeKey { get; protected set; }
        /// <summary>
        /// Only ToJson writes the id, and only when it is non-empty; ToCreateJson and ToUpdateJson
        /// never include it.
        /// </summary>
        public string Id;
        /// <summary>
        /// Null until set or read from a "body" object. Serializers skip a null body, except
        /// ToUpdateJson when "body" is named explicitly.
        /// </summary>
        public ItemBody Body;

        /// <summary>
        /// Getter only: callers change Bcc recipients by adding to, removing from or clearing the
        /// returned list, never by replacing it.
        /// </summary>
        public IList<EmailAddress> BccRecipients
        {
            get
            {
                return this.bccRecipients;
            }
        }

        /// <summary>
        /// Gets the first 255 characters of the Body.
        /// </summary>
        public string BodyPreview { get; protected set; }
        /// <summary>
        /// Plain strings, copied one by one from the "categories" string array by the JSON
        /// constructor.
        /// </summary>
        private readonly IList<string> categories = new List<string>();

        public IList<string> Categories
        {
            get
            {
                return this.categories;
            }
        }
        /// <summary>
        /// Backing list for CcRecipients, filled in place the same way as the Bcc list.
        /// </summary>
        private readonly IList<EmailAddress> ccRecipients = new List<EmailAddress>();

        public IList<EmailAddress> CcRecipients
        {
            get
            {
                return this.ccRecipients;
            }
        }

        /// <summary>
        /// Gets or sets the id of the conversation the eamil belongs to.
        /// </summary>
        public string ConversationId { get; protected set; }

        /// <summary>
        /// Gets the index of the conversation the email belongs to.
        /// </summary>
        public string ConversationIndex { get; protected set; }

        /// <summary>
        /// Gets the date and time the message was created.
        /// </summary>
        public DateTime CreatedTime { get; protected set; }
        /// <summary>
        /// ToJson and ToCreateJson write the flag only when its Status is not NotFlagged.
        /// ToUpdateJson writes any non-null Flag, so a NotFlagged status can only be sent through
        /// the update path.
        /// </summary>
        public FollowupFlag Flag;
        /// <summary>
        /// Read from the nested from.emailAddress object. ToCreateJson and ToUpdateJson pass
        /// "emailAddress" as a wrapper name when writing it; ToJson hands the address to
        /// CreatableProperty directly.
        /// </summary>
        public EmailAddress From;
        /// <summary>
        /// False cannot be told apart from unset, so ToJson and ToCreateJson write this only when
        /// true. ToUpdateJson writes it in either state when no names are given.
        /// </summary>
        public bool HasAttachments;
        /// <summary>
        /// None acts as "not set": the JSON constructor keeps it when the input has no importance
        /// string, and ToJson and ToCreateJson skip it.
        /// </summary>
        public Importance Importance = Importance.None;
        /// <summary>
        /// Same None convention as Importance, parsed and formatted through EnumStrings.
        /// </summary>
        public InferenceClassification InferenceClassification = InferenceClassification.None;
        /// <summary>
        /// Each header is built straight from its JSON object. There is no emailAddress unwrapping
        /// as there is for recipients.
        /// </summary>
        private readonly IList<InternetMessageHeader> internetMessageHeaders = new List<InternetMessageHeader>();

        /// <summary>
        /// Gets internet message headers.
        /// </summary>
        public IList<InternetMessageHeader> InternetMessageHeaders
        {
            get
            {
                return this.internetMessageHeaders;
            }
        }

        /// <summary>
        /// Gets the message id in the internet message format.
        /// </summary>
        public string InternetMessageId;

        /// <summary>
        /// Gets or sets a value that indicates whether a delivery receipt is requested for the message.
        /// </summary>
        public bool IsDeliveryReceiptRequested;

        /// <summary>
        /// Gets or sets whether the message is a draft.
        /// </summary>
        public bool IsDraft;

        /// <summary>
        /// Gets or sets the read status of the message.
        /// </summary>
        public bool IsRead;

        /// <summary>
        /// Gets or sets whether a read receipt is requested for the message.
        /// </summary>
        public bool IsReadReceiptRequested;

        /// <summary>
        /// Gets or sets the date and time the message was last changed.
        /// </summary>
        public DateTime LastModifiedTime { get; protected set; }

        /// <summary>
        /// Set only when the input has an object under "microsoft.graph.conversationThreadId"; it
        /// then takes that object's "hasMentions" value, otherwise it stays false. No serializer
        /// writes it.
        /// </summary>
        public bool MentionsPreview { get; protected set; }

        /// <summary>
        /// Gets or sets the id of the folder that the message resides in.
        /// </summary>
        public string ParentFolderId { get; protected set; }

        /// <summary>
        /// Gets the list of attachments for the message. 
        /// </summary>
        public IList<Attachment> Attachments { get; } = new List<Attachment>();

        /// <summary>
        /// Gets or sets the list of extended properties for the message.
        /// </summary>
        public IList<ExtendedProperty> ExtendedProperties { get; } = new List<ExtendedProperty>();

        /// <summary>
        /// Gets the date and time the  message was received.
        /// </summary>
        public DateTime ReceivedTime { get; protected set; }
        private readonly IList<EmailAddress> replyTo = new List<EmailAddress>();

        /// <summary>
        /// Gets or sets email addresses to use when replying
        /// </summary>
        public IList<EmailAddress> ReplyTo
        {
            get
            {
                return this.replyTo;
            }
        }
        /// <summary>
        /// Read from sender.emailAddress, and written with the same "emailAddress" wrapper choice
        /// as From in each serializer.
        /// </summary>
        public EmailAddress Sender;

        /// <summary>
        /// Gets the date and time the message was sent.
        /// </summary>
        public DateTime SentTime { get; protected set; }
        /// <summary>
        /// Also the ToString result. ToJson and ToCreateJson skip an empty subject, but
        /// ToUpdateJson with no names only checks for null, so an empty string is sent there.
        /// </summary>
        public string Subject;
        private readonly IList<EmailAddress> toRecipients = new List<EmailAddress>();

        public IList<EmailAddress> ToRecipients
        {
            get
            {
                return this.toRecipients;
            }
        }

        /// <summary>
        /// Gets the unique body content that is different from the other instances of this message.
        /// </summary>
        public ItemBody UniqueBody { get; protected set; }
        /// <summary>
        /// Written by ToJson and ToCreateJson when non-empty; ToUpdateJson never writes it.
        /// </summary>
        public string UnsubscribeData;
        /// <summary>
        /// Written by ToJson and ToCreateJson only when true; ToUpdateJson never writes it.
        /// </summary>
        public bool UnsubscribeEnabled;

        /// <summary>
        /// Gets the URL to open the message in Outlook on the web.
        /// </summary>
        public string WebLink { get; protected set; }

        /// <summary>
        /// Starts with empty lists, None enum values and null references, so a serializer called
        /// right away emits only what the caller sets afterwards.
        /// </summary>
        public Message()
        {
        }

        /// <summary>
        /// Copies each known key of the parsed message into the matching member. Nested objects are
        /// unwrapped only when present, so missing keys leave nulls, empty lists or defaults rather
        /// than throwing at those checks.
        /// </summary>
        internal Message(JsonObject jsonObject)
        {
            this.Id = jsonObject.GetStringValue("id");
            ChangeKey = jsonObject.GetStringValue("changeKey");

            // Each bccRecipients element is cast to JsonObject, so a non-object element throws
            // InvalidCastException. An entry without an "emailAddress" object is skipped rather
            // than added as an empty address.
            IEnumerator<JsonValue> arrayEnum = jsonObject.GetArrayValues("bccRecipients").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject address = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (address != null)
                {
                    EmailAddress emailAddress = new EmailAddress(address);
                    this.bccRecipients.Add(emailAddress);
                }
            }

            // ItemBody is built only when a "body" object exists, so Body stays null otherwise,
            // and ToJson and ToCreateJson then omit it.
            JsonObject bodyObject = jsonObject.GetObjectValue("body");

            if (bodyObject != null)
            {
                this.Body = new ItemBody(bodyObject);
            }

            BodyPreview = jsonObject.GetStringValue("bodyPreview");

            // Categories are appended in input order. Repeated values are kept, because the list
            // does no de-duplication.
            IEnumerator<string> enumerator1 = jsonObject.GetStringArrayValues("categories").GetEnumerator();

            while (enumerator1.MoveNext())
            {
                string entry = enumerator1.Current;
                Categories.Add(entry);
            }

            // The enumerator variable is reused for each array; every loop reassigns it before
            // calling MoveNext, so no state carries over between arrays.
            arrayEnum = jsonObject.GetArrayValues("ccRecipients").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject address = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (address != null)
                {
                    EmailAddress emailAddress = new EmailAddress(address);
                    this.ccRecipients.Add(emailAddress);
                }
            }

            ConversationId = jsonObject.GetStringValue("conversationId");
            ConversationIndex = jsonObject.GetStringValue("conversationIndex");
            CreatedTime = jsonObject.GetDateTimeValue("createdDateTime");

            JsonObject flagObject = jsonObject.GetObjectValue("flag");

            if (flagObject != null)
            {
                Flag = new FollowupFlag(flagObject);
            }

            // Two levels are checked: the "from" wrapper and its "emailAddress" child. A missing
            // level at either point leaves From null.
            JsonObject fromObject = jsonObject.GetObjectValue("from");

            if (fromObject != null)
            {
                JsonObject address = fromObject.GetObjectValue("emailAddress");

                if (address != null)
                {
                    From = new EmailAddress(address);
                }
            }

            HasAttachments = jsonObject.GetBooleanValue("hasAttachments");
            // Only a non-empty string is parsed. A missing or empty value keeps Importance at
            // None, which the serializers treat as unset.
            string importance = jsonObject.GetStringValue("importance");

            if (!string.IsNullOrEmpty(importance))
            {
                this.Importance = EnumStrings.ParseImportance(importance);
            }

            string inferenceClassification = jsonObject.GetStringValue("inferenceClassification");

            if (!string.IsNullOrEmpty(inferenceClassification))
            {
                this.InferenceClassification = EnumStrings.ParseInferenceClassification(inferenceClassification);
            }

            // Header elements are cast with no null check, unlike the extended-property and
            // attachment loops below.
            arrayEnum = jsonObject.GetArrayValues("internetMessageHeaders").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                InternetMessageHeader internetMessageHeader = new InternetMessageHeader((JsonObject) arrayEnum.Current);
                InternetMessageHeaders.Add(internetMessageHeader);
            }

            InternetMessageId = jsonObject.GetStringValue("internetMessageId");
            IsDeliveryReceiptRequested = jsonObject.GetBooleanValue("isDeliveryReceiptRequested");
            IsDraft = jsonObject.GetBooleanValue("isDraft");
            IsRead = jsonObject.GetBooleanValue("isRead");
            IsReadReceiptRequested = jsonObject.GetBooleanValue("isReadReceiptRequested");
            LastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");

            // The hasMentions flag is looked up inside this nested object. When the object is
            // absent, MentionsPreview keeps its default of false.
            JsonObject microsoftGraphObject = jsonObject.GetObjectValue("microsoft.graph.conversationThreadId");

            if (microsoftGraphObject != null)
            {
                MentionsPreview = microsoftGraphObject.GetBooleanValue("hasMentions");
            }

            ParentFolderId = jsonObject.GetStringValue("parentFolderId");
            ReceivedTime = jsonObject.GetDateTimeValue("receivedDateTime");

            // Added through the ReplyTo property, which returns the same readonly list the field
            // holds.
            arrayEnum = jsonObject.GetArrayValues("replyTo").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject address = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (address != null)
                {
                    EmailAddress emailAddress = new EmailAddress(address);
                    this.ReplyTo.Add(emailAddress);
                }
            }

            // Same two-level unwrapping as "from", so a sender without an emailAddress child
            // leaves Sender null.
            JsonObject senderObject = jsonObject.GetObjectValue("sender");

            if (senderObject != null)
            {
                JsonObject address = senderObject.GetObjectValue("emailAddress");

                if (address != null)
                {
                    Sender = new EmailAddress(address);
                }
            }

            SentTime = jsonObject.GetDateTimeValue("sentDateTime");
            Subject = jsonObject.GetStringValue("subject");

            // Recipients are parsed for the To list the same way as for Bcc, Cc and ReplyTo.
            arrayEnum = jsonObject.GetArrayValues("toRecipients").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject address = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (address != null)
                {
                    EmailAddress emailAddress = new EmailAddress(address);
                    this.ToRecipients.Add(emailAddress);
                }
            }

            // UniqueBody has a protected setter, so this constructor and subclasses are the only
            // places it can be assigned.
            JsonObject uniqueBodyObject = jsonObject.GetObjectValue("uniqueBody");

            if (uniqueBodyObject != null)
            {
                UniqueBody = new ItemBody(uniqueBodyObject);
            }

            UnsubscribeData = jsonObject.GetStringValue("unsubscribeData");
            UnsubscribeEnabled = jsonObject.GetBooleanValue("unsubscribeEnabled");
            WebLink = jsonObject.GetStringValue("webLink");

            // Both kinds of extended property go into the one ExtendedProperties list, singles
            // first and then multis. A null element is skipped after the cast.
            arrayEnum = jsonObject.GetArrayValues("singleValueExtendedProperties").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject extendedPropertyObject = (JsonObject)arrayEnum.Current;

                if (extendedPropertyObject != null)
                {
                    SingleValueExtendedProperty extendedProperty = new SingleValueExtendedProperty(extendedPropertyObject);
                    this.ExtendedProperties.Add(extendedProperty);
                }
            }

            // The runtime type is what ToCreateJson and ToUpdateJson later use to split this
            // combined list back into its two JSON keys.
            arrayEnum = jsonObject.GetArrayValues("multiValueExtendedProperties").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject extendedPropertyObject = (JsonObject)arrayEnum.Current;

                if (extendedPropertyObject != null)
                {
                    MultiValueExtendedProperty extendedProperty = new MultiValueExtendedProperty(extendedPropertyObject);
                    this.ExtendedProperties.Add(extendedProperty);
                }
            }

            // The "@odata.type" string picks the subclass. An element with any other type, or
            // none, is dropped, so ["#microsoft.graph.fileAttachment",
            // "#microsoft.graph.itemAttachment", "#microsoft.graph.other"] yields two attachments.
            arrayEnum = jsonObject.GetArrayValues("attachments").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject attachmentObject = (JsonObject)arrayEnum.Current;

                if (attachmentObject != null)
                {
                    string type = attachmentObject.GetStringValue("@odata.type");

                    if (type == "#microsoft.graph.fileAttachment")
                    {
                        FileAttachment attachment = new FileAttachment(attachmentObject);
                        this.Attachments.Add(attachment);
                    }
                    else if (type == "#microsoft.graph.itemAttachment")
                    {
                        ItemAttachment attachment = new ItemAttachment(attachmentObject);
                        this.Attachments.Add(attachment);
                    }
                    else if (type == "#microsoft.graph.referenceAttachment")
                    {
                        ReferenceAttachment attachment = new ReferenceAttachment(attachmentObject);
                        this.Attachments.Add(attachment);
                    }
                }
            }
        }

        internal string ToJson()
        {
            string json = "{";

            // Written first and without any condition, so the result is never an empty object,
            // unlike ToCreateJson.
            json += JsonWriter.CreateStringProperty("@odata.type", "#microsoft.graph.message");

            if (!String.IsNullOrEmpty(Id))
            {
                json += JsonWriter.CreateStringProperty("id", Id);
            }

            // Empty lists are left out rather than sent as empty arrays, so ToJson cannot express
            // "clear all Bcc recipients".
            if (BccRecipients.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("bccRecipients", "emailAddress", BccRecipients);
            }

            if (Body != null)
            {
                json += JsonWriter.CreatableProperty("body", Body);
            }

            if (Categories.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("categories", Categories);
            }

            if (CcRecipients.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("ccRecipients", "emailAddress", CcRecipients);
            }

            // A flag whose status is NotFlagged is treated like no flag at all.
            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                json += JsonWriter.CreatableProperty("flag", Flag);
            }

            if (From != null)
            {
                json += JsonWriter.CreatableProperty("from", From);
            }

            if (HasAttachments)
            {
                json += JsonWriter.CreateBoolProperty("hasAttachments", HasAttachments);
            }

            if (Importance != Importance.None)
            {
                json += JsonWriter.CreateStringProperty("importance", EnumStrings.FormatImportance(Importance));
            }

            if (InferenceClassification != InferenceClassification.None)
            {
                json += JsonWriter.CreateStringProperty("inferenceClassification", EnumStrings.InferenceClassificationToString(InferenceClassification));
            }

            if (InternetMessageHeaders.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("internetMessageHeaders", InternetMessageHeaders);
            }

            if (!String.IsNullOrEmpty(InternetMessageId))
            {
                json += JsonWriter.CreateStringProperty("internetMessageId", InternetMessageId);
            }

            if (IsDeliveryReceiptRequested)
            {
                json += JsonWriter.CreateBoolProperty("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (IsDraft)
            {
                json += JsonWriter.CreateBoolProperty("isDraft", IsDraft);
            }

            if (IsRead)
            {
                json += JsonWriter.CreateBoolProperty("isRead", IsRead);
            }

            if (IsReadReceiptRequested)
            {
                json += JsonWriter.CreateBoolProperty("isReadReceiptRequested", IsReadReceiptRequested);
            }

            if (ReplyTo.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("replyTo", "emailAddress", ReplyTo);
            }

            if (Sender != null)
            {
                json += JsonWriter.CreatableProperty("sender", Sender);
            }

            if (!String.IsNullOrEmpty(Subject))
            {
                json += JsonWriter.CreateStringProperty("subject", Subject);
            }

            if (ToRecipients.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("toRecipients", "emailAddress", ToRecipients);
            }

            if (!String.IsNullOrEmpty(UnsubscribeData))
            {
                json += JsonWriter.CreateStringProperty("unsubscribeData", UnsubscribeData);
            }

            if (UnsubscribeEnabled)
            {
                json += JsonWriter.CreateBoolProperty("unsubscribeEnabled", UnsubscribeEnabled);
            }

            // TrimEnd removes every trailing comma from the accumulated text so that the closing
            // brace directly follows the last property.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Serialize to json string only required and changed properties
        /// </summary>
        public string ToCreateJson()
        {
            // Follows the same skip-if-unset rules as ToJson, but without @odata.type and id, and
            // adds extended properties and attachments. An instance with nothing set gives "{}",
            // because only the opening and closing braces are appended.
            string json = "{";

            if (BccRecipients.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("bccRecipients", "emailAddress", BccRecipients);
            }

            if (Body != null)
            {
                json += JsonWriter.CreatableProperty("body", Body);
            }

            if (Categories.Count > 0)
            {
                json += JsonWriter.CreateStringListProperty("categories", Categories);
            }

            if (CcRecipients.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("ccRecipients", "emailAddress", CcRecipients);
            }

            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                json += JsonWriter.CreatableProperty("flag", Flag);
            }

            // Passes "emailAddress" as the wrapper name, which mirrors the from.emailAddress shape
            // that the JSON constructor reads.
            if (From != null)
            {
                json += JsonWriter.CreatableObjectProperty("from", "emailAddress", From);
            }

            if (HasAttachments)
            {
                json += JsonWriter.CreateBoolProperty("hasAttachments", HasAttachments);
            }

            if (Importance != Importance.None)
            {
                json += JsonWriter.CreateStringProperty("importance", EnumStrings.FormatImportance(Importance));
            }

            if (InferenceClassification != InferenceClassification.None)
            {
                json += JsonWriter.CreateStringProperty("inferenceClassification", EnumStrings.InferenceClassificationToString(InferenceClassification));
            }

            if (InternetMessageHeaders.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("internetMessageHeaders", InternetMessageHeaders);
            }

            if (!String.IsNullOrEmpty(InternetMessageId))
            {
                json += JsonWriter.CreateStringProperty("internetMessageId", InternetMessageId);
            }

            if (IsDeliveryReceiptRequested)
            {
                json += JsonWriter.CreateBoolProperty("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (IsDraft)
            {
                json += JsonWriter.CreateBoolProperty("isDraft", IsDraft);
            }

            if (IsRead)
            {
                json += JsonWriter.CreateBoolProperty("isRead", IsRead);
            }

            if (IsReadReceiptRequested)
            {
                json += JsonWriter.CreateBoolProperty("isReadReceiptRequested", IsReadReceiptRequested);
            }

            if (ReplyTo.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("replyTo", "emailAddress", ReplyTo);
            }

            if (Sender != null)
            {
                json += JsonWriter.CreatableObjectProperty("sender", "emailAddress", Sender);
            }

            if (!String.IsNullOrEmpty(Subject))
            {
                json += JsonWriter.CreateStringProperty("subject", Subject);
            }

            if (ToRecipients.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("toRecipients", "emailAddress", ToRecipients);
            }

            if (!String.IsNullOrEmpty(UnsubscribeData))
            {
                json += JsonWriter.CreateStringProperty("unsubscribeData", UnsubscribeData);
            }

            if (UnsubscribeEnabled)
            {
                json += JsonWriter.CreateBoolProperty("unsubscribeEnabled", UnsubscribeEnabled);
            }

            // The combined list is split by runtime type because the payload carries the two kinds
            // under separate keys. Any entry that is not a SingleValueExtendedProperty is cast to
            // MultiValueExtendedProperty, so another ExtendedProperty subtype throws
            // InvalidCastException. Order within each kind is kept.
            if (ExtendedProperties.Count > 0)
            {
                IList<SingleValueExtendedProperty> singleValueExtendedProperties = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValueExtendedProperties = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singleValueExtendedProperties.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValueExtendedProperties.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                // A key is written only when its partition is non-empty, so a list holding only
                // multi-value entries produces no singleValueExtendedProperties key.
                if (singleValueExtendedProperties.Count > 0)
                {
                    json += JsonWriter.RawProperty("singleValueExtendedProperties", singleValueExtendedProperties);
                }

                if (multiValueExtendedProperties.Count > 0)
                {
                    json += JsonWriter.RawProperty("multiValueExtendedProperties", multiValueExtendedProperties);
                }
            }

            // Attachments of all three subclasses are written under one key with no wrapper name.
            // HasAttachments is a separate field and is not derived from this count.
            if (Attachments.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("attachments", Attachments);
            }

            // TrimEnd is needed here for the same reason as in ToJson: it drops every comma left
            // at the end before the closing brace.
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Wraps this message as the value of a "message" property by passing the instance itself
        /// to JsonWriter.CreatableProperty. This method adds no enclosing braces of its own.
        /// </summary>
        internal string ToMessageRequestJson()
        {
            return JsonWriter.CreatableProperty("message", this);
        }

        /// <summary>
        /// Equivalent to passing null, which selects the no-names mode described on the overload
        /// below.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// The list picks the mode. Null or empty writes every property that has a value, plus four
        /// booleans without condition. A non-empty list writes exactly the named properties, even
        /// when null or empty, which lets a caller clear them. Example: ["isRead"] with IsRead
        /// false writes only isRead:false. Names not checked below, such as "isDraft", write
        /// nothing.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // Null is swapped for an empty list so the Contains and Count checks that follow need
            // no null guard.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // In named mode the list is written even when empty, which is how a caller sends an
            // empty recipient list.
            if (propertyNames.Contains("bccRecipients") || (propertyNames.Count == 0 && BccRecipients.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("bccRecipients", "emailAddress", BccRecipients);
            }

            if (propertyNames.Contains("body") || (propertyNames.Count == 0 && Body != null))
            {
                json += JsonWriter.UpdatableProperty("body", Body);
            }

            if (propertyNames.Contains("categories") || (propertyNames.Count == 0 && Categories.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("categories", Categories);
            }

            if (propertyNames.Contains("ccRecipients") || (propertyNames.Count == 0 && CcRecipients.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("ccRecipients", "emailAddress", CcRecipients);
            }

            if (propertyNames.Contains("flag") || (propertyNames.Count == 0 && Flag != null))
            {
                json += JsonWriter.UpdatableProperty("flag", Flag);
            }

            if (propertyNames.Contains("from") || (propertyNames.Count == 0 && From != null))
            {
                json += JsonWriter.UpdatableObjectProperty("from", "emailAddress", From);
            }

            // Booleans have no unset state, so in no-names mode hasAttachments,
            // isDeliveryReceiptRequested, isRead and isReadReceiptRequested are always written,
            // false included.
            if (propertyNames.Contains("hasAttachments") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("hasAttachments", HasAttachments);
            }

            // When "importance" is named while the value is None, EnumStrings.FormatImportance
            // still receives None and its result is sent.
            if (propertyNames.Contains("importance") || (propertyNames.Count == 0 && Importance != Importance.None))
            {
                json += JsonWriter.UpdateStringProperty("importance", EnumStrings.FormatImportance(Importance));
            }

            if (propertyNames.Contains("inferenceClassification") || (propertyNames.Count == 0 && InferenceClassification != InferenceClassification.None))
            {
                json += JsonWriter.UpdateStringProperty("inferenceClassification", EnumStrings.InferenceClassificationToString(InferenceClassification));
            }

            if (propertyNames.Contains("internetMessageHeaders") || (propertyNames.Count == 0 && InternetMessageHeaders.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("internetMessageHeaders", InternetMessageHeaders);
            }

            // internetMessageId, like subject, is checked for null rather than empty, so in
            // no-names mode an empty string is sent.
            if (propertyNames.Contains("internetMessageId") || (propertyNames.Count == 0 && InternetMessageId != null))
            {
                json += JsonWriter.UpdateStringProperty("internetMessageId", InternetMessageId);
            }

            if (propertyNames.Contains("isDeliveryReceiptRequested") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (propertyNames.Contains("isRead") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isRead", IsRead);
            }

            if (propertyNames.Contains("isReadReceiptRequested") || propertyNames.Count == 0)
            {
                json += JsonWriter.UpdateBoolProperty("isReadReceiptRequested", IsReadReceiptRequested);
            }

            // ReplyTo is never null because its backing list is readonly and initialized, so in
            // no-names mode replyTo is written every time, empty or not.
            if (propertyNames.Contains("replyTo") || (propertyNames.Count == 0 && ReplyTo != null))
            {
                json += JsonWriter.UpdatableObjectProperty("replyTo", "emailAddress", ReplyTo);
            }

            if (propertyNames.Contains("sender") || (propertyNames.Count == 0 && Sender != null))
            {
                json += JsonWriter.UpdatableObjectProperty("sender", "emailAddress", Sender);
            }

            if (propertyNames.Contains("subject") || (propertyNames.Count == 0 && Subject != null))
            {
                json += JsonWriter.UpdateStringProperty("subject", Subject);
            }

            if (propertyNames.Contains("toRecipients") || (propertyNames.Count == 0 && ToRecipients.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("toRecipients", "emailAddress", ToRecipients);
            }

            // "extendedProperties" is the one accepted name that is not a payload key. It produces
            // both extended-property keys. A named but empty list writes neither, because both
            // partition counts stay zero.
            if (propertyNames.Contains("extendedProperties") || (propertyNames.Count == 0 && ExtendedProperties.Count > 0))
            {
                IList<SingleValueExtendedProperty> singleValueExtendedProperties = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValueExtendedProperties = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singleValueExtendedProperties.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValueExtendedProperties.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (singleValueExtendedProperties.Count > 0)
                {
                    json += JsonWriter.RawProperty("singleValueExtendedProperties", singleValueExtendedProperties);
                }

                if (multiValueExtendedProperties.Count > 0)
                {
                    json += JsonWriter.RawProperty("multiValueExtendedProperties", multiValueExtendedProperties);
                }
            }

            // TrimEnd removes any trailing commas. When nothing qualifies, the result is "{}".
            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns Subject as-is, so the result is null when no subject was set or read.
        /// </summary>
        public override string ToString()
        {
            return Subject;
        }
    }
}
