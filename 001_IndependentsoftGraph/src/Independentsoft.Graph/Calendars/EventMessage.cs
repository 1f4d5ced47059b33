using System;
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Mails;

namespace Independentsoft.Graph.Calendars
{
    public class EventMessage : Message
    {
        public DateTimeTimeZone End;
        public bool IsAllDay;
        public bool IsDelegated;
        public bool IsOutOfDate;
        public Location Location;
        public MeetingMessageType MeetingMessageType = MeetingMessageType.None;
        public Recurrence Recurrence;
        public DateTimeTimeZone Start;
        private readonly EventType eventTypeValue;

        public EventType Type { get { return eventTypeValue; } }

        public EventMessage()
        {

        }

        internal EventMessage(JsonObject json)
        {
            this.Id = json.GetStringValue("@odata.id");
            ChangeKey = json.GetStringValue("@odata.etag");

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

            JsonObject bodyJsonObject = json.GetObjectValue("body");

            if (bodyJsonObject != null)
            {
                Body = new ItemBody(bodyJsonObject);
            }

            BodyPreview = json.GetStringValue("bodyPreview");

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

            if (importance != null)
            {
                Importance = ImportanceEnum.Parse(importance);
            }

            string inferenceClassification = json.GetStringValue("inferenceClassification");

            if (!string.IsNullOrEmpty(inferenceClassification))
            {
                InferenceClassification = InferenceClassificationEnum.Parse(inferenceClassification);
            }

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

            JsonObject locationJsonObject = json.GetObjectValue("location");

            if (locationJsonObject != null)
            {
                Location = new Location(locationJsonObject);
            }

            string meetingMessageTypeString = json.GetStringValue("meetingMessageType");

            if (!string.IsNullOrEmpty(meetingMessageTypeString))
            {
                MeetingMessageType = MeetingMessageTypeEnum.Parse(meetingMessageTypeString);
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

            if (eventTypeString != null)
            {
                eventTypeValue = EventTypeEnum.Parse(eventTypeString);
            }

            JsonObject unqieJsonObject = json.GetObjectValue("uniqueBody");

            if (unqieJsonObject != null)
            {
                UniqueBody = new ItemBody(unqieJsonObject);
            }

            UnsubscribeData = json.GetStringValue("unsubscribeData");
            UnsubscribeEnabled = json.GetBooleanValue("unsubscribeEnabled");
            WebLink = json.GetStringValue("webLink");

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

        public string ToCreateJson()
        {
            string json = "{";

            if (BccRecipients.Count > 0)
            {
                json += EmailAddress.RecipientCollectionToJson("bccRecipients", "emailAddress", BccRecipients);
            }

            if (Body != null)
            {
                json += ItemBody.ToJson("body", Body);
            }

            if (Categories.Count > 0)
            {
                json += StringList.ToJson("categories", Categories);
            }

            if (CcRecipients.Count > 0)
            {
                json += EmailAddress.RecipientCollectionToJson("ccRecipients", "emailAddress", CcRecipients);
            }

            if (Flag != null && Flag.Status != FlagStatus.NotFlagged)
            {
                json += FollowupFlag.ToJson("flag", Flag);
            }

            if (From != null)
            {
                json += EmailAddress.ToJson("from", From);
            }

            if (End != null)
            {
                json += DateTimeTimeZone.ToJson("end", End);
            }

            if (HasAttachments)
            {
                json += Json.Serializer.ToJson("hasAttachments", HasAttachments);
            }

            if (Importance != Importance.None)
            {
                json += Json.Serializer.ToJson("importance", ImportanceEnum.ToString(Importance));
            }

            if (InferenceClassification != InferenceClassification.None)
            {
                json += Json.Serializer.ToJson("inferenceClassification", InferenceClassificationEnum.ToString(InferenceClassification));
            }

            if (InternetMessageHeaders.Count > 0)
            {
                json += InternetMessageHeader.ToJson("internetMessageHeaders", InternetMessageHeaders);
            }

            if (!string.IsNullOrEmpty(InternetMessageId))
            {
                json += Json.Serializer.ToJson("internetMessageId", InternetMessageId);
            }

            if (IsAllDay)
            {
                json += Json.Serializer.ToJson("isAllDay", IsAllDay);
            }

            if (IsDelegated)
            {
                json += Json.Serializer.ToJson("isDelegated", IsDelegated);
            }

            if (IsDeliveryReceiptRequested)
            {
                json += Json.Serializer.ToJson("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (IsDraft)
            {
                json += Json.Serializer.ToJson("isDraft", IsDraft);
            }

            if (IsOutOfDate)
            {
                json += Json.Serializer.ToJson("isOutOfDate", IsOutOfDate);
            }

            if (IsRead)
            {
                json += Json.Serializer.ToJson("isRead", IsRead);
            }

            if (IsReadReceiptRequested)
            {
                json += Json.Serializer.ToJson("isReadReceiptRequested", IsReadReceiptRequested);
            }

            if (Location != null)
            {
                json += Location.ToJson("location", Location);
            }

            if (MeetingMessageType != MeetingMessageType.None)
            {
                json += Json.Serializer.ToJson("meetingMessageType", MeetingMessageTypeEnum.ToString(MeetingMessageType));
            }

            if (Recurrence != null)
            {
                json += Recurrence.ToJson("recurrence", Recurrence);
            }

            if (ReplyTo.Count > 0)
            {
                json += EmailAddress.RecipientCollectionToJson("replyTo", "emailAddress", ReplyTo);
            }

            if (Sender != null)
            {
                json += EmailAddress.ToJson("sender", Sender);
            }

            if (Start != null)
            {
                json += DateTimeTimeZone.ToJson("start", Start);
            }

            if (!string.IsNullOrEmpty(Subject))
            {
                json += Json.Serializer.ToJson("subject", Subject);
            }

            if (ToRecipients.Count > 0)
            {
                json += EmailAddress.RecipientCollectionToJson("toRecipients", "emailAddress", ToRecipients);
            }

            if (!string.IsNullOrEmpty(UnsubscribeData))
            {
                json += Json.Serializer.ToJson("unsubscribeData", UnsubscribeData);
            }

            if (UnsubscribeEnabled)
            {
                json += Json.Serializer.ToJson("unsubscribeEnabled", UnsubscribeEnabled);
            }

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
                    json += ExtendedProperty.ExtendedPropertyCollectionToJson("singleValueExtendedProperties", singleValues);
                }

                if (multiValues.Count > 0)
                {
                    json += ExtendedProperty.ExtendedPropertyCollectionToJson("multiValueExtendedProperties", multiValues);
                }
            }

            json = json.TrimEnd(new char[] { ',' });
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

            if (propertyNames.Contains("bccRecipients") || (propertyNames.Count > 0 == false && BccRecipients.Count > 0))
            {
                json += EmailAddress.RecipientCollectionToJson("bccRecipients", "emailAddress", BccRecipients);
            }

            if (propertyNames.Contains("body") || (propertyNames.Count > 0 == false && Body != null))
            {
                json += ItemBody.ToJson("body", Body);
            }

            if (propertyNames.Contains("categories") || (propertyNames.Count > 0 == false && Categories.Count > 0))
            {
                json += StringList.ToJson("categories", Categories);
            }

            if (propertyNames.Contains("ccRecipients") || (propertyNames.Count > 0 == false && CcRecipients.Count > 0))
            {
                json += EmailAddress.RecipientCollectionToJson("ccRecipients", "emailAddress", CcRecipients);
            }

            if (propertyNames.Contains("flag") || (propertyNames.Count > 0 == false && Flag != null))
            {
                json += FollowupFlag.ToJson("flag", Flag);
            }

            if (propertyNames.Contains("end") || (propertyNames.Count > 0 == false && End != null))
            {
                json += DateTimeTimeZone.ToJson("end", End);
            }

            if (propertyNames.Contains("from") || (propertyNames.Count > 0 == false && From != null))
            {
                json += EmailAddress.ToJson("from", From);
            }

            if (propertyNames.Contains("hasAttachments") || propertyNames.Count > 0 == false)
            {
                json += Json.Serializer.ToJson("hasAttachments", HasAttachments);
            }

            if (propertyNames.Contains("importance") || (propertyNames.Count > 0 == false && Importance != Importance.None))
            {
                json += Json.Serializer.ToJson("importance", ImportanceEnum.ToString(Importance));
            }

            if (propertyNames.Contains("inferenceClassification") || (propertyNames.Count > 0 == false && InferenceClassification != InferenceClassification.None))
            {
                json += Json.Serializer.ToJson("inferenceClassification", InferenceClassificationEnum.ToString(InferenceClassification));
            }

            if (propertyNames.Contains("internetMessageHeaders") || (propertyNames.Count > 0 == false && InternetMessageHeaders.Count > 0))
            {
                json += InternetMessageHeader.ToJson("internetMessageHeaders", InternetMessageHeaders);
            }

            if (propertyNames.Contains("internetMessageId") || (propertyNames.Count > 0 == false && InternetMessageId != null))
            {
                json += Json.Serializer.ToJson("internetMessageId", InternetMessageId);
            }

            if (propertyNames.Contains("isAllDay") || propertyNames.Count > 0 == false)
            {
                json += Json.Serializer.ToJson("isAllDay", IsAllDay);
            }

            if (propertyNames.Contains("isDelegated") || propertyNames.Count > 0 == false)
            {
                json += Json.Serializer.ToJson("isDelegated", IsDelegated);
            }

            if (propertyNames.Contains("isDeliveryReceiptRequested") || (propertyNames.Count > 0 == false && IsDeliveryReceiptRequested))
            {
                json += Json.Serializer.ToJson("isDeliveryReceiptRequested", IsDeliveryReceiptRequested);
            }

            if (propertyNames.Contains("isDraft") || propertyNames.Count > 0 == false)
            {
                json += Json.Serializer.ToJson("isDraft", IsDraft);
            }

            if (propertyNames.Contains("isOutOfDate") || propertyNames.Count > 0 == false)
            {
                json += Json.Serializer.ToJson("isOutOfDate", IsOutOfDate);
            }

            if (propertyNames.Contains("isRead") || propertyNames.Count > 0 == false)
            {
                json += Json.Serializer.ToJson("isRead", IsRead);
            }

            if (propertyNames.Contains("isReadReceiptRequested") || propertyNames.Count > 0 == false)
            {
                json += Json.Serializer.ToJson("isReadReceiptRequested", IsReadReceiptRequested);
            }

            if (propertyNames.Contains("location") || (propertyNames.Count > 0 == false && Location != null))
            {
                json += Location.ToJson("location", Location);
            }

            if (propertyNames.Contains("meetingMessageType") || (propertyNames.Count > 0 == false && MeetingMessageType != MeetingMessageType.None))
            {
                json += Json.Serializer.ToJson("meetingMessageType", MeetingMessageTypeEnum.ToString(MeetingMessageType));
            }

            if (propertyNames.Contains("recurrence") || (propertyNames.Count > 0 == false && Recurrence != null))
            {
                json += Recurrence.ToJson("recurrence", Recurrence);
            }

            if (propertyNames.Contains("replyTo") || (propertyNames.Count > 0 == false && ReplyTo.Count > 0))
            {
                json += EmailAddress.RecipientCollectionToJson("replyTo", "emailAddress", ReplyTo);
            }

            if (propertyNames.Contains("sender") || (propertyNames.Count > 0 == false && Sender != null))
            {
                json += EmailAddress.ToJson("sender", Sender);
            }

            if (propertyNames.Contains("start") || (propertyNames.Count > 0 == false && Start != null))
            {
                json += DateTimeTimeZone.ToJson("start", Start);
            }

            if (propertyNames.Contains("subject") || (propertyNames.Count > 0 == false && Subject != null))
            {
                json += Json.Serializer.ToJson("subject", Subject);
            }

            if (propertyNames.Contains("toRecipients") || (propertyNames.Count > 0 == false && ToRecipients.Count > 0))
            {
                json += EmailAddress.RecipientCollectionToJson("toRecipients", "emailAddress", ToRecipients);
            }

            if (propertyNames.Contains("unsubscribeData") || (propertyNames.Count > 0 == false && UnsubscribeData != null))
            {
                json += Json.Serializer.ToJson("unsubscribeData", UnsubscribeData);
            }

            if (propertyNames.Contains("unsubscribeEnabled") || (propertyNames.Count > 0 == false && UnsubscribeEnabled))
            {
                json += Json.Serializer.ToJson("unsubscribeEnabled", UnsubscribeEnabled);
            }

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
                    json += ExtendedProperty.ExtendedPropertyCollectionToJson("singleValueExtendedProperties", singleValues);
                }

                if (multiValues.Count > 0)
                {
                    json += ExtendedProperty.ExtendedPropertyCollectionToJson("multiValueExtendedProperties", multiValues);
                }
            }

            json = json.TrimEnd(new char[] { ',' });
            json += "}";

            return json;
        }

        public override string ToString()
        {
            return this.Subject;
        }
    }
}
