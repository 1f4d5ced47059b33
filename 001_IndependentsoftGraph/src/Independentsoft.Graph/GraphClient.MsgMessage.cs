/*
 * Builds an Outlook MSG message object from a mail message fetched through Microsoft Graph. It
 * first assembles one query: a fixed $select list, plus $expand clauses that ask for a fixed set
 * of numeric, named and MAPI-tag extended properties merged with any ids the caller supplies.
 * After GetMessage returns, it copies recipients, subject, body, sender and times into a new
 * Msg.Message. It then walks the returned extended properties, mapping known ones onto Msg fields
 * and turning caller-requested ones into raw Msg.ExtendedProperty entries. Last, it fetches the
 * attachments in a separate call and converts file, item and reference attachments; each item
 * attachment costs one more request for its MIME content.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		/// <summary>
		/// Returns the converted message from the mailbox named by userEmailAddress.
		/// extendedPropertyIds may be null. When it is given, each id is added to a request filter
		/// and, if the server returns it, copied into msg.ExtendedProperties unless it equals one
		/// of the built-in numeric ids below. Exceptions from the requests or from parsing property
		/// values propagate to the caller.
		/// </summary>
		public async Task<Msg.Message> GetMsgMessage(string userEmailAddress, string messageId, IList<ExtendedPropertyId> extendedPropertyIds)
		{

			// The $select list limits the fields the server returns; the mapping below reads
			// subject, body, importance, categories, the created, received and sent times,
			// internetMessageId, from, sender and the three recipient lists.
			QueryOptions.Query queryOptions = new QueryOptions.Query();
			queryOptions.Select.Add("createdDateTime");
			queryOptions.Select.Add("lastModifiedDateTime");
			queryOptions.Select.Add("changeKey");
			queryOptions.Select.Add("categories");
			queryOptions.Select.Add("receivedDateTime");
			queryOptions.Select.Add("sentDateTime");
			queryOptions.Select.Add("hasAttachments");
			queryOptions.Select.Add("internetMessageId");
			queryOptions.Select.Add("subject");
			queryOptions.Select.Add("body");
			queryOptions.Select.Add("bodyPreview");
			queryOptions.Select.Add("importance");
			queryOptions.Select.Add("parentFolderId");
			queryOptions.Select.Add("conversationId");
			queryOptions.Select.Add("isDeliveryReceiptRequested");
			queryOptions.Select.Add("isReadReceiptRequested");
			queryOptions.Select.Add("isRead");
			queryOptions.Select.Add("isDraft");
			queryOptions.Select.Add("webLink");
			queryOptions.Select.Add("inferenceClassification");
			queryOptions.Select.Add("from");
			queryOptions.Select.Add("sender");
			queryOptions.Select.Add("toRecipients");
			queryOptions.Select.Add("ccRecipients");
			queryOptions.Select.Add("bccRecipients");

			// Each numeric id pairs a number with a property set name and a value type. The
			// matching loop later requires all three to equal those of a returned property, so
			// changing a type here also changes which returned properties match.
			ExtendedPropertyNumericId outlookVersion = new ExtendedPropertyNumericId(34132, "Common", ExtendedPropertyType.String);
			ExtendedPropertyNumericId outlookInternalVersion = new ExtendedPropertyNumericId(34130, "Common", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId commonStart = new ExtendedPropertyNumericId(34070, "Common", ExtendedPropertyType.SystemTime);
			ExtendedPropertyNumericId commonEnd = new ExtendedPropertyNumericId(34071, "Common", ExtendedPropertyType.SystemTime);
			ExtendedPropertyNumericId commonDueBy = new ExtendedPropertyNumericId(34144, "Common", ExtendedPropertyType.SystemTime);
			ExtendedPropertyNumericId flagDueTimeExists = new ExtendedPropertyNumericId(33315, "Appointment", ExtendedPropertyType.Boolean);
			ExtendedPropertyNumericId reminderTime = new ExtendedPropertyNumericId(34050, "Common", ExtendedPropertyType.SystemTime);
			ExtendedPropertyNumericId reminderMinutes = new ExtendedPropertyNumericId(34049, "Common", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId billingInformation = new ExtendedPropertyNumericId(34101, "Common", ExtendedPropertyType.String);
			ExtendedPropertyNumericId mileage = new ExtendedPropertyNumericId(34100, "Common", ExtendedPropertyType.String);
			ExtendedPropertyNumericId reminderSoundFile = new ExtendedPropertyNumericId(34079, "Common", ExtendedPropertyType.String);
			ExtendedPropertyNumericId isPrivate = new ExtendedPropertyNumericId(34054, "Common", ExtendedPropertyType.Boolean);
			ExtendedPropertyNumericId isReminderSet = new ExtendedPropertyNumericId(34051, "Common", ExtendedPropertyType.Boolean);
			ExtendedPropertyNumericId reminderOverrideDefault = new ExtendedPropertyNumericId(34076, "Common", ExtendedPropertyType.Boolean);
			ExtendedPropertyNumericId reminderPlaySound = new ExtendedPropertyNumericId(34078, "Common", ExtendedPropertyType.Boolean);
			ExtendedPropertyNumericId appointmentStart = new ExtendedPropertyNumericId(33293, "Appointment", ExtendedPropertyType.SystemTime);
			ExtendedPropertyNumericId appointmentEnd = new ExtendedPropertyNumericId(33294, "Appointment", ExtendedPropertyType.SystemTime);
			ExtendedPropertyNumericId isAllDayEvent = new ExtendedPropertyNumericId(33301, "Appointment", ExtendedPropertyType.Boolean);
			ExtendedPropertyNumericId location = new ExtendedPropertyNumericId(33288, "Appointment", ExtendedPropertyType.String);
			ExtendedPropertyNumericId busyStatus = new ExtendedPropertyNumericId(33285, "Appointment", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId meetingStatus = new ExtendedPropertyNumericId(33303, "Appointment", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId responseStatus = new ExtendedPropertyNumericId(33304, "Appointment", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId appointmentForwarded = new ExtendedPropertyNumericId(33329, "Appointment", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId appointmentMessageClass = new ExtendedPropertyNumericId(36, "Meeting", ExtendedPropertyType.String);
			ExtendedPropertyNumericId timeZone = new ExtendedPropertyNumericId(33332, "Appointment", ExtendedPropertyType.String);
			ExtendedPropertyNumericId recurrencePattern = new ExtendedPropertyNumericId(33330, "Appointment", ExtendedPropertyType.String);
			ExtendedPropertyNumericId recurring = new ExtendedPropertyNumericId(33300, "Appointment", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId recurrenceType = new ExtendedPropertyNumericId(33299, "Appointment", ExtendedPropertyType.Integer);
			ExtendedPropertyNumericId size = new ExtendedPropertyNumericId(3592, "Mapi", ExtendedPropertyType.Long);

			// These three ids go into the attachment expand filter; sideConversationId is also
			// added to the message list.
			ExtendedPropertyName keywords = new ExtendedPropertyName("{00020329-0000-0000-C000-000000000046}", "Keywords", ExtendedPropertyType.StringArray);
			ExtendedPropertyNumericId sideConversationId = new ExtendedPropertyNumericId(34105, "Common", ExtendedPropertyType.StringArray);
			ExtendedPropertyNumericId rtfCompressed = new ExtendedPropertyNumericId(34078, "Meeting", ExtendedPropertyType.BinaryArray);

			// The first list feeds the message's own singleValueExtendedProperties expand; the
			// second feeds the expand nested under attachments.
			IList<ExtendedPropertyId> messageExtendedPropertyIds = new List<ExtendedPropertyId>();
			IList<ExtendedPropertyId> attachmentExtendedPropertyIds = new List<ExtendedPropertyId>();

			messageExtendedPropertyIds.Add(outlookVersion);
			messageExtendedPropertyIds.Add(outlookInternalVersion);
			messageExtendedPropertyIds.Add(commonStart);
			messageExtendedPropertyIds.Add(commonEnd);
			messageExtendedPropertyIds.Add(commonDueBy);
			messageExtendedPropertyIds.Add(flagDueTimeExists);
			messageExtendedPropertyIds.Add(reminderTime);
			messageExtendedPropertyIds.Add(reminderMinutes);
			messageExtendedPropertyIds.Add(sideConversationId);
			messageExtendedPropertyIds.Add(billingInformation);
			messageExtendedPropertyIds.Add(mileage);
			messageExtendedPropertyIds.Add(reminderSoundFile);
			messageExtendedPropertyIds.Add(isPrivate);
			messageExtendedPropertyIds.Add(isReminderSet);
			messageExtendedPropertyIds.Add(reminderOverrideDefault);
			messageExtendedPropertyIds.Add(reminderPlaySound);
			messageExtendedPropertyIds.Add(appointmentStart);
			messageExtendedPropertyIds.Add(appointmentEnd);
			messageExtendedPropertyIds.Add(isAllDayEvent);
			messageExtendedPropertyIds.Add(location);
			messageExtendedPropertyIds.Add(busyStatus);
			messageExtendedPropertyIds.Add(meetingStatus);
			messageExtendedPropertyIds.Add(responseStatus);
			messageExtendedPropertyIds.Add(appointmentForwarded);
			messageExtendedPropertyIds.Add(appointmentMessageClass);
			messageExtendedPropertyIds.Add(timeZone);
			messageExtendedPropertyIds.Add(recurrencePattern);
			messageExtendedPropertyIds.Add(recurring);
			messageExtendedPropertyIds.Add(recurrenceType);
			messageExtendedPropertyIds.Add(size);

			attachmentExtendedPropertyIds.Add(keywords);
			attachmentExtendedPropertyIds.Add(sideConversationId);
			attachmentExtendedPropertyIds.Add(rtfCompressed);

			// MAPI property tags are requested alongside the numeric ids. Their returned values
			// are recognised later by comparing Tag and Type against the same
			// StandardMapiPropertyTag members.
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_MESSAGE_CLASS);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_SUBJECT_PREFIX);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_CONVERSATION_TOPIC);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_DISPLAY_BCC);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_DISPLAY_CC);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_DISPLAY_TO);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_REPLY_RECIPIENT_NAMES);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_NORMALIZED_SUBJECT);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_RTF_COMPRESSED);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_INTERNET_MESSAGE_ID);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_TRANSPORT_MESSAGE_HEADERS);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_MESSAGE_FLAGS);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_MESSAGE_CODEPAGE);
			messageExtendedPropertyIds.Add(StandardMapiPropertyTag.PR_INTERNET_CPID);

			// Caller ids are sorted by value type: the scalar types listed below go to the message
			// filter, and every other type goes to the attachment filter.
			if (extendedPropertyIds != null)
			{
				foreach (ExtendedPropertyId id in extendedPropertyIds)
				{
					// Defaults to String, so an id that is neither an ExtendedPropertyName nor an
					// ExtendedPropertyNumericId (a MapiPropertyTag, for example) lands in the
					// message filter.
					ExtendedPropertyType type = ExtendedPropertyType.String;

					if (id is ExtendedPropertyName)
					{
						type = ((ExtendedPropertyName)id).Type;
					}
					else if (id is ExtendedPropertyNumericId)
					{
						type = ((ExtendedPropertyNumericId)id).Type;
					}

					// Only these single-value types count as message properties; any type not
					// named here takes the else branch.
					if (type == ExtendedPropertyType.UnsupportedVariant ||
						type == ExtendedPropertyType.Binary ||
						type == ExtendedPropertyType.Boolean ||
						type == ExtendedPropertyType.Clsid ||
						type == ExtendedPropertyType.Currency ||
						type == ExtendedPropertyType.Double ||
						type == ExtendedPropertyType.Error ||
						type == ExtendedPropertyType.Float ||
						type == ExtendedPropertyType.Integer ||
						type == ExtendedPropertyType.Long ||
						type == ExtendedPropertyType.Null ||
						type == ExtendedPropertyType.Object ||
						type == ExtendedPropertyType.Short ||
						type == ExtendedPropertyType.String ||
						type == ExtendedPropertyType.SystemTime
					   )
					{
						messageExtendedPropertyIds.Add(id);
					}
					else
					{
						attachmentExtendedPropertyIds.Add(id);
					}
				}
			}

			// Builds an OData list of string literals. Each id's ToString is wrapped in single
			// quotes with embedded quotes doubled, and items are joined by commas with no trailing
			// comma. Example: ids rendering as a and b'c give 'a','b''c'.
			string allProperties = "";
			for (int i = 0; i < messageExtendedPropertyIds.Count; i++)
			{
				string item = "'" + messageExtendedPropertyIds[i].ToString().Replace("'", "''") + "'";
				allProperties += item;

				if (i < messageExtendedPropertyIds.Count - 1)
				{
					allProperties += ",";
				}
			}

			// Same quoting and joining as above, applied to the attachment list.
			string allAttachmentProperties = "";
			for (int i = 0; i < attachmentExtendedPropertyIds.Count; i++)
			{
				string item = "'" + attachmentExtendedPropertyIds[i].ToString().Replace("'", "''") + "'";
				allAttachmentProperties += item;

				if (i < attachmentExtendedPropertyIds.Count - 1)
				{
					allAttachmentProperties += ",";
				}
			}

			// The first clause expands only the message properties whose id is in the list. The
			// second selects just each attachment's id and expands its properties through the
			// attachment filter. The attachment data converted below comes from the separate
			// GetAttachments call, not from this expand.
			queryOptions.Expand.Add("singleValueExtendedProperties($filter=id in (" + allProperties + "))");
			queryOptions.Expand.Add("attachments($select=id;$expand=singleValueExtendedProperties($filter=id in (" + allAttachmentProperties + ")))");

			// This single request returns the message; the query options above shape both its
			// fields and its extended properties.
			Mails.Message message = await GetMessage(messageId, userEmailAddress, queryOptions).ConfigureAwait(false);

			// The MSG object is filled field by field, so anything the response lacks keeps its
			// Msg.Message default.
			Msg.Message msg = new Msg.Message();

			// Recipients are appended in the order Bcc, Cc, To, each as an SMTP recipient whose
			// EntryId is derived from the address by SmtpToNativeAddress. These loops dereference
			// the three lists directly, so the response must carry them as non-null collections.
			foreach (EmailAddress email in message.BccRecipients)
			{
				Msg.Recipient recipient = new Msg.Recipient();

				recipient.DisplayName = email.Name;
				recipient.AddressType = "SMTP";
				recipient.RecipientType = Msg.RecipientType.Bcc;

				recipient.EmailAddress = email.Address;
				recipient.EntryId = Msg.Message.SmtpToNativeAddress(email.Address);

				msg.Recipients.Add(recipient);
			}

			// Same mapping as for Bcc, tagged as Cc.
			foreach (EmailAddress email in message.CcRecipients)
			{
				Msg.Recipient recipient = new Msg.Recipient();

				recipient.DisplayName = email.Name;
				recipient.AddressType = "SMTP";
				recipient.RecipientType = Msg.RecipientType.Cc;

				recipient.EmailAddress = email.Address;
				recipient.EntryId = Msg.Message.SmtpToNativeAddress(email.Address);

				msg.Recipients.Add(recipient);
			}

			// Same mapping, tagged as To, so To recipients follow all Bcc and Cc entries in
			// msg.Recipients.
			foreach (EmailAddress email in message.ToRecipients)
			{
				Msg.Recipient recipient = new Msg.Recipient();

				recipient.DisplayName = email.Name;
				recipient.AddressType = "SMTP";
				recipient.RecipientType = Msg.RecipientType.To;

				recipient.EmailAddress = email.Address;
				recipient.EntryId = Msg.Message.SmtpToNativeAddress(email.Address);

				msg.Recipients.Add(recipient);
			}

			// A null subject leaves the Msg default untouched.
			if (message.Subject != null)
			{
				msg.Subject = message.Subject;
			}

			// Converts by enum member name. The Graph importance name must also exist in
			// Msg.Importance; otherwise Enum.Parse throws ArgumentException.
			msg.Importance = (Msg.Importance)Enum.Parse(typeof(Msg.Importance), message.Importance.ToString());

			// Plain-text content goes to Body and HTML content to BodyHtmlText; with no body, or
			// another content type, neither is set.
			if (message.Body != null && message.Body.ContentType == ContentType.Text)
			{
				msg.Body = message.Body.Content;
			}
			else if (message.Body != null && message.Body.ContentType == ContentType.Html)
			{
				msg.BodyHtmlText = message.Body.Content;
				// Sets a fixed code page for HTML bodies; a PR_INTERNET_CPID value found among the
				// extended properties later overrides it.
				msg.InternetCodePage = 65001;
			}

			// Like the recipient lists, Categories must be non-null here.
			foreach (string category in message.Categories)
			{
				msg.Categories.Add(category);
			}

			msg.CreationTime = message.CreatedTime;

			// From is applied first and Sender second, so when both carry an address the Sender
			// values win. A missing display name falls back to the address itself: an address with
			// no name gives a SenderName equal to that address.
			if (message.From != null)
			{
				if (message.From.Address != null)
				{
					msg.SenderEmailAddress = message.From.Address;

					if (message.From.Name != null)
					{
						msg.SenderName = message.From.Name;
					}
					else
					{
						msg.SenderName = message.From.Address;
					}
				}
			}

			// Overwrites what From set above, but only when Sender has a non-null address.
			if (message.Sender != null)
			{
				if (message.Sender.Address != null)
				{
					msg.SenderEmailAddress = message.Sender.Address;

					if (message.Sender.Name != null)
					{
						msg.SenderName = message.Sender.Name;
					}
					else
					{
						msg.SenderName = message.Sender.Address;
					}
				}
			}

			// This value is replaced later if PR_INTERNET_MESSAGE_ID comes back among the extended
			// properties.
			if (message.InternetMessageId != null)
			{
				msg.InternetMessageId = message.InternetMessageId;
			}

			// ReceivedTime becomes the delivery time, and SentTime below becomes the submit time.
			msg.MessageDeliveryTime = message.ReceivedTime;

			msg.ClientSubmitTime = message.SentTime;

			// Each returned property is matched against the built-in ids and then, if it has a
			// named or numeric id, may be copied as a caller-requested raw property. The continue
			// in each numeric branch skips that copy step. A caller id equal to a built-in numeric
			// id is therefore mapped to its Msg field only and never added to
			// msg.ExtendedProperties.
			foreach (ExtendedProperty prop in message.ExtendedProperties)
			{
				if (prop.Id is ExtendedPropertyNumericId)
				{
					ExtendedPropertyNumericId numericId = (ExtendedPropertyNumericId)prop.Id;

					// A match needs an equal Id, an equal Type and a non-null Set equal to the
					// expected set name, ignoring case. A property with a null Set matches no
					// branch and falls through to the caller copy step.
					if (numericId.Id == outlookVersion.Id && numericId.Type == outlookVersion.Type && numericId.Set != null && numericId.Set.Equals(outlookVersion.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.OutlookVersion = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == outlookInternalVersion.Id && numericId.Type == outlookInternalVersion.Type && numericId.Set != null && numericId.Set.Equals(outlookInternalVersion.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// Int64.Parse throws FormatException on non-numeric text; the same holds
						// for every Int64.Parse below.
						msg.OutlookInternalVersion = Int64.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == commonStart.Id && numericId.Type == commonStart.Type && numericId.Set != null && numericId.Set.Equals(commonStart.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// Every SystemTime branch converts its text with
						// Util.GetValueAsLocalDateTimeOffset.
						msg.CommonStartTime = Util.GetValueAsLocalDateTimeOffset(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == commonEnd.Id && numericId.Type == commonEnd.Type && numericId.Set != null && numericId.Set.Equals(commonEnd.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.CommonEndTime = Util.GetValueAsLocalDateTimeOffset(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == commonDueBy.Id && numericId.Type == commonDueBy.Type && numericId.Set != null && numericId.Set.Equals(commonDueBy.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.FlagDueBy = Util.GetValueAsLocalDateTimeOffset(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == flagDueTimeExists.Id && numericId.Type == flagDueTimeExists.Type && numericId.Set != null && numericId.Set.Equals(flagDueTimeExists.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// The Boolean parsed for flagDueTimeExists is stored in IsRecurring.
						// Boolean.Parse accepts True or False in any letter case and throws
						// otherwise, here and in the later Boolean branches.
						msg.IsRecurring = Boolean.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == reminderTime.Id && numericId.Type == reminderTime.Type && numericId.Set != null && numericId.Set.Equals(reminderTime.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.ReminderTime = Util.GetValueAsLocalDateTimeOffset(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == reminderMinutes.Id && numericId.Type == reminderMinutes.Type && numericId.Set != null && numericId.Set.Equals(reminderMinutes.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.ReminderMinutesBeforeStart = Int64.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == billingInformation.Id && numericId.Type == billingInformation.Type && numericId.Set != null && numericId.Set.Equals(billingInformation.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.BillingInformation = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == mileage.Id && numericId.Type == mileage.Type && numericId.Set != null && numericId.Set.Equals(mileage.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.Mileage = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == reminderSoundFile.Id && numericId.Type == reminderSoundFile.Type && numericId.Set != null && numericId.Set.Equals(reminderSoundFile.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.ReminderSoundFile = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == isPrivate.Id && numericId.Type == isPrivate.Type && numericId.Set != null && numericId.Set.Equals(isPrivate.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.IsPrivate = Boolean.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == isReminderSet.Id && numericId.Type == isReminderSet.Type && numericId.Set != null && numericId.Set.Equals(isReminderSet.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.IsReminderSet = Boolean.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == reminderOverrideDefault.Id && numericId.Type == reminderOverrideDefault.Type && numericId.Set != null && numericId.Set.Equals(reminderOverrideDefault.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.ReminderOverrideDefault = Boolean.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == reminderPlaySound.Id && numericId.Type == reminderPlaySound.Type && numericId.Set != null && numericId.Set.Equals(reminderPlaySound.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.ReminderPlaySound = Boolean.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == appointmentStart.Id && numericId.Type == appointmentStart.Type && numericId.Set != null && numericId.Set.Equals(appointmentStart.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.AppointmentStartTime = Util.GetValueAsLocalDateTimeOffset(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == appointmentEnd.Id && numericId.Type == appointmentEnd.Type && numericId.Set != null && numericId.Set.Equals(appointmentEnd.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.AppointmentEndTime = Util.GetValueAsLocalDateTimeOffset(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == isAllDayEvent.Id && numericId.Type == isAllDayEvent.Type && numericId.Set != null && numericId.Set.Equals(isAllDayEvent.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.IsAllDayEvent = Boolean.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == location.Id && numericId.Type == location.Type && numericId.Set != null && numericId.Set.Equals(location.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.Location = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == busyStatus.Id && numericId.Type == busyStatus.Type && numericId.Set != null && numericId.Set.Equals(busyStatus.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// Maps the integer text to BusyStatus: "0" Free, "1" Tentative, "2" Busy,
						// "3" OutOfOffice. Any other text leaves BusyStatus unchanged. The
						// comparison is exact string equality, so "02" matches nothing.
						if (((SingleValueExtendedProperty)prop).Value == "0")
						{
							msg.BusyStatus = Msg.BusyStatus.Free;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "1")
						{
							msg.BusyStatus = Msg.BusyStatus.Tentative;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "2")
						{
							msg.BusyStatus = Msg.BusyStatus.Busy;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "3")
						{
							msg.BusyStatus = Msg.BusyStatus.OutOfOffice;
						}

						continue;
					}
					else if (numericId.Id == meetingStatus.Id && numericId.Type == meetingStatus.Type && numericId.Set != null && numericId.Set.Equals(meetingStatus.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// Only "0", "1", "3", "5" and "7" map to a MeetingStatus; other values
						// leave it unchanged.
						if (((SingleValueExtendedProperty)prop).Value == "0")
						{
							msg.MeetingStatus = Msg.MeetingStatus.NonMeeting;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "1")
						{
							msg.MeetingStatus = Msg.MeetingStatus.Meeting;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "3")
						{
							msg.MeetingStatus = Msg.MeetingStatus.Received;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "5")
						{
							msg.MeetingStatus = Msg.MeetingStatus.CanceledOrganizer;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "7")
						{
							msg.MeetingStatus = Msg.MeetingStatus.Canceled;
						}

						continue;
					}
					else if (numericId.Id == appointmentForwarded.Id && numericId.Type == appointmentForwarded.Type && numericId.Set != null && numericId.Set.Equals(appointmentForwarded.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// The value matched by appointmentForwarded is mapped onto RecurrenceType:
						// "1" Daily, "2" Weekly, "3" Monthly, "4" Yearly, "5" YearNth, "7"
						// MonthNth. Other values, including "6", leave it unset.
						if (((SingleValueExtendedProperty)prop).Value == "1")
						{
							msg.RecurrenceType = Msg.RecurrenceType.Daily;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "2")
						{
							msg.RecurrenceType = Msg.RecurrenceType.Weekly;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "3")
						{
							msg.RecurrenceType = Msg.RecurrenceType.Monthly;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "7")
						{
							msg.RecurrenceType = Msg.RecurrenceType.MonthNth;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "4")
						{
							msg.RecurrenceType = Msg.RecurrenceType.Yearly;
						}
						else if (((SingleValueExtendedProperty)prop).Value == "5")
						{
							msg.RecurrenceType = Msg.RecurrenceType.YearNth;
						}

						continue;
					}
					else if (numericId.Id == appointmentMessageClass.Id && numericId.Type == appointmentMessageClass.Type && numericId.Set != null && numericId.Set.Equals(appointmentMessageClass.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.AppointmentMessageClass = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == timeZone.Id && numericId.Type == timeZone.Type && numericId.Set != null && numericId.Set.Equals(timeZone.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.TimeZone = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == recurrencePattern.Id && numericId.Type == recurrencePattern.Type && numericId.Set != null && numericId.Set.Equals(recurrencePattern.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.RecurrencePatternDescription = ((SingleValueExtendedProperty)prop).Value;
						continue;
					}
					else if (numericId.Id == recurring.Id && numericId.Type == recurring.Type && numericId.Set != null && numericId.Set.Equals(recurring.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// The value matched by recurring is stored in Label, and the next branch
						// stores the recurrenceType value in Duration.
						msg.Label = Int64.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == recurrenceType.Id && numericId.Type == recurrenceType.Type && numericId.Set != null && numericId.Set.Equals(recurrenceType.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						msg.Duration = Int64.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
					else if (numericId.Id == size.Id && numericId.Type == size.Type && numericId.Set != null && numericId.Set.Equals(size.Set, StringComparison.InvariantCultureIgnoreCase))
					{
						// Size was requested as Long, so this branch matches only when the
						// returned property's Type is also Long.
						msg.Size = Int64.Parse(((SingleValueExtendedProperty)prop).Value);
						continue;
					}
				}
				else if (prop.Id is MapiPropertyTag)
				{
					// MAPI tags are matched on Tag and Type only, with no set name. These branches
					// have no continue, but the copy step below admits only named and numeric ids.
					MapiPropertyTag tag = (MapiPropertyTag)prop.Id;

					if (tag.Tag == StandardMapiPropertyTag.PR_MESSAGE_CLASS.Tag && tag.Type == StandardMapiPropertyTag.PR_MESSAGE_CLASS.Type)
					{
						msg.MessageClass = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_SUBJECT_PREFIX.Tag && tag.Type == StandardMapiPropertyTag.PR_SUBJECT_PREFIX.Type)
					{
						msg.SubjectPrefix = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_CONVERSATION_TOPIC.Tag && tag.Type == StandardMapiPropertyTag.PR_CONVERSATION_TOPIC.Type)
					{
						msg.ConversationTopic = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_DISPLAY_BCC.Tag && tag.Type == StandardMapiPropertyTag.PR_DISPLAY_BCC.Type)
					{
						msg.DisplayBcc = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_DISPLAY_CC.Tag && tag.Type == StandardMapiPropertyTag.PR_DISPLAY_CC.Type)
					{
						msg.DisplayCc = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_DISPLAY_TO.Tag && tag.Type == StandardMapiPropertyTag.PR_DISPLAY_TO.Type)
					{
						msg.DisplayTo = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_REPLY_RECIPIENT_NAMES.Tag && tag.Type == StandardMapiPropertyTag.PR_REPLY_RECIPIENT_NAMES.Type)
					{
						msg.ReplyTo = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_NORMALIZED_SUBJECT.Tag && tag.Type == StandardMapiPropertyTag.PR_NORMALIZED_SUBJECT.Type)
					{
						msg.NormalizedSubject = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_RTF_COMPRESSED.Tag && tag.Type == StandardMapiPropertyTag.PR_RTF_COMPRESSED.Type)
					{
						// The binary value arrives as base64 text; Convert.FromBase64String throws
						// FormatException on malformed input.
						msg.RtfCompressed = Convert.FromBase64String(((SingleValueExtendedProperty)prop).Value);
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_INTERNET_MESSAGE_ID.Tag && tag.Type == StandardMapiPropertyTag.PR_INTERNET_MESSAGE_ID.Type)
					{
						// Overrides the internetMessageId field copied earlier.
						msg.InternetMessageId = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_TRANSPORT_MESSAGE_HEADERS.Tag && tag.Type == StandardMapiPropertyTag.PR_TRANSPORT_MESSAGE_HEADERS.Type)
					{
						msg.TransportMessageHeaders = ((SingleValueExtendedProperty)prop).Value;
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_MESSAGE_CODEPAGE.Tag && tag.Type == StandardMapiPropertyTag.PR_MESSAGE_CODEPAGE.Type)
					{
						msg.MessageCodePage = Int64.Parse(((SingleValueExtendedProperty)prop).Value);
					}
					else if (tag.Tag == StandardMapiPropertyTag.PR_INTERNET_CPID.Tag && tag.Type == StandardMapiPropertyTag.PR_INTERNET_CPID.Type)
					{
						// Overrides the fixed code page set for HTML bodies.
						msg.InternetCodePage = Int64.Parse(((SingleValueExtendedProperty)prop).Value);
					}
				}

				// Only named and numeric ids are candidates for raw copying. Each is compared by
				// its ToString text, ignoring case, against the caller's list.
				if (extendedPropertyIds != null && (prop.Id is ExtendedPropertyName || prop.Id is ExtendedPropertyNumericId))
				{
					foreach (ExtendedPropertyId id in extendedPropertyIds)
					{
						// The break after the first match means an id listed twice by the caller
						// still yields one Msg.ExtendedProperty per returned property.
						if (id.ToString().Equals(prop.Id.ToString(), StringComparison.InvariantCultureIgnoreCase))
						{
							ExtendedPropertyName name = prop.Id as ExtendedPropertyName;
							ExtendedPropertyNumericId numericId = prop.Id as ExtendedPropertyNumericId;
							// Exactly one of name and numericId is non-null here, because the
							// enclosing check admitted only those two types.
							ExtendedPropertyType type = name != null ? name.Type : numericId.Type;
							// The Set text is parsed with new Guid, which throws FormatException
							// unless it is a GUID string. The resulting bytes become the property
							// set of the Msg tag.
							byte[] set = new Guid(name != null ? name.Set : numericId.Set).ToByteArray();
							string value = ((SingleValueExtendedProperty)prop).Value;

							// A named id becomes a Msg.ExtendedPropertyName carrying the name, and
							// a numeric id a Msg.ExtendedPropertyId carrying the number. Both get
							// the same set bytes.
							Msg.ExtendedProperty property = new Msg.ExtendedProperty(name != null ? (Msg.ExtendedPropertyTag)new Msg.ExtendedPropertyName(name.Name, set) : new Msg.ExtendedPropertyId(numericId.Id, set));

							// Each branch sets the MSG property type and encodes the text value as
							// raw bytes.
							if (type == ExtendedPropertyType.String)
							{
								property.Tag.Type = Msg.PropertyType.String;
								// Encoding.Unicode is UTF-16 little-endian, so "ab" becomes 61 00
								// 62 00.
								property.Value = Encoding.Unicode.GetBytes(value);
							}
							else if (type == ExtendedPropertyType.Integer)
							{
								property.Tag.Type = Msg.PropertyType.Integer32;
								// BitConverter uses machine byte order, so on a little-endian
								// machine "5" becomes 05 00 00 00. Int32.Parse, Int64.Parse and
								// Int16.Parse use the current culture, unlike the floating-point
								// branches.
								property.Value = BitConverter.GetBytes(Int32.Parse(value));
							}
							else if (type == ExtendedPropertyType.Long)
							{
								property.Tag.Type = Msg.PropertyType.Integer64;
								property.Value = BitConverter.GetBytes(Int64.Parse(value));
							}
							else if (type == ExtendedPropertyType.Short)
							{
								property.Tag.Type = Msg.PropertyType.Integer16;
								property.Value = BitConverter.GetBytes(Int16.Parse(value));
							}
							else if (type == ExtendedPropertyType.Boolean)
							{
								property.Tag.Type = Msg.PropertyType.Boolean;
								// BitConverter writes a Boolean as one byte: 01 for true, 00 for
								// false.
								property.Value = BitConverter.GetBytes(Boolean.Parse(value));
							}
							else if (type == ExtendedPropertyType.Double)
							{
								property.Tag.Type = Msg.PropertyType.Floating64;
								// The invariant culture makes "1.5" parse the same under every
								// locale.
								property.Value = BitConverter.GetBytes(Double.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
							}
							else if (type == ExtendedPropertyType.Float)
							{
								property.Tag.Type = Msg.PropertyType.Floating32;
								property.Value = BitConverter.GetBytes(Single.Parse(value, System.Globalization.CultureInfo.InvariantCulture));
							}
							else if (type == ExtendedPropertyType.SystemTime)
							{
								property.Tag.Type = Msg.PropertyType.Time;
								// ToFileTime yields a Windows file time (100-nanosecond ticks,
								// UTC), written as an 8-byte value.
								property.Value = BitConverter.GetBytes(Util.GetValueAsLocalDateTimeOffset(value).ToFileTime());
							}
							else if (type == ExtendedPropertyType.Binary)
							{
								property.Tag.Type = Msg.PropertyType.Binary;
								// Binary values arrive as base64 text.
								property.Value = Convert.FromBase64String(value);
							}
							else if (type == ExtendedPropertyType.Clsid)
							{
								property.Tag.Type = Msg.PropertyType.Guid;
								// new Guid(value) throws FormatException on text that is not a
								// GUID; ToByteArray gives the 16-byte form.
								property.Value = new Guid(value).ToByteArray();
							}

							// Types without a branch here (Currency, Error, Object, Null,
							// UnsupportedVariant and the array types) still add the property,
							// without Tag.Type or Value being set in this method.
							msg.ExtendedProperties.Add(property);
							break;
						}
					}
				}
			}

			// Sets the message encoding to the same UTF-16 encoding used for the String property
			// bytes above.
			msg.Encoding = Encoding.Unicode;

			// A second request retrieves the full attachments. They are processed one at a time in
			// the returned order, since each item attachment awaits its own request.
			IList<Attachment> attachments = await GetAttachments(new Mails.MessageId(messageId), new Users.UserId(userEmailAddress)).ConfigureAwait(false);

			// Attachment types other than file, item and reference are skipped.
			foreach (Attachment attachment in attachments)
			{
				// For a file attachment the content bytes are copied as they are, and the
				// attachment name fills the display, short and long file names alike.
				if (attachment is FileAttachment)
				{
					FileAttachment fileAttachment = (FileAttachment)attachment;

					Msg.Attachment newAttachment = new Msg.Attachment();

					newAttachment.Data = fileAttachment.Content;
					newAttachment.DisplayName = fileAttachment.Name;
					newAttachment.FileName = fileAttachment.Name;
					newAttachment.LongFileName = fileAttachment.Name;
					newAttachment.ContentId = fileAttachment.ContentId;
					newAttachment.ContentLocation = fileAttachment.ContentLocation;
					newAttachment.MimeTag = fileAttachment.ContentType;

					msg.Attachments.Add(newAttachment);
				}
				else if (attachment is ItemAttachment)
				{
					// Item attachments are fetched as MIME text by addressing them under the
					// message path: messageId + "/attachments/" + the attachment id.
					ItemAttachment itemAttachment = (ItemAttachment)attachment;

					string content = await GetMessageMimeContent(messageId + "/attachments/" + itemAttachment.Id, userEmailAddress).ConfigureAwait(false);

					// When no MIME content comes back, the item attachment is left out of
					// msg.Attachments.
					if (content != null)
					{
						// The MIME text is re-encoded as UTF-8, parsed into a MIME message and
						// then converted into an embedded Msg.Message.
						byte[] bytes = Encoding.UTF8.GetBytes(content);

						// Appends .msg and replaces each slash with an apostrophe, so "Q1/Q2
						// notes" becomes "Q1'Q2 notes.msg".
						string longFileName = itemAttachment.Name + ".msg";
						longFileName = longFileName.Replace("/", "'");

						Msg.Attachment newAttachment = new Msg.Attachment();

						newAttachment.EmbeddedMessage = new Msg.Message(new Independentsoft.Email.Mime.Message(bytes));
						newAttachment.Method = Msg.AttachmentMethod.EmbeddedMessage;
						newAttachment.DisplayName = itemAttachment.Name;
						newAttachment.FileName = longFileName;
						newAttachment.LongFileName = longFileName;
						newAttachment.MimeTag = itemAttachment.ContentType;

						msg.Attachments.Add(newAttachment);
					}
				}
				else if (attachment is ReferenceAttachment)
				{
					// Reference attachments carry no data: SourceUrl goes into ContentLocation and
					// the method is set to AttachByReference.
					ReferenceAttachment referenceAttachment = (ReferenceAttachment)attachment;

					Msg.Attachment newAttachment = new Msg.Attachment();

					newAttachment.DisplayName = referenceAttachment.Name;
					newAttachment.FileName = referenceAttachment.Name;
					newAttachment.LongFileName = referenceAttachment.Name;
					newAttachment.MimeTag = referenceAttachment.ContentType;
					newAttachment.ContentLocation = referenceAttachment.SourceUrl;
					newAttachment.Method = Msg.AttachmentMethod.AttachByReference;

					msg.Attachments.Add(newAttachment);
				}
			}

			return msg;
		}
	}
}
