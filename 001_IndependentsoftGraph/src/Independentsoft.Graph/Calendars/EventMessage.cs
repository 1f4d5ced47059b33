/*
 * Maps a calendar event message between its JSON form and a Message subclass that adds event
 * timing, location, recurrence and meeting details. The internal constructor reads a parsed
 * JsonObject key by key, building nested values such as recipients, bodies and extended
 * properties, and leaves a field untouched when its key yields null. ToCreateJson and ToUpdateJson
 * go the other way: they concatenate property fragments from JsonWriter inside braces and trim
 * trailing commas before adding the closing one. Creation writes only values that are set. Updates
 * either follow an explicit list of property names or, with no list, fall back to a mix of set
 * values and flags that are always written.
 */
using System;
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Mails;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Members not declared here, such as BccRecipients, Subject, Flag or ExtendedProperties, are
    /// inherited from Message, and the constructor and both serializers below read and write them
    /// alongside the event fields.
    /// </summary>
    public class EventMessage : Message
    {
        /// <summary>
        /// End and Start are assigned only from the "end" and "start" objects when parsing, and
        /// each is written on create only when it is non-null.
        /// </summary>
        public DateTimeTimeZone End;
        public bool IsAllDay;
        public bool IsDelegated;
        public bool IsOutOfDate;
        public Location Location;
        /// <summary>
        /// Starts at None so that ToCreateJson and the no-list mode of ToUpdateJson skip it;
        /// parsing overwrites it only when the JSON string is non-empty.
        /// </summary>
        public MeetingMessageType MeetingMessageType = MeetingMessageType.None;
        public Recurrence Recurrence;
        public DateTimeTimeZone Start;
        /// <summary>
        /// Assigned only in the JSON constructor, so an instance built with the public constructor
        /// keeps the enum default, and neither serializer ever writes it.
        /// </summary>
        private readonly EventType eventTypeValue;

        public EventType Type { get { return eventTypeValue; } }

        /// <summary>
        /// Leaves every field at its initializer or default value, for building a message in code
        /// before calling ToCreateJson.
        /// </summary>
        public EventMessage()
        {

        }

        /// <summary>
        /// Scalar keys are assigned directly. Object keys are wrapped in their model type only when
        /// present. Array keys are iterated so that their entries are appended to the existing
        /// lists rather than replacing them.
        /// </summary>
        internal EventMessage(JsonObject json)
        {
            this.Id = json.GetStringValue("id");
            // The OData entity tag is stored as the change key.
            ChangeKey = json.GetStringValue("@odata.etag");

            // Each array element is cast to JsonObject, so a non-object element throws
            // InvalidCastException. Elements without an inner "emailAddress" object are skipped
            // rather than added as empty addresses; cc, replyTo and toRecipients follow the same
            // pattern.
            IEnumerator<JsonValue> arrayEnum = json.GetArrayValues("bccRecipients").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject jsonObject = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    BccRecipients.Add(emailAddress);
                }
            }

            // ItemBody is created only when a "body" object is present, so Body keeps its prior
            // value when the key is missing.
            JsonObject bodyJsonObject = json.GetObjectValue("body");

            if (bodyJsonObject != null)
            {
                Body = new ItemBody(bodyJsonObject);
            }

            BodyPreview = json.GetStringValue("bodyPreview");

            // Categories are appended one string at a time, in array order.
            IEnumerator<string> stringArrayEnum = json.GetStringArrayValues("categories").GetEnumerator();

            while (stringArrayEnum.MoveNext())
            {
                Categories.Add((string)stringArrayEnum.Current);
            }

            arrayEnum = json.GetArrayValues("ccRecipients").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject jsonObject = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    CcRecipients.Add(emailAddress);
                }
            }

            ConversationId = json.GetStringValue("conversationId");
            ConversationIndex = json.GetStringValue("conversationIndex");
            CreatedTime = json.GetDateTimeValue("createdDateTime");

            JsonObject endJsonObject = json.GetObjectValue("end");

            if (endJsonObject != null)
            {
                End = new DateTimeTimeZone(endJsonObject);
            }

            JsonObject flagJsonObject = json.GetObjectValue("flag");

            if (flagJsonObject != null)
            {
                Flag = new FollowupFlag(flagJsonObject);
            }

            JsonObject fromJsonObject = json.GetObjectValue("from");

            // The sender shape is nested: "from" holds an "emailAddress" object, and From stays
            // unset if either level is missing.
            if (fromJsonObject != null)
            {
                JsonObject emailAddressJsonObject = fromJsonObject.GetObjectValue("emailAddress");

                if (emailAddressJsonObject != null)
                {
                    From = new EmailAddress(emailAddressJsonObject);
                }
            }

            HasAttachments = json.GetBooleanValue("hasAttachments");

            string importance = json.GetStringValue("importance");

            // Only null is filtered here, so an empty "importance" string is still passed to the
            // parser. By contrast, inferenceClassification and meetingMessageType skip empty
            // strings.
            if (importance != null)
            {
                Importance = EnumStrings.ParseImportance(importance);
            }

            string inferenceClassification = json.GetStringValue("inferenceClassification");

            if (!string.IsNullOrEmpty(inferenceClassification))
            {
                InferenceClassification = EnumStrings.ParseInferenceClassification(inferenceClassification);
            }

            // Header entries get no null or inner-object check; each element is cast straight to
            // JsonObject and handed to InternetMessageHeader.
            arrayEnum = json.GetArrayValues("internetMessageHeaders").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                InternetMessageHeader internetMessageHeader = new InternetMessageHeader((JsonObject)arrayEnum.Current);
                InternetMessageHeaders.Add(internetMessageHeader);
            }

            InternetMessageId = json.GetStringValue("internetMessageId");
            IsAllDay = json.GetBooleanValue("isAllDay");
            IsDelegated = json.GetBooleanValue("isDelegated");
            IsDeliveryReceiptRequested = json.GetBooleanValue("isDeliveryReceiptRequested");
            IsDraft = json.GetBooleanValue("isDraft");
            IsOutOfDate = json.GetBooleanValue("isOutOfDate");
            IsRead = json.GetBooleanValue("isRead");
            IsReadReceiptRequested = json.GetBooleanValue("isReadReceiptRequested");
            LastModifiedTime = json.GetDateTimeValue("lastModifiedDateTime");

            // Location and Recurrence follow the present-or-skip rule. A missing object leaves the
            // field null, which in turn keeps it out of ToCreateJson and out of the no-list mode
            // of ToUpdateJson.
            JsonObject locationJsonObject = json.GetObjectValue("location");

            if (locationJsonObject != null)
            {
                Location = new Location(locationJsonObject);
            }

            string meetingMessageTypeString = json.GetStringValue("meetingMessageType");

            // An absent or empty value leaves the None default from the field initializer.
            if (!string.IsNullOrEmpty(meetingMessageTypeString))
            {
                MeetingMessageType = EnumStrings.ParseMeetingMessageType(meetingMessageTypeString);
            }

            JsonObject meetingRequestTypeJsonObject = json.GetObjectValue("meetingRequestType");

            if (meetingRequestTypeJsonObject != null)
            {
                MentionsPreview = meetingRequestTypeJsonObject.GetBooleanValue("mentionsPreview");
            }

            ParentFolderId = json.GetStringValue("parentFolderId");
            ReceivedTime = json.GetDateTimeValue("receivedDateTime");

            JsonObject recurrenteJsonObject = json.GetObjectValue("recurrence");

            if (recurrenteJsonObject != null)
            {
                Recurrence = new Recurrence(recurrenteJsonObject);
            }

            arrayEnum = json.GetArrayValues("replyTo").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject jsonObject = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    ReplyTo.Add(emailAddress);
                }
            }

            // Same two-level lookup as "from": Sender is set only when both "sender" and its inner
            // "emailAddress" exist.
            JsonObject sendJsonObject = json.GetObjectValue("sender");

            if (sendJsonObject != null)
            {
                JsonObject emailAddressJsonObject = sendJsonObject.GetObjectValue("emailAddress");

                if (emailAddressJsonObject != null)
                {
                    Sender = new EmailAddress(emailAddressJsonObject);
                }
            }

            SentTime = json.GetDateTimeValue("sentDateTime");

            JsonObject startJsonObject = json.GetObjectValue("start");

            if (startJsonObject != null)
            {
                Start = new DateTimeTimeZone(startJsonObject);
            }

            Subject = json.GetStringValue("subject");

            arrayEnum = json.GetArrayValues("toRecipients").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject jsonObject = ((JsonObject)arrayEnum.Current).GetObjectValue("emailAddress");

                if (jsonObject != null)
                {
                    EmailAddress emailAddress = new EmailAddress(jsonObject);
                    ToRecipients.Add(emailAddress);
                }
            }

            string eventTypeString = json.GetStringValue("type");

            // A null value leaves eventTypeValue at its default. This is the only assignment of
            // the readonly field, which C# allows inside a constructor.
            if (eventTypeString != null)
            {
                eventTypeValue = EnumStrings.ParseEventType(eventTypeString);
            }

            // UniqueBody is filled here, but neither ToCreateJson nor ToUpdateJson writes it.
            JsonObject unqieJsonObject = json.GetObjectValue("uniqueBody");

            if (unqieJsonObject != null)
            {
                UniqueBody = new ItemBody(unqieJsonObject);
            }

            UnsubscribeData = json.GetStringValue("unsubscribeData");
            UnsubscribeEnabled = json.GetBooleanValue("unsubscribeEnabled");
            WebLink = json.GetStringValue("webLink");

            // Single-value and multi-value extended properties share the one ExtendedProperties
            // list. Their kind survives only as the element's runtime type, which both serializers
            // use to split them again.
            arrayEnum = json.GetArrayValues("singleValueExtendedProperties").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject jsonObject = (JsonObject)arrayEnum.Current;

                if (jsonObject != null)
                {
                    SingleValueExtendedProperty extendedProperty = new SingleValueExtendedProperty(jsonObject);
                    ExtendedProperties.Add(extendedProperty);
                }
            }

            arrayEnum = json.GetArrayValues("multiValueExtendedProperties").GetEnumerator();

            while (arrayEnum.MoveNext())
            {
                JsonObject jsonObject = (JsonObject)arrayEnum.Current;

                if (jsonObject != null)
                {
                    MultiValueExtendedProperty extendedProperty = new MultiValueExtendedProperty(jsonObject);
                    ExtendedProperties.Add(extendedProperty);
                }
            }
        }

        /// <summary>
        /// Appends a property only when it holds a meaningful value: a non-empty collection, a
        /// non-null object, a non-empty string, a true flag or a non-None enum. Unset values are
        /// therefore absent from the body. Id, ChangeKey, BodyPreview, the conversation fields, the
        /// timestamps, ParentFolderId, WebLink and Type are never written.
        /// </summary>
        public string ToCreateJson()
        {
            string json = "{";

            // Collections are checked by Count, so an empty list is omitted the same way as one
            // that was never filled.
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

            // A flag whose status is NotFlagged is treated as no flag and left out. ToUpdateJson
            // writes any non-null Flag.
            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                json += JsonWriter.CreatableProperty("flag", Flag);
            }

            if (From != null)
            {
                json += JsonWriter.CreatableObjectProperty("from", "emailAddress", From);
            }

            if (End != null)
            {
                json += JsonWriter.CreatableProperty("end", End);
            }

            // False booleans are omitted, so a create body never carries an explicit false for
            // these flags.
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

            // Empty strings are skipped here, whereas ToUpdateJson skips only null.
            if (!string.IsNullOrEmpty(InternetMessageId))
            {
                json += JsonWriter.CreateStringProperty("internetMessageId", InternetMessageId);
            }

            if (IsAllDay)
            {
                json += JsonWriter.CreateBoolProperty("isAllDay", IsAllDay);
            }

            if (IsDelegated)
            {
                json += JsonWriter.CreateBoolProperty("isDelegated", IsDelegated);
            }

            if (IsDeliveryReceiptRequested)
            {
                json += JsonWriter.CreateBoolProperty("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (IsDraft)
            {
                json += JsonWriter.CreateBoolProperty("isDraft", IsDraft);
            }

            if (IsOutOfDate)
            {
                json += JsonWriter.CreateBoolProperty("isOutOfDate", IsOutOfDate);
            }

            if (IsRead)
            {
                json += JsonWriter.CreateBoolProperty("isRead", IsRead);
            }

            if (IsReadReceiptRequested)
            {
                json += JsonWriter.CreateBoolProperty("isReadReceiptRequested", IsReadReceiptRequested);
            }

            if (Location != null)
            {
                json += JsonWriter.CreatableProperty("location", Location);
            }

            if (MeetingMessageType != MeetingMessageType.None)
            {
                json += JsonWriter.CreateStringProperty("meetingMessageType", EnumStrings.MeetingMessageTypeToString(MeetingMessageType));
            }

            if (Recurrence != null)
            {
                json += JsonWriter.CreatableProperty("recurrence", Recurrence);
            }

            if (ReplyTo.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("replyTo", "emailAddress", ReplyTo);
            }

            if (Sender != null)
            {
                json += JsonWriter.CreatableObjectProperty("sender", "emailAddress", Sender);
            }

            if (Start != null)
            {
                json += JsonWriter.CreatableProperty("start", Start);
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                json += JsonWriter.CreateStringProperty("subject", Subject);
            }

            if (ToRecipients.Count > 0)
            {
                json += JsonWriter.CreatableObjectProperty("toRecipients", "emailAddress", ToRecipients);
            }

            if (!string.IsNullOrEmpty(UnsubscribeData))
            {
                json += JsonWriter.CreateStringProperty("unsubscribeData", UnsubscribeData);
            }

            if (UnsubscribeEnabled)
            {
                json += JsonWriter.CreateBoolProperty("unsubscribeEnabled", UnsubscribeEnabled);
            }

            // Entries are split by runtime type. Every SingleValueExtendedProperty goes to one
            // array, and every other entry is cast to MultiValueExtendedProperty, which throws
            // InvalidCastException for any third type. For [S1, M1, S2], the output holds
            // singleValueExtendedProperties [S1, S2] followed by multiValueExtendedProperties
            // [M1], so the original interleaving is not kept.
            if (ExtendedProperties.Count > 0)
            {
                IList<SingleValueExtendedProperty> singleValues = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValues = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singleValues.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValues.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (singleValues.Count > 0)
                {
                    json += JsonWriter.RawProperty("singleValueExtendedProperties", singleValues);
                }

                if (multiValues.Count > 0)
                {
                    json += JsonWriter.RawProperty("multiValueExtendedProperties", multiValues);
                }
            }

            // TrimEnd removes every trailing comma left after the last fragment, not just one. If
            // nothing was appended, the result is "{}".
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        /// <summary>
        /// Passes null, which selects the no-list mode of the overload below.
        /// </summary>
        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        /// <summary>
        /// With a non-empty list, a property is written only if its JSON name is in the list,
        /// whatever its current value. For example, naming "subject" while Subject is null still
        /// writes a subject entry. With a null or empty list, each property falls back to its own
        /// rule: most are written when set, but seven booleans are written every time. Names are
        /// matched with the list's Contains, which for a List&lt;string&gt; is exact and
        /// case-sensitive, so "Subject" selects nothing.
        /// </summary>
        public string ToUpdateJson(IList<string> propertyNames)
        {
            // Null is turned into an empty list so that the Contains and Count checks below need
            // no guard, and null and empty mean the same mode.
            if (propertyNames == null)
            {
                propertyNames = new List<string>();
            }

            string json = "{";

            // The expression "propertyNames.Count > 0 == false" parses as (Count > 0) == false,
            // because relational operators bind tighter than equality. It is therefore true only
            // when no names were given.
            if (propertyNames.Contains("bccRecipients") || (propertyNames.Count > 0 == false && BccRecipients.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("bccRecipients", "emailAddress", BccRecipients);
            }

            if (propertyNames.Contains("body") || (propertyNames.Count > 0 == false && Body != null))
            {
                // In list mode, Body may be null here; JsonWriter.UpdatableProperty receives that
                // null and decides how it is rendered.
                json += JsonWriter.UpdatableProperty("body", Body);
            }

            if (propertyNames.Contains("categories") || (propertyNames.Count > 0 == false && Categories.Count > 0))
            {
                json += JsonWriter.UpdateStringListProperty("categories", Categories);
            }

            if (propertyNames.Contains("ccRecipients") || (propertyNames.Count > 0 == false && CcRecipients.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("ccRecipients", "emailAddress", CcRecipients);
            }

            // Unlike ToCreateJson, any non-null Flag is written in no-list mode, including one
            // with NotFlagged status.
            if (propertyNames.Contains("flag") || (propertyNames.Count > 0 == false && Flag != null))
            {
                json += JsonWriter.UpdatableProperty("flag", Flag);
            }

            if (propertyNames.Contains("end") || (propertyNames.Count > 0 == false && End != null))
            {
                json += JsonWriter.UpdatableProperty("end", End);
            }

            if (propertyNames.Contains("from") || (propertyNames.Count > 0 == false && From != null))
            {
                json += JsonWriter.UpdatableObjectProperty("from", "emailAddress", From);
            }

            // With no list, hasAttachments is written even when false, as are isAllDay,
            // isDelegated, isDraft, isOutOfDate, isRead and isReadReceiptRequested. By contrast,
            // isDeliveryReceiptRequested and unsubscribeEnabled are written only when true.
            if (propertyNames.Contains("hasAttachments") || propertyNames.Count > 0 == false)
            {
                json += JsonWriter.UpdateBoolProperty("hasAttachments", HasAttachments);
            }

            if (propertyNames.Contains("importance") || (propertyNames.Count > 0 == false && Importance != Importance.None))
            {
                json += JsonWriter.UpdateStringProperty("importance", EnumStrings.FormatImportance(Importance));
            }

            if (propertyNames.Contains("inferenceClassification") || (propertyNames.Count > 0 == false && InferenceClassification != InferenceClassification.None))
            {
                json += JsonWriter.UpdateStringProperty("inferenceClassification", EnumStrings.InferenceClassificationToString(InferenceClassification));
            }

            if (propertyNames.Contains("internetMessageHeaders") || (propertyNames.Count > 0 == false && InternetMessageHeaders.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("internetMessageHeaders", InternetMessageHeaders);
            }

            // No-list mode filters only null, so an empty InternetMessageId is sent as an empty
            // string. Subject and unsubscribeData behave the same way.
            if (propertyNames.Contains("internetMessageId") || (propertyNames.Count > 0 == false && InternetMessageId != null))
            {
                json += JsonWriter.UpdateStringProperty("internetMessageId", InternetMessageId);
            }

            if (propertyNames.Contains("isAllDay") || propertyNames.Count > 0 == false)
            {
                json += JsonWriter.UpdateBoolProperty("isAllDay", IsAllDay);
            }

            if (propertyNames.Contains("isDelegated") || propertyNames.Count > 0 == false)
            {
                json += JsonWriter.UpdateBoolProperty("isDelegated", IsDelegated);
            }

            if (propertyNames.Contains("isDeliveryReceiptRequested") || (propertyNames.Count > 0 == false && IsDeliveryReceiptRequested))
            {
                json += JsonWriter.UpdateBoolProperty("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (propertyNames.Contains("isDraft") || propertyNames.Count > 0 == false)
            {
                json += JsonWriter.UpdateBoolProperty("isDraft", IsDraft);
            }

            if (propertyNames.Contains("isOutOfDate") || propertyNames.Count > 0 == false)
            {
                json += JsonWriter.UpdateBoolProperty("isOutOfDate", IsOutOfDate);
            }

            if (propertyNames.Contains("isRead") || propertyNames.Count > 0 == false)
            {
                json += JsonWriter.UpdateBoolProperty("isRead", IsRead);
            }

            if (propertyNames.Contains("isReadReceiptRequested") || propertyNames.Count > 0 == false)
            {
                json += JsonWriter.UpdateBoolProperty("isReadReceiptRequested", IsReadReceiptRequested);
            }

            if (propertyNames.Contains("location") || (propertyNames.Count > 0 == false && Location != null))
            {
                json += JsonWriter.UpdatableProperty("location", Location);
            }

            // Without a list, a None value is skipped. Naming "meetingMessageType" sends whatever
            // MeetingMessageTypeToString returns for the current value, including None.
            if (propertyNames.Contains("meetingMessageType") || (propertyNames.Count > 0 == false && MeetingMessageType != MeetingMessageType.None))
            {
                json += JsonWriter.UpdateStringProperty("meetingMessageType", EnumStrings.MeetingMessageTypeToString(MeetingMessageType));
            }

            if (propertyNames.Contains("recurrence") || (propertyNames.Count > 0 == false && Recurrence != null))
            {
                json += JsonWriter.UpdatableProperty("recurrence", Recurrence);
            }

            if (propertyNames.Contains("replyTo") || (propertyNames.Count > 0 == false && ReplyTo.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("replyTo", "emailAddress", ReplyTo);
            }

            if (propertyNames.Contains("sender") || (propertyNames.Count > 0 == false && Sender != null))
            {
                json += JsonWriter.UpdatableObjectProperty("sender", "emailAddress", Sender);
            }

            if (propertyNames.Contains("start") || (propertyNames.Count > 0 == false && Start != null))
            {
                json += JsonWriter.UpdatableProperty("start", Start);
            }

            if (propertyNames.Contains("subject") || (propertyNames.Count > 0 == false && Subject != null))
            {
                json += JsonWriter.UpdateStringProperty("subject", Subject);
            }

            if (propertyNames.Contains("toRecipients") || (propertyNames.Count > 0 == false && ToRecipients.Count > 0))
            {
                json += JsonWriter.UpdatableObjectProperty("toRecipients", "emailAddress", ToRecipients);
            }

            if (propertyNames.Contains("unsubscribeData") || (propertyNames.Count > 0 == false && UnsubscribeData != null))
            {
                json += JsonWriter.UpdateStringProperty("unsubscribeData", UnsubscribeData);
            }

            if (propertyNames.Contains("unsubscribeEnabled") || (propertyNames.Count > 0 == false && UnsubscribeEnabled))
            {
                json += JsonWriter.UpdateBoolProperty("unsubscribeEnabled", UnsubscribeEnabled);
            }

            // The single name "extendedProperties" selects both kinds together, so a caller cannot
            // request only one of the two arrays.
            if (propertyNames.Contains("extendedProperties") || ((propertyNames.Count > 0 == false) && (ExtendedProperties.Count > 0)))
            {
                IList<SingleValueExtendedProperty> singleValues = new List<SingleValueExtendedProperty>();
                IList<MultiValueExtendedProperty> multiValues = new List<MultiValueExtendedProperty>();

                for (int i = 0; i < ExtendedProperties.Count; i++)
                {
                    if (ExtendedProperties[i] is SingleValueExtendedProperty)
                    {
                        singleValues.Add((SingleValueExtendedProperty)ExtendedProperties[i]);
                    }
                    else
                    {
                        multiValues.Add((MultiValueExtendedProperty)ExtendedProperties[i]);
                    }
                }

                if (singleValues.Count > 0)
                {
                    json += JsonWriter.RawProperty("singleValueExtendedProperties", singleValues);
                }

                if (multiValues.Count > 0)
                {
                    json += JsonWriter.RawProperty("multiValueExtendedProperties", multiValues);
                }
            }

            // Same closing step as ToCreateJson: a list that matches no property yields "{}".
            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        /// <summary>
        /// Returns Subject, which is null when it was never set or was absent from the parsed JSON.
        /// </summary>
        public override string ToString()
        {
            return this.Subject;
        }
    }
}
