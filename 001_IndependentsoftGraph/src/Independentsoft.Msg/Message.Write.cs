/*
 * Turns a Message into the entries of a structured-storage file. The output has one properties
 * stream of fixed 16-byte entries, one stream per variable-length value, and one nested storage
 * per recipient and per attachment. GetDirectoryEntries drives the whole process through small
 * Write helpers. Each helper either appends an inline entry to a MemoryStream, or adds a named
 * Stream to the entry list plus an entry that records only its size. Named properties are numbered
 * by their position in a caller-supplied list, which the helpers extend on first use. Tags
 * therefore depend on write order, and the same list is passed by ref into embedded messages.
 */
namespace Independentsoft.Msg
{
    using System;
    using System.Collections.Generic;
    using Independentsoft.IO.StructuredStorage;
    using MemoryStream = System.IO.MemoryStream;

    public partial class Message
    {
        /// <summary>
        /// A 16-byte property-set identifier. It stands in the place where the other named
        /// properties take a StandardPropertySet value, and it is used here for the appointment
        /// message class string and for the global object id.
        /// </summary>
        private static readonly byte[] meetingPropertySet = new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 };

        /// <summary>
        /// Builds and returns every directory entry for this message. namedProperties is shared
        /// with the caller and with each embedded message, and any named property not already in it
        /// is appended, so its list index becomes the tag id. The properties stream begins with a
        /// header of six 4-byte fields. A non-embedded message adds two more reserved fields, which
        /// gives 32 bytes top-level against 24 when embedded. That stream is added to the list only
        /// after all message-level value streams.
        /// </summary>
        private DirectoryEntryList GetDirectoryEntries(ref IList<NamedProperty> namedProperties)
        {
            // Byte length, under the current encoding, of the string that WriteMultipleStrings
            // also appends to every value. The single-string helpers add this many bytes to each
            // declared size without writing them into the value stream. It is computed once here
            // and passed down to every string write.
            int terminatorLength = encoding.GetBytes(atj.qum(31787)).Length;
            DirectoryEntryList entries = new DirectoryEntryList();
            // Collects the header and then each 16-byte property entry in the order the Write
            // helpers are called. It becomes the message's property stream once all message-level
            // properties are written, before any recipient storage is built.
            MemoryStream propertyStream = new MemoryStream();

            // Four zero bytes, reused for every reserved header field.
            byte[] reserved = BitConverter.GetBytes(0u);
            byte[] recipientCount = BitConverter.GetBytes(recipients.Count);
            byte[] attachmentCount = BitConverter.GetBytes(attachments.Count);

            propertyStream.Write(reserved, 0, 4);
            propertyStream.Write(reserved, 0, 4);
            // The recipient and attachment counts each appear twice, in the order recipient,
            // attachment, recipient, attachment. With 2 recipients and 1 attachment, the four
            // fields read 2, 1, 2, 1.
            propertyStream.Write(recipientCount, 0, 4);
            propertyStream.Write(attachmentCount, 0, 4);
            propertyStream.Write(recipientCount, 0, 4);
            propertyStream.Write(attachmentCount, 0, 4);

            // Only a message not flagged as embedded gets these two trailing reserved fields. A
            // parent sets isEmbedded on an attachment's message before recursing, so that message
            // writes the shorter 24-byte header.
            if (!isEmbedded)
            {
                propertyStream.Write(reserved, 0, 4);
                propertyStream.Write(reserved, 0, 4);
            }

            // Any UnicodeEncoding instance counts as Unicode here. Only this branch assigns the
            // string type fields: 31 (0x001F) for single strings and 4127 (0x101F) for
            // multi-valued strings, together with the hex text used in stream names. The else
            // branch leaves whatever values those fields already hold, and every string helper
            // called later reads them.
            if (encoding == System.Text.Encoding.Unicode || encoding is System.Text.UnicodeEncoding)
            {
                stringTypeHex = atj.qum(31761);
                stringType = 31u;
                multipleStringTypeHex = atj.qum(31788);
                multipleStringType = 4127u;

                // The containment check keeps the Unicode flag from being added a second time when
                // the same message is written more than once.
                if (!storeSupportMasks.Contains(StoreSupportMask.Unicode))
                {
                    storeSupportMasks.Add(StoreSupportMask.Unicode);
                }
            }
            else
            {
                // With any other encoding the Unicode flag is taken out of the support mask before
                // the mask is written just below.
                storeSupportMasks.Remove(StoreSupportMask.Unicode);
            }

            if (storeSupportMasks != null)
            {
                // Conversion.ToUInt32 collapses the mask collection into one 32-bit value. That
                // value is written inline, and the tag's low word 0x0003 goes with
                // PropertyType.Integer32.
                WriteValue(propertyStream, 0x340D0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(storeSupportMasks)), true);
            }

            // String tags are passed with a zero low word, and WriteStringBytes ORs in stringType.
            // Under Unicode, 0x001A0000 therefore becomes 0x001A001F. A null string writes
            // nothing. An empty string still gets a zero-byte stream and a declared size equal to
            // terminatorLength.
            WriteString(entries, propertyStream, 32481, 0x001A0000, messageClass, terminatorLength);
            WriteString(entries, propertyStream, 32496, 0x00370000, subject, terminatorLength);
            WriteString(entries, propertyStream, 32387, 0x003D0000, subjectPrefix, terminatorLength);
            WriteString(entries, propertyStream, 32402, 0x00700000, conversationTopic, terminatorLength);
            WriteString(entries, propertyStream, 32445, 0x0E020000, displayBcc, terminatorLength);
            WriteString(entries, propertyStream, 32332, 0x0E030000, displayCc, terminatorLength);
            WriteString(entries, propertyStream, 32351, 0x0E040000, displayTo, terminatorLength);
            WriteString(entries, propertyStream, 32366, 0x00740000, originalDisplayTo, terminatorLength);

            // When replyTo is set it is written twice: once as a string, and once as binary
            // produced from the same text by Util.CreateEntryIds. A null replyTo omits both.
            if (replyTo != null)
            {
                WriteString(entries, propertyStream, 32377, 0x00500000, replyTo, terminatorLength);
                WriteBinary(entries, propertyStream, 28881, 0x004F0102, Util.CreateEntryIds(replyTo));
            }

            WriteString(entries, propertyStream, 32264, 0x0E1D0000, normalizedSubject, terminatorLength);
            WriteString(entries, propertyStream, 32283, 0x10000000, body, terminatorLength);
            // Binary values get a stream of their own, and the property entry records only their
            // byte length. A null array produces neither the stream nor the entry.
            WriteBinary(entries, propertyStream, 32298, 0x10090102, rtfCompressed);
            WriteBinary(entries, propertyStream, 32305, 0x300B0102, searchKey);
            WriteBinary(entries, propertyStream, 32732, 0x65E20102, changeKey);
            WriteBinary(entries, propertyStream, 32747, 0x0FFF0102, entryId);
            WriteBinary(entries, propertyStream, 32758, 0x00460102, readReceiptEntryId);
            WriteBinary(entries, propertyStream, 32669, 0x00530102, readReceiptSearchKey);

            // WriteTime skips values equal to DateTime.MinValue, so an unset time leaves no entry.
            // The last argument only sets the entry's writable flag: creation and
            // last-modification times are marked not writable, and the other times here are marked
            // writable.
            WriteTime(propertyStream, 0x30070040, creationTime, false);
            WriteTime(propertyStream, 0x30080040, lastModificationTime, false);
            WriteTime(propertyStream, 0x0E060040, messageDeliveryTime, true);
            WriteTime(propertyStream, 0x00390040, clientSubmitTime, true);
            WriteTime(propertyStream, 0x000F0040, deferredDeliveryTime, true);
            WriteTime(propertyStream, 0x00480040, providerSubmitTime, true);
            WriteTime(propertyStream, 0x00320040, reportTime, true);
            WriteTime(propertyStream, 0x10820040, lastVerbExecutionTime, true);

            WriteString(entries, propertyStream, 32680, 0x10010000, reportText, terminatorLength);
            WriteString(entries, propertyStream, 32699, 0x3FF80000, creatorName, terminatorLength);
            WriteString(entries, propertyStream, 32586, 0x3FFA0000, lastModifierName, terminatorLength);
            WriteString(entries, propertyStream, 32597, 0x10350000, internetMessageId, terminatorLength);
            WriteString(entries, propertyStream, 32612, 0x10420000, inReplyTo, terminatorLength);
            WriteString(entries, propertyStream, 32631, 0x10390000, internetReferences, terminatorLength);

            // Numeric fields treat zero, or their enum's None value, as unset and are left out in
            // that case. A real zero or None cannot be stored through these branches.
            if (messageCodePage > 0u)
            {
                WriteValue(propertyStream, 0x3FFD0003, PropertyType.Integer32, BitConverter.GetBytes(messageCodePage), true);
            }

            if (iconIndex > 0u)
            {
                WriteValue(propertyStream, 0x10800003, PropertyType.Integer32, BitConverter.GetBytes(iconIndex), true);
            }

            if (size > 0u)
            {
                WriteValue(propertyStream, 0x0E080003, PropertyType.Integer32, BitConverter.GetBytes(size), true);
            }

            // The flag collection is folded into one 32-bit value. A null or empty collection
            // writes no entry at all.
            if (messageFlags != null && messageFlags.Count > 0)
            {
                WriteValue(propertyStream, 0x0E070003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(messageFlags)), true);
            }

            if (internetCodePage > 0u)
            {
                WriteValue(propertyStream, 0x3FDE0003, PropertyType.Integer32, BitConverter.GetBytes(internetCodePage), true);
            }

            WriteBinary(entries, propertyStream, 32518, 0x00710102, conversationIndex);

            // WriteBoolean only writes true values, so a false flag is represented by the property
            // being absent from the stream.
            WriteBoolean(propertyStream, 0x10F4000B, isHidden);
            WriteBoolean(propertyStream, 0x10F6000B, isReadOnly);
            WriteBoolean(propertyStream, 0x10F5000B, isSystem);
            WriteBoolean(propertyStream, 0x10F2000B, disableFullFidelity);
            // This flag is computed from the attachment count at the moment of writing rather than
            // read from a stored field. It therefore always matches the attachment storages built
            // further down.
            WriteBoolean(propertyStream, 0x0E1B000B, attachments.Count > 0);
            WriteBoolean(propertyStream, 0x0E1F000B, rtfInSync);
            WriteBoolean(propertyStream, 0x0029000B, readReceiptRequested);
            WriteBoolean(propertyStream, 0x0023000B, deliveryReportRequested);

            WriteBinary(entries, propertyStream, 32557, 0x10130102, bodyHtml);

            if (sensitivity != Independentsoft.Msg.Sensitivity.None)
            {
                WriteValue(propertyStream, 0x00360003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(sensitivity)), true);
            }

            // lastVerbExecuted is compared with 0 instead of a named None value, with the same
            // effect: zero is not written.
            if (lastVerbExecuted != 0)
            {
                WriteValue(propertyStream, 0x10810003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(lastVerbExecuted)), true);
            }

            if (importance != Independentsoft.Msg.Importance.None)
            {
                WriteValue(propertyStream, 0x00170003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(importance)), true);
            }

            if (priority != Independentsoft.Msg.Priority.None)
            {
                WriteValue(propertyStream, 0x00260003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(priority)), true);
            }

            if (flagIcon != 0)
            {
                WriteValue(propertyStream, 0x10950003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(flagIcon)), true);
            }

            if (flagStatus != Independentsoft.Msg.FlagStatus.None)
            {
                WriteValue(propertyStream, 0x10900003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(flagStatus)), true);
            }

            if (objectType != Independentsoft.Msg.ObjectType.None)
            {
                WriteValue(propertyStream, 0x0FFE0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(objectType)), true);
            }

            // Each party's address type, address, entry id, name and search key are written
            // independently. Any member left null simply has no stream and no entry, while the
            // others are still written.
            WriteString(entries, propertyStream, 30923, 0x00770000, receivedRepresentingAddressType, terminatorLength);
            WriteString(entries, propertyStream, 30938, 0x00780000, receivedRepresentingEmailAddress, terminatorLength);
            WriteBinary(entries, propertyStream, 30949, 0x00430102, receivedRepresentingEntryId);
            WriteString(entries, propertyStream, 30960, 0x00440000, receivedRepresentingName, terminatorLength);
            WriteBinary(entries, propertyStream, 30851, 0x00520102, receivedRepresentingSearchKey);
            WriteString(entries, propertyStream, 30894, 0x00750000, receivedByAddressType, terminatorLength);
            WriteString(entries, propertyStream, 30905, 0x00760000, receivedByEmailAddress, terminatorLength);
            WriteBinary(entries, propertyStream, 30792, 0x003F0102, receivedByEntryId);
            WriteString(entries, propertyStream, 30807, 0x00400000, receivedByName, terminatorLength);
            WriteBinary(entries, propertyStream, 30822, 0x00510102, receivedBySearchKey);
            WriteString(entries, propertyStream, 30733, 0x0C1E0000, senderAddressType, terminatorLength);
            WriteString(entries, propertyStream, 30748, 0x0C1F0000, senderEmailAddress, terminatorLength);
            WriteString(entries, propertyStream, 30767, 0x5D010000, senderSmtpAddress, terminatorLength);
            WriteBinary(entries, propertyStream, 30782, 0x0C190102, senderEntryId);
            WriteString(entries, propertyStream, 31173, 0x0C1A0000, senderName, terminatorLength);
            WriteBinary(entries, propertyStream, 31188, 0x0C1D0102, senderSearchKey);
            WriteString(entries, propertyStream, 31203, 0x00640000, sentRepresentingAddressType, terminatorLength);
            WriteString(entries, propertyStream, 31218, 0x00650000, sentRepresentingEmailAddress, terminatorLength);
            WriteString(entries, propertyStream, 31133, 0x5D020000, sentRepresentingSmtpAddress, terminatorLength);
            WriteBinary(entries, propertyStream, 31148, 0x00410102, sentRepresentingEntryId);
            WriteString(entries, propertyStream, 31163, 0x00420000, sentRepresentingName, terminatorLength);
            WriteBinary(entries, propertyStream, 31050, 0x003B0102, sentRepresentingSearchKey);
            WriteString(entries, propertyStream, 31057, 0x007D0000, transportMessageHeaders, terminatorLength);

            // From here on, named properties get tags of the form (0x8000 + list index) << 16 ORed
            // with a type code. If the list starts empty, the first one added gets id 0x8000, the
            // next 0x8001, and so on. Moving a write therefore renumbers everything added after
            // it.
            WriteNamedString(entries, propertyStream, namedProperties, 0x8554, StandardPropertySet.Common, outlookVersion, terminatorLength);

            if (outlookInternalVersion > 0u)
            {
                // The 0x0003 type code goes into the tag and PropertyType.Integer32 into the
                // entry, so the two must describe the same type.
                WriteNamedValue(propertyStream, namedProperties, 0x8552, StandardPropertySet.Common, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(outlookInternalVersion));
            }

            WriteNamedTime(propertyStream, namedProperties, 0x8516, StandardPropertySet.Common, commonStartTime);
            WriteNamedTime(propertyStream, namedProperties, 0x8517, StandardPropertySet.Common, commonEndTime);
            WriteNamedTime(propertyStream, namedProperties, 0x8560, StandardPropertySet.Common, flagDueBy);

            // Multi-valued string lists are written only when they hold at least one value. Single
            // strings differ: an empty single string is still written.
            if (companies.Count > 0)
            {
                WriteNamedMultipleStrings(entries, propertyStream, namedProperties, 0x8539, StandardPropertySet.Common, companies);
            }

            if (contacts.Count > 0)
            {
                WriteNamedMultipleStrings(entries, propertyStream, namedProperties, 0x853A, StandardPropertySet.Common, contacts);
            }

            if (categories.Count > 0)
            {
                // Categories are keyed by a name string in the PublicStrings set instead of a
                // numeric id. This NamedProperty is therefore built by hand with Kind String and
                // no Id, rather than through CreateNamedProperty.
                NamedProperty keywordsProperty = new NamedProperty();
                keywordsProperty.Name = atj.qum(32019);
                keywordsProperty.PropertySet = StandardPropertySet.PublicStrings;
                keywordsProperty.Kind = NamedPropertyKind.String;

                // The tag uses multipleStringType, and the value streams are named from that tag.
                // For example, list index 5 with type 0x101F gives (0x8000 + 5) << 16 | 0x101F =
                // 0x8005101F.
                uint keywordsTag = GetNamedPropertyTag(namedProperties, keywordsProperty, multipleStringType);
                WriteMultipleStrings(entries, propertyStream, GetNamedStreamName(keywordsTag), keywordsTag, categories);
            }

            WriteNamedString(entries, propertyStream, namedProperties, 0x8535, StandardPropertySet.Common, billingInformation, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8534, StandardPropertySet.Common, mileage, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8580, StandardPropertySet.Common, internetAccountName, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x851F, StandardPropertySet.Common, reminderSoundFile, terminatorLength);

            WriteNamedBoolean(propertyStream, namedProperties, 0x8506, StandardPropertySet.Common, isPrivate);
            WriteNamedBoolean(propertyStream, namedProperties, 0x851C, StandardPropertySet.Common, reminderOverrideDefault);
            WriteNamedBoolean(propertyStream, namedProperties, 0x851E, StandardPropertySet.Common, reminderPlaySound);

            WriteNamedTime(propertyStream, namedProperties, 0x820D, StandardPropertySet.Appointment, appointmentStartTime);
            WriteNamedTime(propertyStream, namedProperties, 0x820E, StandardPropertySet.Appointment, appointmentEndTime);

            WriteNamedString(entries, propertyStream, namedProperties, 0x8208, StandardPropertySet.Appointment, location, terminatorLength);
            // This string and the global object id further down use the 16-byte meetingPropertySet
            // instead of a StandardPropertySet value. Their ids, 0x0024 and 0x0003, are numeric
            // ids within that set.
            WriteNamedString(entries, propertyStream, namedProperties, 0x0024, meetingPropertySet, appointmentMessageClass, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8234, StandardPropertySet.Appointment, timeZone, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8232, StandardPropertySet.Appointment, recurrencePatternDescription, terminatorLength);

            // Appointment enums follow the same rule as the message enums: None means unset and
            // writes nothing. Any other value is folded to 32 bits and written as a named
            // Integer32.
            if (busyStatus != Independentsoft.Msg.BusyStatus.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8205, StandardPropertySet.Appointment, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(busyStatus)));
            }

            if (meetingStatus != Independentsoft.Msg.MeetingStatus.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8217, StandardPropertySet.Appointment, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(meetingStatus)));
            }

            if (responseStatus != Independentsoft.Msg.ResponseStatus.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8218, StandardPropertySet.Appointment, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(responseStatus)));
            }

            if (recurrenceType != Independentsoft.Msg.RecurrenceType.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8231, StandardPropertySet.Appointment, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(recurrenceType)));
            }

            // The global object id is a numeric named property whose bytes go into a stream named
            // from its tag. A null value returns before any index is taken in the list.
            WriteNamedBinary(entries, propertyStream, namedProperties, 0x0003, meetingPropertySet, globalObjectId);

            // Unlike the other numbers, label treats -1 as unset, so a label of 0 is still
            // written.
            if (label > -1)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8214, StandardPropertySet.Appointment, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(label));
            }

            if (duration > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8213, StandardPropertySet.Appointment, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(duration));
            }

            WriteNamedString(entries, propertyStream, namedProperties, 0x811F, StandardPropertySet.Task, owner, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8121, StandardPropertySet.Task, taskAssigner, terminatorLength);

            // Percent complete is stored as a fraction: 50 becomes 0.5, written as an 8-byte
            // double under type code 0x0005 and PropertyType.Floating64.
            if (percentComplete > 0d)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8102, StandardPropertySet.Task, 0x0005, PropertyType.Floating64, BitConverter.GetBytes(percentComplete / 100d));
            }

            if (taskActualEffort > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8110, StandardPropertySet.Task, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(taskActualEffort));
            }

            if (taskEstimatedEffort > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8111, StandardPropertySet.Task, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(taskEstimatedEffort));
            }

            WriteNamedBoolean(propertyStream, namedProperties, 0x8103, StandardPropertySet.Task, isTeamTask);
            WriteNamedBoolean(propertyStream, namedProperties, 0x811C, StandardPropertySet.Task, isTaskComplete);
            WriteNamedBoolean(propertyStream, namedProperties, 0x8223, StandardPropertySet.Appointment, isRecurring);
            WriteNamedBoolean(propertyStream, namedProperties, 0x8215, StandardPropertySet.Appointment, isAllDayEvent);
            WriteNamedBoolean(propertyStream, namedProperties, 0x8503, StandardPropertySet.Common, isReminderSet);

            WriteNamedTime(propertyStream, namedProperties, 0x8502, StandardPropertySet.Common, reminderTime);

            if (reminderMinutesBeforeStart > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8501, StandardPropertySet.Common, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(reminderMinutesBeforeStart));
            }

            WriteNamedTime(propertyStream, namedProperties, 0x8104, StandardPropertySet.Task, taskStartDate);
            WriteNamedTime(propertyStream, namedProperties, 0x8105, StandardPropertySet.Task, taskDueDate);
            WriteNamedTime(propertyStream, namedProperties, 0x810F, StandardPropertySet.Task, taskDateCompleted);

            if (taskStatus != Independentsoft.Msg.TaskStatus.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8101, StandardPropertySet.Task, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(taskStatus)));
            }

            if (taskOwnership != Independentsoft.Msg.TaskOwnership.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8129, StandardPropertySet.Task, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(taskOwnership)));
            }

            if (taskDelegationState != Independentsoft.Msg.TaskDelegationState.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x812A, StandardPropertySet.Task, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(taskDelegationState)));
            }

            // Each note coordinate and dimension is written only when greater than zero, so a
            // value of 0 is not stored.
            if (noteTop > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8B05, StandardPropertySet.Note, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(noteTop));
            }

            if (noteLeft > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8B04, StandardPropertySet.Note, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(noteLeft));
            }

            if (noteHeight > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8B03, StandardPropertySet.Note, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(noteHeight));
            }

            if (noteWidth > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8B02, StandardPropertySet.Note, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(noteWidth));
            }

            if (noteColor != Independentsoft.Msg.NoteColor.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8B00, StandardPropertySet.Note, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(noteColor)));
            }

            WriteNamedTime(propertyStream, namedProperties, 0x8706, StandardPropertySet.Journal, journalStartTime);
            WriteNamedTime(propertyStream, namedProperties, 0x8708, StandardPropertySet.Journal, journalEndTime);

            WriteNamedString(entries, propertyStream, namedProperties, 0x8700, StandardPropertySet.Journal, journalType, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8712, StandardPropertySet.Journal, journalTypeDescription, terminatorLength);

            if (journalDuration > 0u)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8707, StandardPropertySet.Journal, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(journalDuration));
            }

            // Birthday, like the wedding anniversary further down, is written as not writable and
            // is skipped when equal to DateTime.MinValue.
            WriteTime(propertyStream, 0x3A420040, birthday, false);

            // Children use an ordinary tag rather than a named one, so the stream name is a fixed
            // prefix plus multipleStringTypeHex instead of coming from GetNamedStreamName. Nothing
            // is written for an empty list.
            if (children.Count > 0)
            {
                WriteMultipleStrings(entries, propertyStream, atj.qum(32457) + multipleStringTypeHex, 0x3A580000 | multipleStringType, children);
            }

            WriteString(entries, propertyStream, 31072, 0x3A300000, assistantName, terminatorLength);
            WriteString(entries, propertyStream, 31091, 0x3A2E0000, assistantPhone, terminatorLength);
            WriteString(entries, propertyStream, 30978, 0x3A1B0000, businessPhone2, terminatorLength);
            WriteString(entries, propertyStream, 31021, 0x3A240000, businessFax, terminatorLength);
            WriteString(entries, propertyStream, 31036, 0x3A510000, businessHomePage, terminatorLength);
            WriteString(entries, propertyStream, 31439, 0x3A020000, callbackPhone, terminatorLength);
            WriteString(entries, propertyStream, 31454, 0x3A1E0000, carPhone, terminatorLength);
            WriteString(entries, propertyStream, 31465, 0x3A1C0000, mobilePhone, terminatorLength);
            WriteString(entries, propertyStream, 31480, 0x3A570000, companyMainPhone, terminatorLength);
            WriteString(entries, propertyStream, 31371, 0x3A160000, companyName, terminatorLength);
            WriteString(entries, propertyStream, 31386, 0x3A490000, computerNetworkName, terminatorLength);

            // Each business address part is encoded once and written twice from that buffer: as a
            // named string in the Address set, and as an ordinary string property. The outer null
            // check is required, because WriteNamedString returns null for a null value and
            // WriteStringBytes reads the buffer's length.
            if (businessAddressCountry != null)
            {
                byte[] buffer = WriteNamedString(entries, propertyStream, namedProperties, 0x8049, StandardPropertySet.Address, businessAddressCountry, terminatorLength);
                WriteStringBytes(entries, propertyStream, 29814, 0x3A260000, buffer, terminatorLength);
            }

            WriteString(entries, propertyStream, 31397, 0x3A4A0000, customerId, terminatorLength);
            WriteString(entries, propertyStream, 31412, 0x3A180000, departmentName, terminatorLength);
            WriteString(entries, propertyStream, 31303, 0x30010000, displayName, terminatorLength);
            WriteString(entries, propertyStream, 31318, 0x3A450000, displayNamePrefix, terminatorLength);
            WriteString(entries, propertyStream, 31329, 0x3A4C0000, ftpSite, terminatorLength);
            WriteString(entries, propertyStream, 31344, 0x3A050000, generation, terminatorLength);
            WriteString(entries, propertyStream, 31235, 0x3A060000, givenName, terminatorLength);
            WriteString(entries, propertyStream, 31250, 0x3A070000, governmentIdNumber, terminatorLength);
            WriteString(entries, propertyStream, 31293, 0x3A430000, hobbies, terminatorLength);
            WriteString(entries, propertyStream, 31692, 0x3A2F0000, homePhone2, terminatorLength);
            WriteString(entries, propertyStream, 31711, 0x3A590000, homeAddressCity, terminatorLength);
            WriteString(entries, propertyStream, 31726, 0x3A5A0000, homeAddressCountry, terminatorLength);
            WriteString(entries, propertyStream, 31737, 0x3A5B0000, homeAddressPostalCode, terminatorLength);
            WriteString(entries, propertyStream, 31624, 0x3A5E0000, homeAddressPostOfficeBox, terminatorLength);
            WriteString(entries, propertyStream, 31643, 0x3A5C0000, homeAddressState, terminatorLength);
            WriteString(entries, propertyStream, 31658, 0x3A5D0000, homeAddressStreet, terminatorLength);
            WriteString(entries, propertyStream, 31669, 0x3A250000, homeFax, terminatorLength);
            WriteString(entries, propertyStream, 31556, 0x3A090000, homePhone, terminatorLength);
            WriteString(entries, propertyStream, 31575, 0x3A0A0000, initials, terminatorLength);
            WriteString(entries, propertyStream, 31590, 0x3A2D0000, isdn, terminatorLength);

            if (businessAddressCity != null)
            {
                // Same double write as for the business address country: the named Address
                // property first, then the ordinary property from the returned buffer.
                byte[] buffer = WriteNamedString(entries, propertyStream, namedProperties, 0x8046, StandardPropertySet.Address, businessAddressCity, terminatorLength);
                WriteStringBytes(entries, propertyStream, 29799, 0x3A270000, buffer, terminatorLength);
            }

            WriteString(entries, propertyStream, 31601, 0x3A4E0000, managerName, terminatorLength);
            WriteString(entries, propertyStream, 31488, 0x3A440000, middleName, terminatorLength);
            WriteString(entries, propertyStream, 31507, 0x3A4F0000, nickname, terminatorLength);
            WriteString(entries, propertyStream, 31522, 0x3A190000, officeLocation, terminatorLength);
            WriteString(entries, propertyStream, 29901, 0x3A080000, businessPhone, terminatorLength);
            WriteString(entries, propertyStream, 29916, 0x3A5F0000, otherAddressCity, terminatorLength);
            WriteString(entries, propertyStream, 29935, 0x3A600000, otherAddressCountry, terminatorLength);
            WriteString(entries, propertyStream, 29950, 0x3A610000, otherAddressPostalCode, terminatorLength);
            WriteString(entries, propertyStream, 29833, 0x3A620000, otherAddressState, terminatorLength);
            WriteString(entries, propertyStream, 29848, 0x3A630000, otherAddressStreet, terminatorLength);
            WriteString(entries, propertyStream, 29867, 0x3A1F0000, otherPhone, terminatorLength);
            WriteString(entries, propertyStream, 29882, 0x3A210000, pager, terminatorLength);
            WriteString(entries, propertyStream, 29765, 0x3A500000, personalHomePage, terminatorLength);
            WriteString(entries, propertyStream, 29780, 0x3A150000, postalAddress, terminatorLength);

            if (businessAddressPostalCode != null)
            {
                // Same double write pattern, here for the postal code.
                byte[] buffer = WriteNamedString(entries, propertyStream, namedProperties, 0x8048, StandardPropertySet.Address, businessAddressPostalCode, terminatorLength);
                WriteStringBytes(entries, propertyStream, 29697, 0x3A2A0000, buffer, terminatorLength);
            }

            WriteString(entries, propertyStream, 29712, 0x3A2B0000, businessAddressPostOfficeBox, terminatorLength);

            if (businessAddressState != null)
            {
                // Same double write pattern, here for the state.
                byte[] buffer = WriteNamedString(entries, propertyStream, namedProperties, 0x8047, StandardPropertySet.Address, businessAddressState, terminatorLength);
                WriteStringBytes(entries, propertyStream, 29731, 0x3A280000, buffer, terminatorLength);
            }

            if (businessAddressStreet != null)
            {
                // Same double write pattern, here for the street.
                byte[] buffer = WriteNamedString(entries, propertyStream, namedProperties, 0x8045, StandardPropertySet.Address, businessAddressStreet, terminatorLength);
                WriteStringBytes(entries, propertyStream, 29746, 0x3A290000, buffer, terminatorLength);
            }

            WriteString(entries, propertyStream, 30173, 0x3A230000, primaryFax, terminatorLength);
            WriteString(entries, propertyStream, 30188, 0x3A1A0000, primaryPhone, terminatorLength);
            WriteString(entries, propertyStream, 30207, 0x3A460000, profession, terminatorLength);
            WriteString(entries, propertyStream, 30094, 0x3A1D0000, radioPhone, terminatorLength);
            WriteString(entries, propertyStream, 30105, 0x3A480000, spouseName, terminatorLength);
            WriteString(entries, propertyStream, 30120, 0x3A110000, surname, terminatorLength);
            WriteString(entries, propertyStream, 30139, 0x3A2C0000, telex, terminatorLength);
            WriteString(entries, propertyStream, 30026, 0x3A170000, title, terminatorLength);
            WriteString(entries, propertyStream, 30037, 0x3A4B0000, ttyTddPhone, terminatorLength);

            WriteTime(propertyStream, 0x3A410040, weddingAnniversary, false);

            // Gender is the only 16-bit value in this method. Conversion.ToInt16 and BitConverter
            // give 2 bytes, which WriteValue records as Integer16 under a tag whose low word is
            // 0x0002.
            if (gender != Independentsoft.Msg.Gender.None)
            {
                WriteValue(propertyStream, 0x3A4D0002, PropertyType.Integer16, BitConverter.GetBytes(Conversion.ToInt16(gender)), true);
            }

            if (selectedMailingAddress != Independentsoft.Msg.SelectedMailingAddress.None)
            {
                WriteNamedValue(propertyStream, namedProperties, 0x8022, StandardPropertySet.Address, 0x0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(selectedMailingAddress)));
            }

            // hasPicture is a named Address boolean, so false leaves no entry, just as with the
            // other booleans.
            WriteNamedBoolean(propertyStream, namedProperties, 0x8015, StandardPropertySet.Address, hasPicture);

            WriteNamedString(entries, propertyStream, namedProperties, 0x8005, StandardPropertySet.Address, fileAs, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8062, StandardPropertySet.Address, instantMessagingAddress, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x80D8, StandardPropertySet.Address, freeBusyLocation, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x801B, StandardPropertySet.Address, businessAddress, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x801A, StandardPropertySet.Address, homeAddress, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x801C, StandardPropertySet.Address, otherAddress, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8083, StandardPropertySet.Address, email1Address, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8093, StandardPropertySet.Address, email2Address, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x80A3, StandardPropertySet.Address, email3Address, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8084, StandardPropertySet.Address, email1OriginalDisplayName, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8094, StandardPropertySet.Address, email2OriginalDisplayName, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x80A4, StandardPropertySet.Address, email3OriginalDisplayName, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8080, StandardPropertySet.Address, email1DisplayName, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8090, StandardPropertySet.Address, email2DisplayName, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x80A0, StandardPropertySet.Address, email3DisplayName, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8082, StandardPropertySet.Address, email1AddressType, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x8092, StandardPropertySet.Address, email2AddressType, terminatorLength);
            WriteNamedString(entries, propertyStream, namedProperties, 0x80A2, StandardPropertySet.Address, email3AddressType, terminatorLength);

            // Each original entry id is a numeric named binary property. Null values are skipped
            // before any index is assigned.
            WriteNamedBinary(entries, propertyStream, namedProperties, 0x8085, StandardPropertySet.Address, email1OriginalEntryId);
            WriteNamedBinary(entries, propertyStream, namedProperties, 0x8095, StandardPropertySet.Address, email2OriginalEntryId);
            WriteNamedBinary(entries, propertyStream, namedProperties, 0x80A5, StandardPropertySet.Address, email3OriginalEntryId);

            // Extended properties are appended after all the built-in ones, so their
            // named-property indexes follow whatever the list already holds. An entry with a null
            // value is skipped before any index is assigned, so it consumes no tag.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                var extendedProperty = extendedProperties[i];

                if (extendedProperty.Value == null)
                {
                    continue;
                }

                NamedProperty namedProperty = new NamedProperty();
                object propertyTag = extendedProperty.Tag;

                // A numeric id tag maps to a Numeric named property. Any other tag is cast to
                // ExtendedPropertyName, and that cast throws InvalidCastException when the tag is
                // neither type.
                if (propertyTag is ExtendedPropertyId propertyId)
                {
                    namedProperty.Id = (uint)propertyId.Id;
                    namedProperty.PropertySet = propertyId.Guid;
                    namedProperty.Kind = NamedPropertyKind.Numeric;
                }
                else
                {
                    ExtendedPropertyName propertyName = (ExtendedPropertyName)propertyTag;
                    namedProperty.Name = propertyName.Name;
                    namedProperty.PropertySet = propertyName.Guid;
                    namedProperty.Kind = NamedPropertyKind.String;
                }

                // An equal named property already in the list reuses its index. Two extended
                // properties with the same identity therefore share one tag.
                int index = Util.IndexOf(namedProperties, namedProperty);

                if (index == -1)
                {
                    namedProperties.Add(namedProperty);
                    index = namedProperties.Count - 1;
                }
                PropertyType type = extendedProperty.Tag.Type;
                // Example: index 3 with type code 0x0003 gives (0x8000 + 3) << 16 | 0x0003 =
                // 0x80030003. Addition binds tighter than the shift, so the index is added before
                // shifting.
                uint tag = (uint)(32768 + index << 16) | Util.GetPropertyTypeValue(type);

                // Fixed-size types, type 0 included, are written inline. Their raw value bytes are
                // handed to MessageProperty unchanged.
                if (type == PropertyType.Boolean || type == 0 || type == PropertyType.Integer32 || type == PropertyType.Integer64 || type == PropertyType.Floating32 || type == PropertyType.Floating64 || type == PropertyType.FloatingTime || type == PropertyType.Time)
                {
                    WriteValue(propertyStream, tag, type, extendedProperty.Value, true);
                }
                else if (type == PropertyType.MultipleBinary)
                {
                    // MultipleBinary values arrive as one packed buffer, and WriteMultipleBinary
                    // splits it into one stream per item plus a table of lengths.
                    WriteMultipleBinary(entries, propertyStream, tag, extendedProperty.Value);
                }
                else if (type != PropertyType.MultipleCurrency && type != PropertyType.MultipleFloating32 && type != PropertyType.MultipleFloating64 && type != PropertyType.MultipleFloatingTime && type != PropertyType.MultipleGuid && type != PropertyType.MultipleInteger16 && type != PropertyType.MultipleInteger32 && type != PropertyType.MultipleInteger64 && type != PropertyType.MultipleString && type != PropertyType.MultipleString8 && type != PropertyType.MultipleTime)
                {
                    // Every other type reaches this block unless it is one of the multi-valued
                    // types listed in the condition. Those listed types are not written at all.
                    // Each type handled here gets one stream holding the whole value.
                    byte[] data = extendedProperty.Value;
                    bool isUnicode = encoding == System.Text.Encoding.Unicode || encoding is System.Text.UnicodeEncoding;

                    // String values are read as UTF-16 bytes and String8 values as UTF-8 bytes.
                    // When that differs from the message encoding, the text is decoded and
                    // re-encoded, and the tag's type code is replaced with stringType so it
                    // matches the new bytes.
                    if (type == PropertyType.String && !isUnicode)
                    {
                        string text = System.Text.Encoding.Unicode.GetString(data, 0, data.Length);
                        data = encoding.GetBytes(text);
                        tag = (uint)(32768 + index << 16) | stringType;
                    }
                    else if (type == PropertyType.String8 && isUnicode)
                    {
                        string text = System.Text.Encoding.UTF8.GetString(data, 0, data.Length);
                        data = encoding.GetBytes(text);
                        tag = (uint)(32768 + index << 16) | stringType;
                    }

                    // The stream name derives from the final tag, so it reflects any type change
                    // made just above.
                    entries.Add(new Stream(GetNamedStreamName(tag), data));

                    // Binary and Object values are recorded with entry type Integer32, and every
                    // other type here with String8. The declared size comes from Util.GetSize over
                    // the data, which may have been re-encoded.
                    PropertyType entryType = type == PropertyType.Binary || type == PropertyType.Object ? PropertyType.Integer32 : PropertyType.String8;
                    WriteSize(propertyStream, tag, entryType, Util.GetSize(data, type, encoding));
                }
            }

            // The message's property stream is added here, after every message-level value stream,
            // so its entries cover all properties written above.
            entries.Add(new Stream(atj.qum(31832), propertyStream.ToArray()));

            // Each recipient gets its own storage, named by formatting the index i, with a
            // separate property stream whose header is 8 zero bytes.
            for (int i = 0; i < recipients.Count; i++)
            {
                Storage storage = new Storage(string.Format(atj.qum(30073), i));
                Recipient recipient = recipients[i];
                MemoryStream recipientStream = new MemoryStream();
                recipientStream.Write(new byte[8], 0, 8);

                // The recipient's list position is stored as its row id, so the order of the
                // recipients list defines these ids.
                WriteValue(recipientStream, 0x30000003, PropertyType.Integer32, BitConverter.GetBytes(i), true);

                if (recipient.DisplayType != DisplayType.None)
                {
                    WriteValue(recipientStream, 0x39000003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(recipient.DisplayType)), true);
                }

                if (recipient.ObjectType != Independentsoft.Msg.ObjectType.None)
                {
                    WriteValue(recipientStream, 0x0FFE0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(recipient.ObjectType)), true);
                }

                if (recipient.RecipientType != RecipientType.None)
                {
                    WriteValue(recipientStream, 0x0C150003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(recipient.RecipientType)), true);
                }

                if (recipient.DisplayName != null)
                {
                    // The display name is encoded once and then written under two tags, each with
                    // its own stream. A null name writes neither.
                    byte[] buffer = encoding.GetBytes(recipient.DisplayName);
                    WriteStringBytes(storage.DirectoryEntries, recipientStream, 31303, 0x30010000, buffer, terminatorLength);
                    WriteStringBytes(storage.DirectoryEntries, recipientStream, 28924, 0x5FF60000, buffer, terminatorLength);
                }

                WriteString(storage.DirectoryEntries, recipientStream, 30400, 0x30030000, recipient.EmailAddress, terminatorLength);
                WriteString(storage.DirectoryEntries, recipientStream, 30001, 0x30020000, recipient.AddressType, terminatorLength);

                // The entry id is written under two tags in the same way, only when it is not
                // null.
                if (recipient.EntryId != null)
                {
                    WriteBinary(storage.DirectoryEntries, recipientStream, 32747, 0x0FFF0102, recipient.EntryId);
                    WriteBinary(storage.DirectoryEntries, recipientStream, 28815, 0x5FF70102, recipient.EntryId);
                }

                WriteBinary(storage.DirectoryEntries, recipientStream, 32305, 0x300B0102, recipient.SearchKey);
                WriteBinary(storage.DirectoryEntries, recipientStream, 30398, 0x0FF60102, recipient.InstanceKey);

                WriteBoolean(recipientStream, 0x0E0F000B, recipient.Responsibility);
                WriteBoolean(recipientStream, 0x3A40000B, recipient.SendRichInfo);

                if (recipient.SendInternetEncoding > 0)
                {
                    WriteValue(recipientStream, 0x3A710003, PropertyType.Integer32, BitConverter.GetBytes(recipient.SendInternetEncoding), true);
                }

                WriteString(storage.DirectoryEntries, recipientStream, 30419, 0x39FE0000, recipient.SmtpAddress, terminatorLength);
                WriteString(storage.DirectoryEntries, recipientStream, 30434, 0x39FF0000, recipient.DisplayName7Bit, terminatorLength);
                WriteString(storage.DirectoryEntries, recipientStream, 30349, 0x3A200000, recipient.TransmitableDisplayName, terminatorLength);
                WriteString(storage.DirectoryEntries, recipientStream, 30364, 0x403D0000, recipient.OriginatingAddressType, terminatorLength);
                WriteString(storage.DirectoryEntries, recipientStream, 30383, 0x403E0000, recipient.OriginatingEmailAddress, terminatorLength);

                // Inside the recipient storage, the property stream is added after the value
                // streams its entries describe.
                storage.DirectoryEntries.Add(new Stream(atj.qum(31832), recipientStream.ToArray()));
                entries.Add(storage);
            }

            // Attachments follow the same pattern as recipients: one storage per index, named by
            // formatting i, with an 8-byte zero header in its property stream.
            for (int i = 0; i < attachments.Count; i++)
            {
                Storage storage = new Storage(string.Format(atj.qum(30277), i));
                Attachment attachment = attachments[i];
                MemoryStream attachmentStream = new MemoryStream();
                attachmentStream.Write(new byte[8], 0, 8);

                // The attachment index is written under two tags; only the first is marked not
                // writable.
                WriteValue(attachmentStream, 0x0E210003, PropertyType.Integer32, BitConverter.GetBytes(i), false);
                WriteValue(attachmentStream, 0x7FFA0003, PropertyType.Integer32, BitConverter.GetBytes(i), true);

                // RecordKey on the caller's attachment object is replaced with the 4 bytes of the
                // index before it is written. It changes whenever the attachments are reordered.
                attachment.RecordKey = BitConverter.GetBytes(i);
                WriteBinary(storage.DirectoryEntries, attachmentStream, 28826, 0x0FF90102, attachment.RecordKey);
                WriteBinary(storage.DirectoryEntries, attachmentStream, 30254, 0x370F0102, attachment.AdditionalInfo);

                WriteString(storage.DirectoryEntries, attachmentStream, 30261, 0x37110000, attachment.ContentBase, terminatorLength);
                WriteString(storage.DirectoryEntries, attachmentStream, 30660, 0x37120000, attachment.ContentId, terminatorLength);
                WriteString(storage.DirectoryEntries, attachmentStream, 30679, 0x37130000, attachment.ContentLocation, terminatorLength);
                WriteString(storage.DirectoryEntries, attachmentStream, 30694, 0x37160000, attachment.ContentDisposition, terminatorLength);

                if (attachment.Data != null)
                {
                    // OLE data is parsed as a compound file. Its root class id and top-level
                    // entries are copied into a nested storage, and an object entry of kind 4 is
                    // recorded. For any other method the data is written as a plain binary stream
                    // with its size.
                    if (attachment.Method == AttachmentMethod.Ole)
                    {
                        Storage objectStorage = new Storage(atj.qum(28874));
                        storage.DirectoryEntries.Add(objectStorage);

                        CompoundFile compoundFile = new CompoundFile(new MemoryStream(attachment.Data));
                        objectStorage.classId = compoundFile.Root.ClassId;

                        for (int j = 0; j < compoundFile.Root.DirectoryEntries.Count; j++)
                        {
                            objectStorage.DirectoryEntries.Add(compoundFile.Root.DirectoryEntries[j]);
                        }

                        WriteObjectEntry(attachmentStream, 4);
                    }
                    else
                    {
                        WriteBinary(storage.DirectoryEntries, attachmentStream, 30705, 0x37010102, attachment.Data);
                    }
                }

                WriteBinary(storage.DirectoryEntries, attachmentStream, 30620, 0x37020102, attachment.Encoding);
                WriteString(storage.DirectoryEntries, attachmentStream, 30635, 0x37030000, attachment.Extension, terminatorLength);
                WriteString(storage.DirectoryEntries, attachmentStream, 30650, 0x37040000, attachment.FileName, terminatorLength);

                if (attachment.Flags != AttachmentFlags.None)
                {
                    WriteValue(attachmentStream, 0x37140003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(attachment.Flags)), true);
                }

                WriteString(storage.DirectoryEntries, attachmentStream, 30533, 0x37070000, attachment.LongFileName, terminatorLength);
                WriteString(storage.DirectoryEntries, attachmentStream, 30548, 0x370D0000, attachment.LongPathName, terminatorLength);

                if (attachment.Method != AttachmentMethod.None)
                {
                    WriteValue(attachmentStream, 0x37050003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(attachment.Method)), true);
                }

                // MimeSequence, RenderingPosition and Size are each written only when greater than
                // zero.
                if (attachment.MimeSequence > 0L)
                {
                    WriteValue(attachmentStream, 0x37100003, PropertyType.Integer32, BitConverter.GetBytes(attachment.MimeSequence), true);
                }

                WriteString(storage.DirectoryEntries, attachmentStream, 30567, 0x370E0000, attachment.MimeTag, terminatorLength);
                WriteString(storage.DirectoryEntries, attachmentStream, 30582, 0x37080000, attachment.PathName, terminatorLength);
                WriteBinary(storage.DirectoryEntries, attachmentStream, 30465, 0x37090102, attachment.Rendering);

                if (attachment.RenderingPosition > 0L)
                {
                    WriteValue(attachmentStream, 0x370B0003, PropertyType.Integer32, BitConverter.GetBytes(attachment.RenderingPosition), true);
                }

                if (attachment.Size > 0L)
                {
                    WriteValue(attachmentStream, 0x0E200003, PropertyType.Integer32, BitConverter.GetBytes(attachment.Size), true);
                }

                WriteBinary(storage.DirectoryEntries, attachmentStream, 30508, 0x370A0102, attachment.Tag);
                WriteString(storage.DirectoryEntries, attachmentStream, 30523, 0x370C0000, attachment.TransportName, terminatorLength);
                // The attachment display name uses the same stream key and tag as the message and
                // recipient display names, but it lives inside the attachment's own storage.
                WriteString(storage.DirectoryEntries, attachmentStream, 31303, 0x30010000, attachment.DisplayName, terminatorLength);

                // An embedded message is written recursively unless the attachment is OLE.
                // isEmbedded is set on it first so that it writes the 24-byte header. The same
                // namedProperties list is passed by ref, so its named tags are numbered in the
                // parent's list. Its entries go into a nested storage, and an object entry of kind
                // 1 is recorded.
                if (attachment.EmbeddedMessage != null && attachment.Method != AttachmentMethod.Ole)
                {
                    attachment.EmbeddedMessage.isEmbedded = true;
                    DirectoryEntryList messageEntries = attachment.EmbeddedMessage.GetDirectoryEntries(ref namedProperties);
                    Storage messageStorage = new Storage(atj.qum(28874));

                    for (int j = 0; j < messageEntries.Count; j++)
                    {
                        messageStorage.DirectoryEntries.Add(messageEntries[j]);
                    }

                    storage.DirectoryEntries.Add(messageStorage);
                    WriteObjectEntry(attachmentStream, 1);
                }

                if (attachment.ObjectType != Independentsoft.Msg.ObjectType.None)
                {
                    WriteValue(attachmentStream, 0x0FFE0003, PropertyType.Integer32, BitConverter.GetBytes(Conversion.ToUInt32(attachment.ObjectType)), true);
                }

                WriteBoolean(attachmentStream, 0x7FFE000B, attachment.IsHidden);
                WriteBoolean(attachmentStream, 0x7FFF000B, attachment.IsContactPhoto);

                WriteTime(attachmentStream, 0x30070040, attachment.CreationTime, false);
                WriteTime(attachmentStream, 0x30080040, attachment.LastModificationTime, false);

                // An OLE attachment that carries its own data-object storage has that storage and
                // its propertiesStream added instead of the property stream built above. In that
                // case the built stream is not used.
                if (attachment.DataObjectStorage != null && attachment.Method == AttachmentMethod.Ole)
                {
                    storage.DirectoryEntries.Add(attachment.DataObjectStorage);
                    storage.DirectoryEntries.Add(attachment.propertiesStream);
                }
                else
                {
                    // In every other case the attachment's property stream is added after the
                    // value streams it describes.
                    storage.DirectoryEntries.Add(new Stream(atj.qum(31832), attachmentStream.ToArray()));
                }

                entries.Add(storage);
            }

            return entries;
        }

        /// <summary>
        /// Writes one inline 16-byte entry carrying the tag, the type, the readable flag, the
        /// isWritable flag and the value bytes, laid out by MessageProperty.GetBytes. Only the
        /// first 16 bytes of that output are copied into the stream.
        /// </summary>
        private static void WriteValue(MemoryStream propertyStream, uint tag, PropertyType type, byte[] value, bool isWritable)
        {
            MessageProperty entry = new MessageProperty();
            entry.Id = tag;
            entry.Type = type;
            entry.Value = value;
            entry.IsReadable = true;
            entry.IsWritable = isWritable;
            propertyStream.Write(entry.GetBytes(), 0, 16);
        }

        /// <summary>
        /// Writes a 16-byte entry that records only the size of a value held in a separate stream.
        /// The entry is always marked readable and writable.
        /// </summary>
        private static void WriteSize(MemoryStream propertyStream, uint tag, PropertyType type, uint size)
        {
            MessageProperty entry = new MessageProperty();
            entry.Id = tag;
            entry.Type = type;
            entry.Size = size;
            entry.IsReadable = true;
            entry.IsWritable = true;
            propertyStream.Write(entry.GetBytes(), 0, 16);
        }

        /// <summary>
        /// Writes the entry for an attachment's nested storage, with fixed tag 0x3701000D and size
        /// uint.MaxValue. After GetBytes, byte 12 of the serialized entry is overwritten with
        /// objectKind. The callers in this class pass 4 for OLE data and 1 for an embedded message.
        /// </summary>
        private static void WriteObjectEntry(MemoryStream propertyStream, byte objectKind)
        {
            MessageProperty entry = new MessageProperty();
            entry.Id = 0x3701000D;
            entry.Type = PropertyType.Object;
            entry.Size = uint.MaxValue;
            entry.IsReadable = true;
            entry.IsWritable = true;

            byte[] buffer = entry.GetBytes();
            buffer[12] = objectKind;
            propertyStream.Write(buffer, 0, 16);
        }

        /// <summary>
        /// Converts the time to UTC, then counts 100-nanosecond ticks from the epoch built here.
        /// The count is returned as 8 bytes in machine byte order. A time of kind Unspecified is
        /// treated as local by ToUniversalTime. Example: exactly one day after the epoch in UTC
        /// gives 864,000,000,000 ticks.
        /// </summary>
        private static byte[] ToFileTime(DateTime time)
        {
            TimeSpan span = time.ToUniversalTime().Subtract(new DateTime(1601, 1, 1));
            return BitConverter.GetBytes(span.Ticks);
        }

        /// <summary>
        /// A time is treated as set only when it compares greater than DateTime.MinValue. Unset
        /// times write no entry, so a reader sees the property as absent rather than zero.
        /// </summary>
        private static void WriteTime(MemoryStream propertyStream, uint tag, DateTime time, bool isWritable)
        {
            if (time.CompareTo(DateTime.MinValue) > 0)
            {
                WriteValue(propertyStream, tag, PropertyType.Time, ToFileTime(time), isWritable);
            }
        }

        /// <summary>
        /// True is stored as the 4-byte integer 1, and false writes nothing.
        /// </summary>
        private static void WriteBoolean(MemoryStream propertyStream, uint tag, bool value)
        {
            if (value)
            {
                WriteValue(propertyStream, tag, PropertyType.Boolean, BitConverter.GetBytes(1), true);
            }
        }

        /// <summary>
        /// The stream name is looked up from streamNameKey, and the entry records the byte length.
        /// Null data writes neither. An empty array still writes a zero-length stream and a size of
        /// 0.
        /// </summary>
        private static void WriteBinary(DirectoryEntryList entries, MemoryStream propertyStream, int streamNameKey, uint tag, byte[] data)
        {
            if (data == null)
            {
                return;
            }

            entries.Add(new Stream(atj.qum(streamNameKey), data));
            WriteSize(propertyStream, tag, PropertyType.Binary, (uint)data.Length);
        }

        /// <summary>
        /// Encodes the value with the message's current encoding and hands the bytes to
        /// WriteStringBytes. A null value returns before anything is written.
        /// </summary>
        private void WriteString(DirectoryEntryList entries, MemoryStream propertyStream, int streamNameKey, uint propertyId, string value, int terminatorLength)
        {
            if (value == null)
            {
                return;
            }

            WriteStringBytes(entries, propertyStream, streamNameKey, propertyId, encoding.GetBytes(value), terminatorLength);
        }

        /// <summary>
        /// The stream name is the looked-up prefix plus stringTypeHex, and the tag is propertyId
        /// ORed with stringType. Both follow the encoding chosen in GetDirectoryEntries. The
        /// declared size adds terminatorLength: with 10 encoded bytes and a terminatorLength of 2,
        /// the entry records 12 while the stream holds 10.
        /// </summary>
        private void WriteStringBytes(DirectoryEntryList entries, MemoryStream propertyStream, int streamNameKey, uint propertyId, byte[] buffer, int terminatorLength)
        {
            entries.Add(new Stream(atj.qum(streamNameKey) + stringTypeHex, buffer));
            WriteSize(propertyStream, propertyId | stringType, PropertyType.String8, (uint)(buffer.Length + terminatorLength));
        }

        /// <summary>
        /// Each value, with the same string that gives terminatorLength appended, is encoded into
        /// its own stream named from streamName, a separator and the formatted index. The stream
        /// under streamName itself holds one 4-byte length per value, in order. The entry's size is
        /// that table's length, so three values give 12. An empty list writes an empty table and
        /// size 0.
        /// </summary>
        private void WriteMultipleStrings(DirectoryEntryList entries, MemoryStream propertyStream, string streamName, uint tag, IList<string> values)
        {
            MemoryStream lengths = new MemoryStream();

            for (int i = 0; i < values.Count; i++)
            {
                byte[] buffer = encoding.GetBytes(values[i] + atj.qum(31787));
                lengths.Write(BitConverter.GetBytes((uint)buffer.Length), 0, 4);
                entries.Add(new Stream(streamName + atj.qum(32017) + string.Format(atj.qum(31863), i), buffer));
            }

            byte[] data = lengths.ToArray();
            entries.Add(new Stream(streamName, data));
            WriteSize(propertyStream, tag, PropertyType.MultipleString8, (uint)data.Length);
        }

        /// <summary>
        /// Expects value to begin with a 4-byte count, followed by count 4-byte offsets measured
        /// from the start of value. Each item runs from its offset to the next one, and the last
        /// item runs to the end of the buffer. Example: count 2, offsets 12 and 15, total length 20
        /// gives items of 3 and 5 bytes. Lengths are written as 8-byte values, so the table and the
        /// recorded size are 8 × count.
        /// </summary>
        private static void WriteMultipleBinary(DirectoryEntryList entries, MemoryStream propertyStream, uint tag, byte[] value)
        {
            string streamName = GetNamedStreamName(tag);
            MemoryStream lengths = new MemoryStream();

            int count = BitConverter.ToInt32(value, 0);
            int[] offsets = new int[count + 1];

            for (int i = 0; i < count; i++)
            {
                offsets[i] = BitConverter.ToInt32(value, 4 + i * 4);
            }

            // The buffer length serves as the end marker for the last item, which lets the loop
            // below treat every item the same way.
            offsets[count] = value.Length;

            for (int i = 0; i < offsets.Length - 1; i++)
            {
                long length = offsets[i + 1] - offsets[i];
                lengths.Write(BitConverter.GetBytes(length), 0, 8);

                byte[] item = new byte[(int)length];
                Array.Copy(value, offsets[i], item, 0, (int)length);
                entries.Add(new Stream(streamName + atj.qum(32017) + string.Format(atj.qum(31863), i), item));
            }

            byte[] data = lengths.ToArray();
            entries.Add(new Stream(streamName, data));
            WriteSize(propertyStream, tag, PropertyType.MultipleBinary, (uint)data.Length);
        }

        /// <summary>
        /// Sets only Id, PropertySet and Kind on a new NamedProperty; Name is left unset.
        /// Util.IndexOf compares the result against the list.
        /// </summary>
        private static NamedProperty CreateNamedProperty(uint id, byte[] guid, NamedPropertyKind kind)
        {
            NamedProperty property = new NamedProperty();
            property.Id = id;
            property.PropertySet = guid;
            property.Kind = kind;
            return property;
        }

        /// <summary>
        /// Finds an equal property with Util.IndexOf, or appends it when absent. The tag is (0x8000
        /// + index) &lt;&lt; 16 ORed with typeCode. Appending changes the shared list, so the first
        /// write of each named property fixes its id for the whole output, embedded messages
        /// included.
        /// </summary>
        private static uint GetNamedPropertyTag(IList<NamedProperty> namedProperties, NamedProperty property, uint typeCode)
        {
            int index = Util.IndexOf(namedProperties, property);

            if (index == -1)
            {
                namedProperties.Add(property);
                index = namedProperties.Count - 1;
            }

            return (uint)(32768 + index << 16) | typeCode;
        }

        /// <summary>
        /// Builds a stream name from a fixed prefix and the tag, formatted with the same pattern
        /// used for the item indexes of multi-valued streams.
        /// </summary>
        private static string GetNamedStreamName(uint tag)
        {
            return atj.qum(31840) + string.Format(atj.qum(31863), tag);
        }

        /// <summary>
        /// Registers a numeric named property and writes its value inline. typeCode goes into the
        /// tag while type goes into the entry, so callers pass matching pairs such as 0x0003 with
        /// Integer32.
        /// </summary>
        private static void WriteNamedValue(MemoryStream propertyStream, IList<NamedProperty> namedProperties, uint id, byte[] guid, uint typeCode, PropertyType type, byte[] value)
        {
            uint tag = GetNamedPropertyTag(namedProperties, CreateNamedProperty(id, guid, NamedPropertyKind.Numeric), typeCode);
            WriteValue(propertyStream, tag, type, value, true);
        }

        /// <summary>
        /// Named counterpart of WriteTime. DateTime.MinValue is skipped before any list index is
        /// taken, and the value is written under type code 0x0040.
        /// </summary>
        private static void WriteNamedTime(MemoryStream propertyStream, IList<NamedProperty> namedProperties, uint id, byte[] guid, DateTime time)
        {
            if (time.CompareTo(DateTime.MinValue) > 0)
            {
                WriteNamedValue(propertyStream, namedProperties, id, guid, 0x0040, PropertyType.Time, ToFileTime(time));
            }
        }

        /// <summary>
        /// Named counterpart of WriteBoolean. Only true registers the property and writes the
        /// 4-byte value 1, so false consumes no index.
        /// </summary>
        private static void WriteNamedBoolean(MemoryStream propertyStream, IList<NamedProperty> namedProperties, uint id, byte[] guid, bool value)
        {
            if (value)
            {
                WriteNamedValue(propertyStream, namedProperties, id, guid, 0x000B, PropertyType.Boolean, BitConverter.GetBytes(1));
            }
        }

        /// <summary>
        /// Null data returns before registering, so it takes no index. Otherwise the bytes go to a
        /// stream named from a tag with type code 0x0102, and the entry records their length with
        /// entry type Integer32.
        /// </summary>
        private static void WriteNamedBinary(DirectoryEntryList entries, MemoryStream propertyStream, IList<NamedProperty> namedProperties, uint id, byte[] guid, byte[] data)
        {
            if (data == null)
            {
                return;
            }

            uint tag = GetNamedPropertyTag(namedProperties, CreateNamedProperty(id, guid, NamedPropertyKind.Numeric), 0x0102);
            entries.Add(new Stream(GetNamedStreamName(tag), data));
            WriteSize(propertyStream, tag, PropertyType.Integer32, (uint)data.Length);
        }

        /// <summary>
        /// Registers a string-kind named property and writes its encoded bytes to a stream named
        /// from the tag, with a declared size that includes terminatorLength. The encoded buffer is
        /// returned so callers can write the same bytes under an ordinary tag. A null value returns
        /// null without touching the list.
        /// </summary>
        private byte[] WriteNamedString(DirectoryEntryList entries, MemoryStream propertyStream, IList<NamedProperty> namedProperties, uint id, byte[] guid, string value, int terminatorLength)
        {
            if (value == null)
            {
                return null;
            }

            uint tag = GetNamedPropertyTag(namedProperties, CreateNamedProperty(id, guid, NamedPropertyKind.String), stringType);
            byte[] buffer = encoding.GetBytes(value);
            entries.Add(new Stream(GetNamedStreamName(tag), buffer));
            WriteSize(propertyStream, tag, PropertyType.String8, (uint)(buffer.Length + terminatorLength));
            return buffer;
        }

        /// <summary>
        /// Registers a string-kind named property under multipleStringType and delegates to
        /// WriteMultipleStrings, with the stream name taken from the tag. Callers skip empty lists
        /// before calling, so this method always registers a list index.
        /// </summary>
        private void WriteNamedMultipleStrings(DirectoryEntryList entries, MemoryStream propertyStream, IList<NamedProperty> namedProperties, uint id, byte[] guid, IList<string> values)
        {
            uint tag = GetNamedPropertyTag(namedProperties, CreateNamedProperty(id, guid, NamedPropertyKind.String), multipleStringType);
            WriteMultipleStrings(entries, propertyStream, GetNamedStreamName(tag), tag, values);
        }
    }
}
