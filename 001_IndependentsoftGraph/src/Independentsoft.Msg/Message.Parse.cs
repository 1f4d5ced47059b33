/*
 * Reads one message out of a structured-storage directory and fills this object's fields from it.
 * The fixed property table is decoded first into a dictionary keyed by formatted property id.
 * Typed fields are then filled from that dictionary, from named properties resolved through
 * valueDictionary, and from standalone streams looked up by name. Code-page and store-support
 * values are read before any text, because they fix the encoding and the string type suffix that
 * later string lookups and decodes depend on. Recipient and attachment sub-storages are parsed
 * with the same table scheme, and an attachment holding a nested message storage recurses into a
 * new Message. Missing entries, null buffers and absent keys are skipped, so a field that is not
 * found keeps whatever value it had before Parse ran.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
    public partial class Message
    {
        /// <summary>
        /// Parses one message level. directoryEntryList holds the entries of the storage being
        /// read: either the file root or a nested message storage passed in from an attachment
        /// further down. valueDictionary maps keys built by NamedPropertyKey to the property-name
        /// strings used in this storage. It may be null, and then every named-property block is
        /// skipped. The method reads isEmbedded, encoding, stringTypeHex, multipleStringTypeHex and
        /// extendedProperties, and appends to recipients and attachments, without creating any of
        /// them. These must already be set up when Parse is called, or the first dereference
        /// throws.
        /// </summary>
        private void Parse(DirectoryEntryList directoryEntryList, IDictionary<string, string> valueDictionary)
        {
            // Property entries begin right after the table header. 24 bytes is the header length
            // kept when isEmbedded is true; the non-embedded branch below raises it to 32.
            int propertyIndex = 24;
            // The dictionary is replaced on every call, so a second Parse on the same object
            // discards properties read before. Its keys are the formatted ids built inside the
            // entry loop below. Every fixed-key and named-property lookup in the rest of the
            // method must rebuild exactly that string to find a value.
            properties = new Dictionary<string, MessageProperty>();
            // The property table stream is fetched by its fixed name, and a null result is treated
            // as an absent table. In that case the header counts stay zero, the entry loop does
            // not run, and the recipient and attachment loops at the end of the method run no
            // iterations.
            Stream propertyStorage = (Stream)directoryEntryList[atj.qum(31832)];

            // Both counts start at zero so that a storage without a property table yields no
            // recipients and no attachments. They are unsigned because they are read directly as
            // 32-bit unsigned words from the header.
            UInt32 recipientCount = 0;
            UInt32 attachmentCount = 0;
            if (propertyStorage != null)
            {
                // Header words are read with BitConverter in the host's byte order at offsets 0,
                // 4, 8, 12, 16 and 20. The buffer must therefore hold at least 24 bytes, or
                // BitConverter throws before any entry is read.
                UInt32 reserved1 = BitConverter.ToUInt32(propertyStorage.Buffer, 0);
                UInt32 reserved2 = BitConverter.ToUInt32(propertyStorage.Buffer, 4);
                UInt32 nextRecipientId = BitConverter.ToUInt32(propertyStorage.Buffer, 8);
                UInt32 nextAttachmentId = BitConverter.ToUInt32(propertyStorage.Buffer, 12);
                // These two counts drive the loops at the end of Parse. recipientCount sets how
                // many recipient storage names are tried. attachmentCount sets how many attachment
                // storage names are tried, although the attachment loop can raise it when storages
                // are missing.
                recipientCount = BitConverter.ToUInt32(propertyStorage.Buffer, 16);
                attachmentCount = BitConverter.ToUInt32(propertyStorage.Buffer, 20);
            }

            // A top-level table carries eight more header bytes than an embedded one, so its
            // entries start at offset 32 instead of 24. Choosing the wrong offset would shift
            // every following 16-byte entry by half an entry and misread every id and size.
            if (isEmbedded == false)
            {
                if (propertyStorage != null)
                {
                    UInt32 reserved3 = BitConverter.ToUInt32(propertyStorage.Buffer, 24);
                    UInt32 reserved4 = BitConverter.ToUInt32(propertyStorage.Buffer, 28);
                }

                propertyIndex = 32;
            }

            if (propertyStorage != null)
            {
                if (propertyStorage.Buffer != null)
                {
                    // Walks fixed 16-byte entries from the header end. The bound Length - 16 stops
                    // before a trailing partial entry. For example, a 70-byte top-level table
                    // gives a bound of 54, so i takes 32 and 48 only; 64 is skipped because that
                    // entry would need bytes up to 79.
                    for (int i = propertyIndex; i <= propertyStorage.Buffer.Length - 16; i += 16)
                    {
                        byte[] contentBuffer = new byte[16];
                        // Each entry is copied into its own 16-byte array because MessageProperty
                        // is built from exactly one entry's bytes. The shared table buffer is left
                        // untouched.
                        System.Array.Copy((Array)propertyStorage.Buffer, i, (Array)contentBuffer, 0, 16);
                        MessageProperty messageProperty = new MessageProperty(contentBuffer);

                        // A positive Size marks a value kept outside the entry in its own stream.
                        // That stream's name is atj.qum(31840) followed by the formatted id. When
                        // the stream is missing, has a null buffer, or is empty, Value is not
                        // replaced here.
                        if (messageProperty.Size > 0)
                        {
                            string streamName = atj.qum(31840) + string.Format(atj.qum(31863), messageProperty.Id);
                            Stream propertyStream = (Stream)directoryEntryList[streamName];
                            if (propertyStream != null)
                            {
                                if (propertyStream.Buffer != null)
                                {
                                    if (propertyStream.Buffer.Length > 0)
                                    {
                                        // The stream is copied into a fresh array sized to the
                                        // stream itself. Value's length is therefore the stream
                                        // length, which need not equal Size; the multi-valued
                                        // readers further down use Size, not Value.Length, to
                                        // count elements.
                                        messageProperty.Value = new byte[propertyStream.Buffer.Length];
                                        System.Array.Copy((Array)propertyStream.Buffer, 0, (Array)messageProperty.Value, 0, messageProperty.Value.Length);
                                    }
                                }
                            }
                        }

                        // The key uses the same format string as the stream-name suffix above.
                        // Lookups elsewhere in Parse only find this property when they produce
                        // exactly this string, either from a fixed atj.qum key or from a mapped
                        // name plus a type suffix.
                        string key = string.Format(atj.qum(31863), messageProperty.Id);
                        try
                        {
                            // When two entries format to the same key, Add throws
                            // ArgumentException and the empty catch swallows it. The first entry
                            // read for a key therefore wins, and later duplicates are dropped
                            // without affecting the rest of the table.
                            properties.Add(key, messageProperty);
                        }
                        catch (ArgumentException) { }
                    }
                }
            }

            // The first four bytes of the value under this fixed key are stored in
            // internetCodePage. The field is only assigned when both the property and its value
            // exist, so an absent property leaves any earlier value in place for the encoding
            // choice below.
            MessageProperty propertyCodePage = properties.ContainsKey(atj.qum(31756)) ? properties[atj.qum(31756)] : null;
            if (propertyCodePage != null)
            {
                if (propertyCodePage.Value != null)
                {
                    internetCodePage = BitConverter.ToUInt32(propertyCodePage.Value, 0);
                }
            }

            // The value under this key is stored in messageCodePage, which the selection below
            // checks first. As with the previous block, at least four bytes are needed, and a
            // missing property leaves the field as it was.
            MessageProperty propertyInternetCodePage = properties.ContainsKey(atj.qum(31751)) ? properties[atj.qum(31751)] : null;
            if (propertyInternetCodePage != null)
            {
                if (propertyInternetCodePage.Value != null)
                {
                    messageCodePage = BitConverter.ToUInt32(propertyInternetCodePage.Value, 0);
                }
            }

            // Chooses the encoding used for most later string decoding: messageCodePage when
            // positive, otherwise internetCodePage. GetEncoding throws for code pages the runtime
            // cannot supply, and the empty catch then keeps encoding unchanged. For example,
            // messageCodePage 0 with internetCodePage 1252 selects code page 1252. If neither is
            // positive, encoding keeps the value it had on entry.
            if (messageCodePage > 0)
            {
                try
                {
                    encoding = System.Text.Encoding.GetEncoding((int)messageCodePage);
                }
                catch { }
            }
            else if (internetCodePage > 0)
            {
                try
                {
                    encoding = System.Text.Encoding.GetEncoding((int)internetCodePage);
                }
                catch { }
            }

            // Store support bits are first converted to storeSupportMasks. The raw word is then
            // tested separately, because one bit changes how every later string is found and
            // decoded.
            MessageProperty propertyStoreSupportMask = properties.ContainsKey(atj.qum(31774)) ? properties[atj.qum(31774)] : null;
            if (propertyStoreSupportMask != null)
            {
                if (propertyStoreSupportMask.Value != null)
                {
                    UInt32 supportMask = BitConverter.ToUInt32(propertyStoreSupportMask.Value, 0);

                    storeSupportMasks = Conversion.ToStoreSupportMasks(supportMask);

                    // When bit 0x40000 (262144) is set, the parse switches to Unicode. encoding
                    // becomes UTF-16 little-endian, and the string and multi-string type suffixes
                    // and codes change, so every later name built from stringTypeHex or
                    // multipleStringTypeHex refers to different streams. This runs after the
                    // code-page choice and overrides it: a mask of 0x40001 still selects Unicode
                    // even when messageCodePage was set.
                    if ((supportMask & 262144) == 262144)
                    {
                        encoding = Encoding.Unicode;
                        stringTypeHex = atj.qum(31761);
                        // The numeric codes are set alongside their suffix strings. 4127 is
                        // 0x101F, which is 0x1F plus 0x1000.
                        stringType = 0x1F;
                        multipleStringTypeHex = atj.qum(31788);
                        multipleStringType = 4127;
                    }
                }
            }

            // byteLength is the number of bytes the string atj.qum(31787) takes in the final
            // encoding, measured after the Unicode switch so it matches how strings are stored.
            // The multi-valued string readers below drop this many bytes from the end of each
            // element stream. With byteLength b, an element stream of n bytes decodes only its
            // first n - b bytes.
            int byteLength = encoding.GetBytes(atj.qum(31787)).Length;

            // Builds creationTime from an eight-byte value. The low and high 32-bit halves form a
            // count of 100-nanosecond ticks since 1 January 1601, and DateTime ticks are the same
            // size, so adding the count to that date gives the UTC instant. ToLocalTime then
            // converts it, since a base date of Unspecified kind is treated as UTC. The value must
            // hold at least eight bytes or BitConverter throws.
            MessageProperty propertyCreationTime = properties.ContainsKey(atj.qum(31781)) ? properties[atj.qum(31781)] : null;
            if (propertyCreationTime != null)
            {
                if (propertyCreationTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyCreationTime.Value, 0);
                    // high is held in a 64-bit variable and cast to long before shifting. A shift
                    // of a 32-bit value by 32 would leave it unchanged instead of moving it into
                    // the upper word.
                    UInt64 high = BitConverter.ToUInt32(propertyCreationTime.Value, 4);

                    // A zero high word is treated as no date and leaves the field untouched. This
                    // also skips genuine times within the first 2^32 ticks after 1601, which is
                    // roughly the first 7 minutes 9.5 seconds.
                    if (high > 0)
                    {
                        // Worked example: low 0 and high 1 give 4294967296 ticks, which is
                        // 00:07:09.4967296 on 1 January 1601 UTC before local conversion. A high
                        // word of 0x80000000 or more makes the shifted long negative, which moves
                        // the date before 1601 or beyond DateTime's range.
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            // AddTicks throws ArgumentOutOfRangeException when the sum falls
                            // outside DateTime's range. The catch keeps one bad timestamp from
                            // failing the whole parse and leaves the field unchanged.
                            creationTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // Uses the same tick conversion as creationTime for another fixed key, writing
            // lastModificationTime. Each date block builds its own base date and has its own
            // catch, so an out-of-range value here does not stop the blocks after it.
            MessageProperty propertyLastModificationTime = properties.ContainsKey(atj.qum(31804)) ? properties[atj.qum(31804)] : null;
            if (propertyLastModificationTime != null)
            {
                if (propertyLastModificationTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyLastModificationTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyLastModificationTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            lastModificationTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // The converted date from this fixed key is stored in messageDeliveryTime. The same
            // zero-high-word rule applies: a value below 2^32 ticks leaves the field unset.
            MessageProperty propertyClientSubmitTime = properties.ContainsKey(atj.qum(31799)) ? properties[atj.qum(31799)] : null;
            if (propertyClientSubmitTime != null)
            {
                if (propertyClientSubmitTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyClientSubmitTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyClientSubmitTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            messageDeliveryTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // The converted date from this key goes to clientSubmitTime. As in the other date
            // blocks, values shorter than eight bytes make BitConverter throw, and this is not
            // caught.
            MessageProperty propertyDeliveryTime = properties.ContainsKey(atj.qum(32206)) ? properties[atj.qum(32206)] : null;
            if (propertyDeliveryTime != null)
            {
                if (propertyDeliveryTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyDeliveryTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyDeliveryTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            clientSubmitTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // The converted date from this key goes to deferredDeliveryTime. For example, a stored
            // value with high word 0 and any low word leaves deferredDeliveryTime at its earlier
            // value.
            MessageProperty propertyReceiveTime = properties.ContainsKey(atj.qum(32193)) ? properties[atj.qum(32193)] : null;
            if (propertyReceiveTime != null)
            {
                if (propertyReceiveTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyReceiveTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyReceiveTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            deferredDeliveryTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // The converted date from this key goes to providerSubmitTime, using the same
            // 1601-based tick arithmetic and the same silent skip for out-of-range results.
            MessageProperty propertyLastModicationTime = properties.ContainsKey(atj.qum(32216)) ? properties[atj.qum(32216)] : null;
            if (propertyLastModicationTime != null)
            {
                if (propertyLastModicationTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyLastModicationTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyLastModicationTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            providerSubmitTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // The converted date from this key goes to reportTime. Keys in this region are fixed
            // atj.qum ids, not named properties, so they are found whether or not valueDictionary
            // was supplied.
            MessageProperty propertyRecordModificationTime = properties.ContainsKey(atj.qum(32211)) ? properties[atj.qum(32211)] : null;
            if (propertyRecordModificationTime != null)
            {
                if (propertyRecordModificationTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyRecordModificationTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyRecordModificationTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            reportTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // The converted date from this key goes to lastVerbExecutionTime; this is the last
            // fixed-key timestamp before the numeric and flag properties.
            MessageProperty propertyStartDate = properties.ContainsKey(atj.qum(32234)) ? properties[atj.qum(32234)] : null;
            if (propertyStartDate != null)
            {
                if (propertyStartDate.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyStartDate.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyStartDate.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            lastVerbExecutionTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // The first four bytes under this key are stored unchanged in iconIndex. No conversion
            // or range check is applied, so any 32-bit value is accepted.
            MessageProperty propertyEndDate = properties.ContainsKey(atj.qum(32253)) ? properties[atj.qum(32253)] : null;
            if (propertyEndDate != null)
            {
                if (propertyEndDate.Value != null)
                {
                    iconIndex = BitConverter.ToUInt32(propertyEndDate.Value, 0);
                }
            }

            // The first four bytes under this key are stored in size as an unsigned count. A value
            // shorter than four bytes makes BitConverter throw.
            MessageProperty propertyMessageSize = properties.ContainsKey(atj.qum(32244)) ? properties[atj.qum(32244)] : null;
            if (propertyMessageSize != null)
            {
                if (propertyMessageSize.Value != null)
                {
                    size = BitConverter.ToUInt32(propertyMessageSize.Value, 0);
                }
            }

            // The 32-bit word under this key is mapped to messageFlags through
            // Conversion.ToMessageFlagMasks, which decides how individual bits are represented.
            MessageProperty propertyMessageFlags = properties.ContainsKey(atj.qum(32143)) ? properties[atj.qum(32143)] : null;
            if (propertyMessageFlags != null)
            {
                if (propertyMessageFlags.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyMessageFlags.Value, 0);
                    messageFlags = Conversion.ToMessageFlagMasks(flags);
                }
            }

            // Flag properties are read as 16-bit values, and any nonzero value sets isHidden to
            // true. A zero value never resets the field to false, so it keeps whatever it held
            // before Parse; the value needs at least two bytes.
            MessageProperty propertyIsHidden = properties.ContainsKey(atj.qum(32134)) ? properties[atj.qum(32134)] : null;
            if (propertyIsHidden != null)
            {
                if (propertyIsHidden.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyIsHidden.Value, 0) > 0)
                    {
                        isHidden = true;
                    }
                }
            }

            // A nonzero 16-bit value under this key sets isReadOnly. As with the other flags, zero
            // leaves the field as it was rather than clearing it.
            MessageProperty propertyIsRead = properties.ContainsKey(atj.qum(32153)) ? properties[atj.qum(32153)] : null;
            if (propertyIsRead != null)
            {
                if (propertyIsRead.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyIsRead.Value, 0) > 0)
                    {
                        isReadOnly = true;
                    }
                }
            }

            // A nonzero 16-bit value under this key sets isSystem, following the same set-only
            // rule.
            MessageProperty propertyHasRead = properties.ContainsKey(atj.qum(32144)) ? properties[atj.qum(32144)] : null;
            if (propertyHasRead != null)
            {
                if (propertyHasRead.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyHasRead.Value, 0) > 0)
                    {
                        isSystem = true;
                    }
                }
            }

            // A nonzero 16-bit value under this key sets disableFullFidelity. Only the low two
            // bytes are read, so higher bytes of a longer value have no effect.
            MessageProperty propertyHasAttachments = properties.ContainsKey(atj.qum(32171)) ? properties[atj.qum(32171)] : null;
            if (propertyHasAttachments != null)
            {
                if (propertyHasAttachments.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyHasAttachments.Value, 0) > 0)
                    {
                        disableFullFidelity = true;
                    }
                }
            }

            // A nonzero 16-bit value under this key sets hasAttachment. The recipient and
            // attachment storages read later do not change this field.
            MessageProperty propertyRtfInSync = properties.ContainsKey(atj.qum(32162)) ? properties[atj.qum(32162)] : null;
            if (propertyRtfInSync != null)
            {
                if (propertyRtfInSync.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyRtfInSync.Value, 0) > 0)
                    {
                        hasAttachment = true;
                    }
                }
            }

            // A nonzero 16-bit value under this key sets rtfInSync. The compressed RTF body stream
            // read further down is stored independently of this flag.
            MessageProperty propertyIsConversationIndexTrackingEnabled = properties.ContainsKey(atj.qum(32181)) ? properties[atj.qum(32181)] : null;
            if (propertyIsConversationIndexTrackingEnabled != null)
            {
                if (propertyIsConversationIndexTrackingEnabled.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyIsConversationIndexTrackingEnabled.Value, 0) > 0)
                    {
                        rtfInSync = true;
                    }
                }
            }

            // A nonzero 16-bit value under this key sets readReceiptRequested, following the
            // set-only rule.
            MessageProperty propertyFlagStatus = properties.ContainsKey(atj.qum(32076)) ? properties[atj.qum(32076)] : null;
            if (propertyFlagStatus != null)
            {
                if (propertyFlagStatus.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyFlagStatus.Value, 0) > 0)
                    {
                        readReceiptRequested = true;
                    }
                }
            }

            // A nonzero 16-bit value under this key sets deliveryReportRequested, following the
            // set-only rule.
            MessageProperty propertyIconIndex = properties.ContainsKey(atj.qum(32071)) ? properties[atj.qum(32071)] : null;
            if (propertyIconIndex != null)
            {
                if (propertyIconIndex.Value != null)
                {
                    if (BitConverter.ToUInt16(propertyIconIndex.Value, 0) > 0)
                    {
                        deliveryReportRequested = true;
                    }
                }
            }

            // The 32-bit word under this key is passed to Conversion.ToImportance, and the result
            // is stored in importance.
            MessageProperty propertyBccAddressType = properties.ContainsKey(atj.qum(32094)) ? properties[atj.qum(32094)] : null;
            if (propertyBccAddressType != null)
            {
                if (propertyBccAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyBccAddressType.Value, 0);
                    importance = Conversion.ToImportance(flags);
                }
            }

            // The 32-bit word under this key is passed to Conversion.ToPriority, and the result is
            // stored in priority.
            MessageProperty propertyCcAddressType = properties.ContainsKey(atj.qum(32081)) ? properties[atj.qum(32081)] : null;
            if (propertyCcAddressType != null)
            {
                if (propertyCcAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyCcAddressType.Value, 0);
                    priority = Conversion.ToPriority(flags);
                }
            }

            // The 32-bit word under this key is passed to Conversion.ToSensitivity, and the result
            // is stored in sensitivity.
            MessageProperty propertyReceivedByAddressType = properties.ContainsKey(atj.qum(32104)) ? properties[atj.qum(32104)] : null;
            if (propertyReceivedByAddressType != null)
            {
                if (propertyReceivedByAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyReceivedByAddressType.Value, 0);
                    sensitivity = Conversion.ToSensitivity(flags);
                }
            }

            // The 32-bit word under this key is passed to Conversion.ToLastVerbExecuted, and the
            // result is stored in lastVerbExecuted.
            MessageProperty propertyReceivedRepresentingAddressType = properties.ContainsKey(atj.qum(32099)) ? properties[atj.qum(32099)] : null;
            if (propertyReceivedRepresentingAddressType != null)
            {
                if (propertyReceivedRepresentingAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyReceivedRepresentingAddressType.Value, 0);
                    lastVerbExecuted = Conversion.ToLastVerbExecuted(flags);
                }
            }

            // The 32-bit word under this key is passed to Conversion.ToFlagStatus, and the result
            // is stored in flagStatus.
            MessageProperty propertyReplyRecipientAddressType = properties.ContainsKey(atj.qum(32122)) ? properties[atj.qum(32122)] : null;
            if (propertyReplyRecipientAddressType != null)
            {
                if (propertyReplyRecipientAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyReplyRecipientAddressType.Value, 0);
                    flagStatus = Conversion.ToFlagStatus(flags);
                }
            }

            // The 32-bit word under this key is passed to Conversion.ToFlagIcon, and the result is
            // stored in flagIcon.
            MessageProperty propertyRecipientType = properties.ContainsKey(atj.qum(32013)) ? properties[atj.qum(32013)] : null;
            if (propertyRecipientType != null)
            {
                if (propertyRecipientType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyRecipientType.Value, 0);
                    flagIcon = Conversion.ToFlagIcon(flags);
                }
            }

            // The object-type key read here is read again inside each recipient and attachment
            // storage, so the same id yields objectType at three levels.
            MessageProperty propertyObjectType = properties.ContainsKey(atj.qum(32004)) ? properties[atj.qum(32004)] : null;
            if (propertyObjectType != null)
            {
                if (propertyObjectType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyObjectType.Value, 0);
                    objectType = Conversion.ToObjectType(flags);
                }
            }

            // Named properties from here on resolve in two steps. NamedPropertyKey turns an id or
            // name plus a property set into a lookup key. valueDictionary maps that key to the
            // name used in this storage, and appending a type suffix gives the key into
            // properties. outlookVersion is decoded over the whole value, so any trailing bytes,
            // including zeros, become characters of the string.
            string propertyTagToFind = NamedPropertyKey.FromId(0x8554, StandardPropertySet.Common);

            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                outlookVersion = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // This lookup appends the constant atj.qum(32031) instead of stringTypeHex. Its suffix
            // does not change with the Unicode switch. The value is read as a 32-bit unsigned
            // integer into outlookInternalVersion.
            propertyTagToFind = NamedPropertyKey.FromId(0x8552, StandardPropertySet.Common);

            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                outlookInternalVersion = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Date-valued named properties append atj.qum(32026) and then use the same 1601-based
            // tick conversion as the fixed-key dates. The result of this lookup goes to
            // commonStartTime.
            propertyTagToFind = NamedPropertyKey.FromId(0x8516, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        commonStartTime = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Same date suffix and conversion, writing commonEndTime. A valueDictionary entry that
            // maps to a name with no matching property leaves the field unchanged.
            propertyTagToFind = NamedPropertyKey.FromId(0x8517, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        commonEndTime = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Same date suffix and conversion, writing flagDueBy.
            propertyTagToFind = NamedPropertyKey.FromId(0x8560, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        flagDueBy = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Reads a multi-valued string list. The property's Size divided by 4 gives the element
            // count; for example, Size 12 means elements 0, 1 and 2. Each element is a separate
            // stream named atj.qum(31840), then the property name, then atj.qum(32017), then the
            // formatted index. companies is replaced with a new list only when the property
            // exists.
            propertyTagToFind = NamedPropertyKey.FromId(0x8539, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += multipleStringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint count = property.Size / 4;

                                companies = new List<string>();

                                // Missing element streams, or streams with null buffers, are
                                // skipped without leaving a placeholder. The list can therefore
                                // hold fewer items than Size/4, and its indexes need not match the
                                // stream indexes.
                                for (int i = 0; i < count; i++)
                                {
                                    string streamName = atj.qum(31840) + propertyName + atj.qum(32017) + string.Format(atj.qum(31863), i);
                                    Stream stream = (Stream)directoryEntryList[streamName];

                                    if (stream != null)
                                    {
                                        if (stream.Buffer != null)
                                        {
                                            // Each element is decoded without its last byteLength
                                            // bytes. With byteLength b, a 12-byte stream yields
                                            // the string decoded from its first 12 - b bytes.
                                            companies.Add(encoding.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Same multi-string layout, filling contacts. The element stream names reuse the full
            // suffixed property name, so the Unicode switch also changes which element streams are
            // read.
            propertyTagToFind = NamedPropertyKey.FromId(0x853A, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += multipleStringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint count = property.Size / 4;

                                contacts = new List<string>();

                                for (int i = 0; i < count; i++)
                                {
                                    string streamName = atj.qum(31840) + propertyName + atj.qum(32017) + string.Format(atj.qum(31863), i);
                                    Stream stream = (Stream)directoryEntryList[streamName];

                                    if (stream != null)
                                    {
                                        if (stream.Buffer != null)
                                        {
                                            contacts.Add(encoding.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // This key is built from a name in the PublicStrings set rather than a numeric id. The
            // name comes from atj.qum(32019) and must match the one used when valueDictionary was
            // built. The multi-string reading that follows fills categories.
            propertyTagToFind = NamedPropertyKey.FromName(atj.qum(32019), StandardPropertySet.PublicStrings);

            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += multipleStringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint count = property.Size / 4;

                                categories = new List<string>();

                                for (int i = 0; i < count; i++)
                                {
                                    string streamName = atj.qum(31840) + propertyName + atj.qum(32017) + string.Format(atj.qum(31863), i);

                                    Stream stream = (Stream)directoryEntryList[streamName];

                                    // Unlike the two lists above, this loop checks the stream
                                    // length against byteLength before decoding.
                                    int trailingLength = byteLength;

                                    if (stream != null)
                                    {
                                        if (stream.Buffer != null)
                                        {
                                            // A stream shorter than byteLength adds nothing. A
                                            // stream of exactly byteLength bytes adds an empty
                                            // string.
                                            if (stream.Buffer.Length >= trailingLength)
                                            {
                                                categories.Add(encoding.GetString(stream.Buffer, 0, stream.Buffer.Length - trailingLength));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // String named properties append stringTypeHex, so after the Unicode switch they look
            // for the Unicode form of the property. The value is decoded over its full length into
            // billingInformation.
            propertyTagToFind = NamedPropertyKey.FromId(0x8535, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                billingInformation = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Same string lookup, decoding the value into mileage. No length trimming is applied
            // here, unlike the multi-valued readers.
            propertyTagToFind = NamedPropertyKey.FromId(0x8534, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                mileage = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Same string lookup, decoding the value into internetAccountName.
            propertyTagToFind = NamedPropertyKey.FromId(0x8580, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                internetAccountName = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Same string lookup, decoding the value into reminderSoundFile.
            propertyTagToFind = NamedPropertyKey.FromId(0x851F, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                reminderSoundFile = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Boolean named properties append atj.qum(32042) and read a 16-bit value. A nonzero
            // value sets isPrivate; zero leaves the field unchanged.
            propertyTagToFind = NamedPropertyKey.FromId(0x8506, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    isPrivate = true;
                                }
                            }
                        }
                    }
                }
            }

            // Same boolean suffix and set-only rule, writing reminderOverrideDefault.
            propertyTagToFind = NamedPropertyKey.FromId(0x851C, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    reminderOverrideDefault = true;
                                }
                            }
                        }
                    }
                }
            }

            // Same boolean suffix and set-only rule, writing reminderPlaySound.
            propertyTagToFind = NamedPropertyKey.FromId(0x851E, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    reminderPlaySound = true;
                                }
                            }
                        }
                    }
                }
            }

            // A date named property from the Appointment set, converted with the same tick
            // arithmetic into appointmentStartTime.
            propertyTagToFind = NamedPropertyKey.FromId(0x820D, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        appointmentStartTime = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Same conversion, writing appointmentEndTime. A start and end time are not checked
            // against each other, so any order is accepted.
            propertyTagToFind = NamedPropertyKey.FromId(0x820E, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        appointmentEndTime = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // A string from the Appointment set, decoded into location with the current encoding.
            propertyTagToFind = NamedPropertyKey.FromId(0x8208, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                location = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // This key's property set is given as a raw 16-byte array instead of a
            // StandardPropertySet member. The same bytes are used again further down for
            // globalObjectId. The string value found goes into appointmentMessageClass.
            propertyTagToFind = NamedPropertyKey.FromId(0x24, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                appointmentMessageClass = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // A string from the Appointment set, decoded into timeZone. It is kept as text and not
            // parsed into a time-zone object.
            propertyTagToFind = NamedPropertyKey.FromId(0x8234, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                timeZone = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // A string from the Appointment set, decoded into recurrencePatternDescription.
            propertyTagToFind = NamedPropertyKey.FromId(0x8232, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                recurrencePatternDescription = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Binary named properties append atj.qum(32033). The bytes found here are handed whole
            // to the RecurrencePattern constructor, which does its own decoding.
            propertyTagToFind = NamedPropertyKey.FromId(0x8216, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                recurrencePattern = new RecurrencePattern(property.Value);
                            }
                        }
                    }
                }
            }

            // The Task set can also supply a recurrence pattern. Because this block runs after the
            // appointment block, a task value replaces an appointment value when both exist.
            propertyTagToFind = NamedPropertyKey.FromId(0x8116, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                recurrencePattern = new RecurrencePattern(property.Value);
                            }
                        }
                    }
                }
            }

            // 32-bit values from the Appointment set use the atj.qum(32031) suffix. This one is
            // mapped through Conversion.ToBusyStatus into busyStatus.
            propertyTagToFind = NamedPropertyKey.FromId(0x8205, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 flags = BitConverter.ToUInt32(property.Value, 0);
                                busyStatus = Conversion.ToBusyStatus(flags);
                            }
                        }
                    }
                }
            }

            // Same integer suffix, mapped through Conversion.ToMeetingStatus into meetingStatus.
            propertyTagToFind = NamedPropertyKey.FromId(0x8217, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 flags = BitConverter.ToUInt32(property.Value, 0);
                                meetingStatus = Conversion.ToMeetingStatus(flags);
                            }
                        }
                    }
                }
            }

            // Same integer suffix, mapped through Conversion.ToResponseStatus into responseStatus.
            propertyTagToFind = NamedPropertyKey.FromId(0x8218, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 flags = BitConverter.ToUInt32(property.Value, 0);
                                responseStatus = Conversion.ToResponseStatus(flags);
                            }
                        }
                    }
                }
            }

            // Same integer suffix, mapped through Conversion.ToRecurrenceType into recurrenceType.
            propertyTagToFind = NamedPropertyKey.FromId(0x8231, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 flags = BitConverter.ToUInt32(property.Value, 0);
                                recurrenceType = Conversion.ToRecurrenceType(flags);
                            }
                        }
                    }
                }
            }

            // Uses the same raw 16-byte set as appointmentMessageClass, with id 3 and the binary
            // suffix. globalObjectId takes the property's Value array itself rather than a copy
            // made here.
            propertyTagToFind = NamedPropertyKey.FromId(0x3, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                globalObjectId = property.Value;
                            }
                        }
                    }
                }
            }

            // Read as a signed 32-bit integer into label. Most other integer fields in this method
            // are read unsigned, so a stored 0xFFFFFFFF becomes -1 here.
            propertyTagToFind = NamedPropertyKey.FromId(0x8214, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                label = BitConverter.ToInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Read as an unsigned 32-bit integer into duration, with no unit conversion applied.
            propertyTagToFind = NamedPropertyKey.FromId(0x8213, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                duration = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // A string from the Task set, decoded into owner.
            propertyTagToFind = NamedPropertyKey.FromId(0x811F, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                owner = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // A string from the Task set, decoded into taskAssigner.
            propertyTagToFind = NamedPropertyKey.FromId(0x8121, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                taskAssigner = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Uses suffix atj.qum(32060) and reads an eight-byte double, which is then scaled by
            // 100. For example, a stored 0.25 gives percentComplete 25 and a stored 1.0 gives 100.
            // The value must hold at least eight bytes.
            propertyTagToFind = NamedPropertyKey.FromId(0x8102, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32060);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                percentComplete = BitConverter.ToDouble(property.Value, 0);
                                percentComplete *= 100;
                            }
                        }
                    }
                }
            }

            // Unsigned 32-bit Task-set value stored as-is in taskActualEffort.
            propertyTagToFind = NamedPropertyKey.FromId(0x8110, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                taskActualEffort = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Unsigned 32-bit Task-set value stored as-is in taskEstimatedEffort.
            propertyTagToFind = NamedPropertyKey.FromId(0x8111, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                taskEstimatedEffort = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Task-set boolean; a nonzero 16-bit value sets isTeamTask.
            propertyTagToFind = NamedPropertyKey.FromId(0x8103, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    isTeamTask = true;
                                }
                            }
                        }
                    }
                }
            }

            // Task-set boolean; a nonzero 16-bit value sets isTaskComplete. It is not compared
            // with taskStatus or percentComplete.
            propertyTagToFind = NamedPropertyKey.FromId(0x811C, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    isTaskComplete = true;
                                }
                            }
                        }
                    }
                }
            }

            // Appointment-set boolean; a nonzero 16-bit value sets isRecurring. It is set
            // independently of whether a recurrencePattern was found above.
            propertyTagToFind = NamedPropertyKey.FromId(0x8223, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    isRecurring = true;
                                }
                            }
                        }
                    }
                }
            }

            // Appointment-set boolean; a nonzero 16-bit value sets isAllDayEvent.
            propertyTagToFind = NamedPropertyKey.FromId(0x8215, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    isAllDayEvent = true;
                                }
                            }
                        }
                    }
                }
            }

            // Common-set boolean; a nonzero 16-bit value sets isReminderSet.
            propertyTagToFind = NamedPropertyKey.FromId(0x8503, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    isReminderSet = true;
                                }
                            }
                        }
                    }
                }
            }

            // Common-set date converted into reminderTime with the 1601-based tick arithmetic.
            propertyTagToFind = NamedPropertyKey.FromId(0x8502, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        reminderTime = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Unsigned 32-bit Common-set value stored in reminderMinutesBeforeStart. It is not
            // combined with reminderTime here.
            propertyTagToFind = NamedPropertyKey.FromId(0x8501, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                reminderMinutesBeforeStart = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Task-set date converted into taskStartDate.
            propertyTagToFind = NamedPropertyKey.FromId(0x8104, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        taskStartDate = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Task-set date converted into taskDueDate.
            propertyTagToFind = NamedPropertyKey.FromId(0x8105, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        taskDueDate = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Task-set date converted into taskDateCompleted.
            propertyTagToFind = NamedPropertyKey.FromId(0x810F, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        taskDateCompleted = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Task-set integer mapped through Conversion.ToTaskStatus into taskStatus.
            propertyTagToFind = NamedPropertyKey.FromId(0x8101, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint flags = BitConverter.ToUInt32(property.Value, 0);
                                taskStatus = Conversion.ToTaskStatus(flags);
                            }
                        }
                    }
                }
            }

            // Task-set integer mapped through Conversion.ToTaskOwnership into taskOwnership.
            propertyTagToFind = NamedPropertyKey.FromId(0x8129, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint flags = BitConverter.ToUInt32(property.Value, 0);
                                taskOwnership = Conversion.ToTaskOwnership(flags);
                            }
                        }
                    }
                }
            }

            // Task-set integer mapped through Conversion.ToTaskDelegationState into
            // taskDelegationState.
            propertyTagToFind = NamedPropertyKey.FromId(0x812A, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint flags = BitConverter.ToUInt32(property.Value, 0);
                                taskDelegationState = Conversion.ToTaskDelegationState(flags);
                            }
                        }
                    }
                }
            }

            // Note-set unsigned integers give the note's geometry. This one is stored in noteTop,
            // and the three blocks after it fill noteLeft, noteHeight and noteWidth in the same
            // way.
            propertyTagToFind = NamedPropertyKey.FromId(0x8B05, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                noteTop = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Note-set value stored in noteLeft.
            propertyTagToFind = NamedPropertyKey.FromId(0x8B04, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                noteLeft = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Note-set value stored in noteHeight.
            propertyTagToFind = NamedPropertyKey.FromId(0x8B03, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                noteHeight = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Note-set value stored in noteWidth.
            propertyTagToFind = NamedPropertyKey.FromId(0x8B02, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                noteWidth = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Note-set integer passed through Conversion.ToNoteColor into noteColor. As with the
            // other integer reads, at least four bytes are needed.
            propertyTagToFind = NamedPropertyKey.FromId(0x8B00, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                noteColor = Conversion.ToNoteColor(BitConverter.ToUInt32(property.Value, 0));
                            }
                        }
                    }
                }
            }

            // Journal-set date converted into journalStartTime.
            propertyTagToFind = NamedPropertyKey.FromId(0x8706, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        journalStartTime = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Journal-set date converted into journalEndTime.
            propertyTagToFind = NamedPropertyKey.FromId(0x8708, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 low = BitConverter.ToUInt32(property.Value, 0);
                                UInt64 high = BitConverter.ToUInt32(property.Value, 4);

                                if (high > 0)
                                {
                                    long fileTime = low + ((long)high << 32);
                                    DateTime returnDate = new DateTime(1601, 1, 1);
                                    try
                                    {
                                        journalEndTime = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            // Journal-set string decoded into journalType.
            propertyTagToFind = NamedPropertyKey.FromId(0x8700, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                journalType = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Journal-set string decoded into journalTypeDescription.
            propertyTagToFind = NamedPropertyKey.FromId(0x8712, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                journalTypeDescription = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Unsigned 32-bit Journal-set value stored in journalDuration. It is not derived from
            // the start and end times.
            propertyTagToFind = NamedPropertyKey.FromId(0x8707, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                journalDuration = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            // Returns to fixed keys that do not go through valueDictionary. The date under this
            // key goes through the same tick conversion into birthday, which is also converted to
            // local time.
            MessageProperty replyRequestTime = properties.ContainsKey(atj.qum(32059)) ? properties[atj.qum(32059)] : null;
            if (replyRequestTime != null)
            {
                if (replyRequestTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(replyRequestTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(replyRequestTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            birthday = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // Multi-valued strings under a fixed key. The dictionary key is atj.qum(32050) plus
            // multipleStringTypeHex, while the element streams use the separate prefix
            // atj.qum(32457) plus that same suffix. The count is again Size/4, and children is
            // replaced only when the property exists.
            MessageProperty propertyReceivedByAddress = properties.ContainsKey(atj.qum(32050) + multipleStringTypeHex) ? properties[atj.qum(32050) + multipleStringTypeHex] : null;
            if (propertyReceivedByAddress != null)
            {
                if (propertyReceivedByAddress.Value != null)
                {
                    uint streamCount = propertyReceivedByAddress.Size / 4;

                    children = new List<string>();

                    for (int i = 0; i < streamCount; i++)
                    {
                        string streamName = atj.qum(32457) + multipleStringTypeHex + atj.qum(32017) + string.Format(atj.qum(31863), i);

                        Stream stream = (Stream)directoryEntryList[streamName];

                        if (stream != null)
                        {
                            if (stream.Buffer != null)
                            {
                                // Elements are trimmed by byteLength like companies and contacts.
                                // Missing element streams are skipped.
                                children.Add(encoding.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
                            }
                        }
                    }
                }
            }

            // Fixed-key date converted into weddingAnniversary.
            MessageProperty propertyReceivedTime = properties.ContainsKey(atj.qum(32472)) ? properties[atj.qum(32472)] : null;
            if (propertyReceivedTime != null)
            {
                if (propertyReceivedTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyReceivedTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyReceivedTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            weddingAnniversary = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            // Read as a signed 16-bit value, unlike the unsigned flag reads, and mapped through
            // Conversion.ToGender.
            MessageProperty propertyCommonAttachFlags = properties.ContainsKey(atj.qum(32467)) ? properties[atj.qum(32467)] : null;
            if (propertyCommonAttachFlags != null)
            {
                if (propertyCommonAttachFlags.Value != null)
                {
                    short flags = BitConverter.ToInt16(propertyCommonAttachFlags.Value, 0);
                    gender = Conversion.ToGender(flags);
                }
            }

            // Address-set integer mapped through Conversion.ToSelectedMailingAddress.
            propertyTagToFind = NamedPropertyKey.FromId(0x8022, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                UInt32 flags = BitConverter.ToUInt32(property.Value, 0);
                                selectedMailingAddress = Conversion.ToSelectedMailingAddress(flags);
                            }
                        }
                    }
                }
            }

            // Address-set boolean; a nonzero 16-bit value sets hasPicture.
            propertyTagToFind = NamedPropertyKey.FromId(0x8015, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    hasPicture = true;
                                }
                            }
                        }
                    }
                }
            }

            // Address-set string decoded into fileAs.
            propertyTagToFind = NamedPropertyKey.FromId(0x8005, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                fileAs = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address-set string decoded into instantMessagingAddress.
            propertyTagToFind = NamedPropertyKey.FromId(0x8062, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                instantMessagingAddress = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address-set string decoded into freeBusyLocation.
            propertyTagToFind = NamedPropertyKey.FromId(0x80D8, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                freeBusyLocation = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address-set string decoded into businessAddress.
            propertyTagToFind = NamedPropertyKey.FromId(0x801B, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                businessAddress = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // businessAddressStreet set here can be overwritten later in Parse. The fixed-name
            // stream block near the end assigns the same field whenever its stream exists, and
            // that later value wins.
            propertyTagToFind = NamedPropertyKey.FromId(0x8045, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                businessAddressStreet = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // businessAddressCity is likewise reassigned later when its fixed-name stream exists,
            // so this named value only survives when that stream is absent.
            propertyTagToFind = NamedPropertyKey.FromId(0x8046, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                businessAddressCity = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // businessAddressState follows the same rule: a later fixed-name stream replaces this
            // value.
            propertyTagToFind = NamedPropertyKey.FromId(0x8047, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                businessAddressState = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // businessAddressPostalCode follows the same rule: a later fixed-name stream replaces
            // this value.
            propertyTagToFind = NamedPropertyKey.FromId(0x8048, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                businessAddressPostalCode = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // businessAddressCountry follows the same rule: a later fixed-name stream replaces
            // this value.
            propertyTagToFind = NamedPropertyKey.FromId(0x8049, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                businessAddressCountry = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address-set string decoded into homeAddress. It is not rebuilt from the separate
            // home address parts read later.
            propertyTagToFind = NamedPropertyKey.FromId(0x801A, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                homeAddress = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address-set string decoded into otherAddress.
            propertyTagToFind = NamedPropertyKey.FromId(0x801C, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                otherAddress = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // The three e-mail slots are read in parallel groups: addresses, original display
            // names, display names, address types and original entry ids. Within each group the
            // ids step by 0x10 between slots 1, 2 and 3. This block fills email1Address.
            propertyTagToFind = NamedPropertyKey.FromId(0x8083, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email1Address = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Second e-mail slot address, email2Address.
            propertyTagToFind = NamedPropertyKey.FromId(0x8093, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email2Address = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Third e-mail slot address, email3Address.
            propertyTagToFind = NamedPropertyKey.FromId(0x80A3, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email3Address = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Original display name for slot 1.
            propertyTagToFind = NamedPropertyKey.FromId(0x8084, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email1OriginalDisplayName = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Original display name for slot 2.
            propertyTagToFind = NamedPropertyKey.FromId(0x8094, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email2OriginalDisplayName = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Original display name for slot 3.
            propertyTagToFind = NamedPropertyKey.FromId(0x80A4, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email3OriginalDisplayName = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Display name for slot 1.
            propertyTagToFind = NamedPropertyKey.FromId(0x8080, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email1DisplayName = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Display name for slot 2.
            propertyTagToFind = NamedPropertyKey.FromId(0x8090, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email2DisplayName = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Display name for slot 3.
            propertyTagToFind = NamedPropertyKey.FromId(0x80A0, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email3DisplayName = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address type string for slot 1.
            propertyTagToFind = NamedPropertyKey.FromId(0x8082, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email1AddressType = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address type string for slot 2.
            propertyTagToFind = NamedPropertyKey.FromId(0x8092, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email2AddressType = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Address type string for slot 3.
            propertyTagToFind = NamedPropertyKey.FromId(0x80A2, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += stringTypeHex;

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email3AddressType = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            // Binary suffix; slot 1's original entry id keeps the property's Value array as-is.
            propertyTagToFind = NamedPropertyKey.FromId(0x8085, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email1OriginalEntryId = property.Value;
                            }
                        }
                    }
                }
            }

            // Slot 2's original entry id, same handling.
            propertyTagToFind = NamedPropertyKey.FromId(0x8095, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email2OriginalEntryId = property.Value;
                            }
                        }
                    }
                }
            }

            // Slot 3's original entry id, same handling.
            propertyTagToFind = NamedPropertyKey.FromId(0x80A5, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = properties.ContainsKey(propertyName) ? properties[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                email3OriginalEntryId = property.Value;
                            }
                        }
                    }
                }
            }

            // Fills caller-registered extended properties. Each entry's tag is turned into the
            // same kind of key as the named lookups above, then resolved through valueDictionary.
            // Unlike the fixed-type lookups, its type is discovered from whichever stored property
            // matches.
            for (int i = 0; i < extendedProperties.Count; i++)
            {
                string propertyTag = null;
                // A tag is either an id-based ExtendedPropertyId or, otherwise, an
                // ExtendedPropertyName. Both carry the property-set Guid that NamedPropertyKey
                // needs.
                if (extendedProperties[i].Tag is ExtendedPropertyId)
                {
                    ExtendedPropertyId propertyId = (ExtendedPropertyId)extendedProperties[i].Tag;
                    propertyTag = NamedPropertyKey.FromId((uint)propertyId.Id, propertyId.Guid);
                }
                else
                {
                    ExtendedPropertyName extendedPropertyName = (ExtendedPropertyName)extendedProperties[i].Tag;
                    propertyTag = NamedPropertyKey.FromName(extendedPropertyName.Name, extendedPropertyName.Guid);
                }

                if (valueDictionary != null)
                {
                    if (valueDictionary.ContainsKey(propertyTag))
                    {
                        if (valueDictionary[propertyTag] != null)
                        {
                            string searchString = valueDictionary[propertyTag];

                            // Any stored key that starts with the mapped name matches, whatever
                            // type suffix follows. The matching property's Type is copied onto the
                            // tag so that the value's layout is known.
                            foreach (string propertyKey in properties.Keys)
                            {
                                if (propertyKey.StartsWith(searchString))
                                {
                                    MessageProperty property = properties[propertyKey];
                                    extendedProperties[i].Tag.Type = property.Type;

                                    // Multi-valued binary values are spread over element streams,
                                    // so they are gathered from storage instead of being taken
                                    // from Value.
                                    if (extendedProperties[i].Tag.Type == PropertyType.MultipleBinary)
                                    {
                                        searchString += atj.qum(32490);

                                        if (property != null)
                                        {
                                            if (property.Value != null)
                                            {
                                                // Size divided by 8 gives the element count; for
                                                // example, Size 16 means two element streams,
                                                // indexes 0 and 1. Missing streams are skipped, so
                                                // fewer blobs than the count can be collected.
                                                UInt32 count = property.Size / 8;

                                                IList<byte[]> bytesArray = new List<byte[]>();

                                                for (int k = 0; k < count; k++)
                                                {
                                                    string streamName = atj.qum(31840) + searchString + atj.qum(32017) + string.Format(atj.qum(31863), k);
                                                    Stream stream = (Stream)directoryEntryList[streamName];

                                                    if (stream != null)
                                                    {
                                                        if (stream.Buffer != null)
                                                        {
                                                            bytesArray.Add(stream.Buffer);
                                                        }
                                                    }
                                                }

                                                // The collected blobs are packed into a single
                                                // array. It starts with a 4-byte count, then one
                                                // 4-byte offset per blob measured from the start of
                                                // the array, then the blobs themselves in order.
                                                // When no stream was found, Value is not set.
                                                if (bytesArray.Count > 0)
                                                {
                                                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

                                                    byte[] count1 = BitConverter.GetBytes(bytesArray.Count);
                                                    memoryStream.Write(count1, 0, 4);

                                                    int value = 0;
                                                    for (int k = 0; k < bytesArray.Count; ++k)
                                                    {
                                                        byte[] bytes = bytesArray[k];
                                                        // Worked example: blobs of 3 and 5 bytes give count
                                                        // 2, offsets 4+8+0=12 and 4+8+3=15, and a 20-byte
                                                        // result. The first blob occupies bytes 12 to 14 and
                                                        // the second bytes 15 to 19.
                                                        byte[] offset = BitConverter.GetBytes(4 + bytesArray.Count * 4 + value);

                                                        memoryStream.Write(offset, 0, offset.Length);
                                                        value = value + bytes.Length;
                                                    }

                                                    for (int k = 0; k < bytesArray.Count; ++k)
                                                    {
                                                        byte[] bytes = bytesArray[k];
                                                        memoryStream.Write(bytes, 0, bytes.Length);
                                                    }

                                                    extendedProperties[i].Value = memoryStream.ToArray();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Every other type takes the stored Value directly, which
                                        // may be null when the property's data stream was absent.
                                        extendedProperties[i].Value = property.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Looks up the standalone streams by fixed name. Text streams carry the stringTypeHex
            // suffix, so after the Unicode switch the Unicode variants are chosen. Binary streams
            // use bare names. A null result means the entry is absent and its field is left
            // unchanged below.
            Stream messageClassStream = (Stream)directoryEntryList[atj.qum(32481) + stringTypeHex];
            Stream subjectStream = (Stream)directoryEntryList[atj.qum(32496) + stringTypeHex];
            Stream subjectPrefixStream = (Stream)directoryEntryList[atj.qum(32387) + stringTypeHex];
            Stream conversationTopicStream = (Stream)directoryEntryList[atj.qum(32402) + stringTypeHex];
            Stream displayBccStream = (Stream)directoryEntryList[atj.qum(32445) + stringTypeHex];
            Stream displayCcStream = (Stream)directoryEntryList[atj.qum(32332) + stringTypeHex];
            Stream displayToStream = (Stream)directoryEntryList[atj.qum(32351) + stringTypeHex];
            Stream originalDisplayToStream = (Stream)directoryEntryList[atj.qum(32366) + stringTypeHex];
            Stream replyToStream = (Stream)directoryEntryList[atj.qum(32377) + stringTypeHex];
            Stream normalizedSubjectStream = (Stream)directoryEntryList[atj.qum(32264) + stringTypeHex];
            Stream bodyStream = (Stream)directoryEntryList[atj.qum(32283) + stringTypeHex];
            Stream rtfCompressedStream = (Stream)directoryEntryList[atj.qum(32298)];
            Stream ayoStream = (Stream)directoryEntryList[atj.qum(32305)];
            Stream changeKeyStream = (Stream)directoryEntryList[atj.qum(32732)];
            Stream ayqStream = (Stream)directoryEntryList[atj.qum(32747)];
            Stream readReceiptEntryIdStream = (Stream)directoryEntryList[atj.qum(32758)];
            Stream readReceiptSearchKeyStream = (Stream)directoryEntryList[atj.qum(32669)];
            Stream reportTextStream = (Stream)directoryEntryList[atj.qum(32680) + stringTypeHex];
            Stream creatorNameStream = (Stream)directoryEntryList[atj.qum(32699) + stringTypeHex];
            Stream lastModifierNameStream = (Stream)directoryEntryList[atj.qum(32586) + stringTypeHex];
            Stream internetMessageIdStream = (Stream)directoryEntryList[atj.qum(32597) + stringTypeHex];
            Stream inReplyToStream = (Stream)directoryEntryList[atj.qum(32612) + stringTypeHex];
            Stream internetReferencesStream = (Stream)directoryEntryList[atj.qum(32631) + stringTypeHex];
            Stream conversationIndexStream = (Stream)directoryEntryList[atj.qum(32518)];
            Stream bodyHtmlStream = (Stream)directoryEntryList[atj.qum(32557)];
            Stream bodyHtmlEncodedStream = (Stream)directoryEntryList[atj.qum(32568) + stringTypeHex];
            Stream receivedRepresentingAddressTypeStream = (Stream)directoryEntryList[atj.qum(30923) + stringTypeHex];
            Stream receivedRepresentingEmailAddressStream = (Stream)directoryEntryList[atj.qum(30938) + stringTypeHex];
            Stream receivedRepresentingEntryIdStream = (Stream)directoryEntryList[atj.qum(30949)];
            Stream receivedRepresentingNameStream = (Stream)directoryEntryList[atj.qum(30960) + stringTypeHex];
            Stream receivedRepresentingSearchKeyStream = (Stream)directoryEntryList[atj.qum(30851)];
            Stream receivedByAddressTypeStream = (Stream)directoryEntryList[atj.qum(30894) + stringTypeHex];
            Stream receivedByEmailAddressStream = (Stream)directoryEntryList[atj.qum(30905) + stringTypeHex];
            Stream receivedByEntryIdStream = (Stream)directoryEntryList[atj.qum(30792)];
            Stream receivedByNameStream = (Stream)directoryEntryList[atj.qum(30807) + stringTypeHex];
            Stream receivedBySearchKeyStream = (Stream)directoryEntryList[atj.qum(30822)];
            Stream senderAddressTypeStream = (Stream)directoryEntryList[atj.qum(30733) + stringTypeHex];
            Stream senderEmailAddressStream = (Stream)directoryEntryList[atj.qum(30748) + stringTypeHex];
            Stream senderSmtpAddressStream = (Stream)directoryEntryList[atj.qum(30767) + stringTypeHex];
            Stream senderEntryIdStream = (Stream)directoryEntryList[atj.qum(30782)];
            Stream senderNameStream = (Stream)directoryEntryList[atj.qum(31173) + stringTypeHex];
            Stream senderSearchKeyStream = (Stream)directoryEntryList[atj.qum(31188)];
            Stream sentRepresentingAddressTypeStream = (Stream)directoryEntryList[atj.qum(31203) + stringTypeHex];
            Stream sentRepresentingEmailAddressStream = (Stream)directoryEntryList[atj.qum(31218) + stringTypeHex];
            Stream sentRepresentingSmtpAddressStream = (Stream)directoryEntryList[atj.qum(31133) + stringTypeHex];
            Stream sentRepresentingEntryIdStream = (Stream)directoryEntryList[atj.qum(31148)];
            Stream sentRepresentingNameStream = (Stream)directoryEntryList[atj.qum(31163) + stringTypeHex];
            Stream sentRepresentingSearchKeyStream = (Stream)directoryEntryList[atj.qum(31050)];
            Stream transportMessageHeadersStream = (Stream)directoryEntryList[atj.qum(31057) + stringTypeHex];
            Stream assistantNameStream = (Stream)directoryEntryList[atj.qum(31072) + stringTypeHex];
            Stream assistantPhoneStream = (Stream)directoryEntryList[atj.qum(31091) + stringTypeHex];
            Stream businessPhone2Stream = (Stream)directoryEntryList[atj.qum(30978) + stringTypeHex];
            Stream businessFaxStream = (Stream)directoryEntryList[atj.qum(31021) + stringTypeHex];
            Stream businessHomePageStream = (Stream)directoryEntryList[atj.qum(31036) + stringTypeHex];
            Stream callbackPhoneStream = (Stream)directoryEntryList[atj.qum(31439) + stringTypeHex];
            Stream carPhoneStream = (Stream)directoryEntryList[atj.qum(31454) + stringTypeHex];
            Stream mobilePhoneStream = (Stream)directoryEntryList[atj.qum(31465) + stringTypeHex];
            Stream companyMainPhoneStream = (Stream)directoryEntryList[atj.qum(31480) + stringTypeHex];
            Stream companyNameStream = (Stream)directoryEntryList[atj.qum(31371) + stringTypeHex];
            Stream computerNetworkNameStream = (Stream)directoryEntryList[atj.qum(31386) + stringTypeHex];
            Stream customerIdStream = (Stream)directoryEntryList[atj.qum(31397) + stringTypeHex];
            Stream departmentNameStream = (Stream)directoryEntryList[atj.qum(31412) + stringTypeHex];
            Stream bdwStream = (Stream)directoryEntryList[atj.qum(31303) + stringTypeHex];
            Stream displayNamePrefixStream = (Stream)directoryEntryList[atj.qum(31318) + stringTypeHex];
            Stream ftpSiteStream = (Stream)directoryEntryList[atj.qum(31329) + stringTypeHex];
            Stream generationStream = (Stream)directoryEntryList[atj.qum(31344) + stringTypeHex];
            Stream givenNameStream = (Stream)directoryEntryList[atj.qum(31235) + stringTypeHex];
            Stream governmentIdNumberStream = (Stream)directoryEntryList[atj.qum(31250) + stringTypeHex];
            Stream hobbiesStream = (Stream)directoryEntryList[atj.qum(31293) + stringTypeHex];
            Stream homePhone2Stream = (Stream)directoryEntryList[atj.qum(31692) + stringTypeHex];
            Stream homeAddressCityStream = (Stream)directoryEntryList[atj.qum(31711) + stringTypeHex];
            Stream homeAddressCountryStream = (Stream)directoryEntryList[atj.qum(31726) + stringTypeHex];
            Stream homeAddressPostalCodeStream = (Stream)directoryEntryList[atj.qum(31737) + stringTypeHex];
            Stream homeAddressPostOfficeBoxStream = (Stream)directoryEntryList[atj.qum(31624) + stringTypeHex];
            Stream homeAddressStateStream = (Stream)directoryEntryList[atj.qum(31643) + stringTypeHex];
            Stream homeAddressStreetStream = (Stream)directoryEntryList[atj.qum(31658) + stringTypeHex];
            Stream homeFaxStream = (Stream)directoryEntryList[atj.qum(31669) + stringTypeHex];
            Stream homePhoneStream = (Stream)directoryEntryList[atj.qum(31556) + stringTypeHex];
            Stream initialsStream = (Stream)directoryEntryList[atj.qum(31575) + stringTypeHex];
            Stream isdnStream = (Stream)directoryEntryList[atj.qum(31590) + stringTypeHex];
            Stream managerNameStream = (Stream)directoryEntryList[atj.qum(31601) + stringTypeHex];
            Stream middleNameStream = (Stream)directoryEntryList[atj.qum(31488) + stringTypeHex];
            Stream nicknameStream = (Stream)directoryEntryList[atj.qum(31507) + stringTypeHex];
            Stream officeLocationStream = (Stream)directoryEntryList[atj.qum(31522) + stringTypeHex];
            Stream businessPhoneStream = (Stream)directoryEntryList[atj.qum(29901) + stringTypeHex];
            Stream otherAddressCityStream = (Stream)directoryEntryList[atj.qum(29916) + stringTypeHex];
            Stream otherAddressCountryStream = (Stream)directoryEntryList[atj.qum(29935) + stringTypeHex];
            Stream otherAddressPostalCodeStream = (Stream)directoryEntryList[atj.qum(29950) + stringTypeHex];
            Stream otherAddressStateStream = (Stream)directoryEntryList[atj.qum(29833) + stringTypeHex];
            Stream otherAddressStreetStream = (Stream)directoryEntryList[atj.qum(29848) + stringTypeHex];
            Stream otherPhoneStream = (Stream)directoryEntryList[atj.qum(29867) + stringTypeHex];
            Stream pagerStream = (Stream)directoryEntryList[atj.qum(29882) + stringTypeHex];
            Stream personalHomePageStream = (Stream)directoryEntryList[atj.qum(29765) + stringTypeHex];
            Stream postalAddressStream = (Stream)directoryEntryList[atj.qum(29780) + stringTypeHex];
            Stream businessAddressCityStream = (Stream)directoryEntryList[atj.qum(29799) + stringTypeHex];
            Stream businessAddressCountryStream = (Stream)directoryEntryList[atj.qum(29814) + stringTypeHex];
            Stream businessAddressPostalCodeStream = (Stream)directoryEntryList[atj.qum(29697) + stringTypeHex];
            Stream businessAddressPostOfficeBoxStream = (Stream)directoryEntryList[atj.qum(29712) + stringTypeHex];
            Stream businessAddressStateStream = (Stream)directoryEntryList[atj.qum(29731) + stringTypeHex];
            Stream businessAddressStreetStream = (Stream)directoryEntryList[atj.qum(29746) + stringTypeHex];
            Stream primaryFaxStream = (Stream)directoryEntryList[atj.qum(30173) + stringTypeHex];
            Stream primaryPhoneStream = (Stream)directoryEntryList[atj.qum(30188) + stringTypeHex];
            Stream professionStream = (Stream)directoryEntryList[atj.qum(30207) + stringTypeHex];
            Stream radioPhoneStream = (Stream)directoryEntryList[atj.qum(30094) + stringTypeHex];
            Stream spouseNameStream = (Stream)directoryEntryList[atj.qum(30105) + stringTypeHex];
            Stream surnameStream = (Stream)directoryEntryList[atj.qum(30120) + stringTypeHex];
            Stream telexStream = (Stream)directoryEntryList[atj.qum(30139) + stringTypeHex];
            Stream titleStream = (Stream)directoryEntryList[atj.qum(30026) + stringTypeHex];
            Stream ttyTddPhoneStream = (Stream)directoryEntryList[atj.qum(30037) + stringTypeHex];

            // Text streams are decoded over their full length with encoding, so any trailing
            // terminator bytes in a stream become characters of the field. No trimming by
            // byteLength happens here.
            if (messageClassStream != null)
            {
                if (messageClassStream.Buffer != null)
                {
                    messageClass = encoding.GetString(messageClassStream.Buffer, 0, messageClassStream.Buffer.Length);
                }
            }
            if (subjectStream != null)
            {
                if (subjectStream.Buffer != null)
                {
                    subject = encoding.GetString(subjectStream.Buffer, 0, subjectStream.Buffer.Length);
                }
            }
            if (subjectPrefixStream != null)
            {
                if (subjectPrefixStream.Buffer != null)
                {
                    subjectPrefix = encoding.GetString(subjectPrefixStream.Buffer, 0, subjectPrefixStream.Buffer.Length);
                }
            }
            if (conversationTopicStream != null)
            {
                if (conversationTopicStream.Buffer != null)
                {
                    conversationTopic = encoding.GetString(conversationTopicStream.Buffer, 0, conversationTopicStream.Buffer.Length);
                }
            }
            if (displayBccStream != null)
            {
                if (displayBccStream.Buffer != null)
                {
                    displayBcc = encoding.GetString(displayBccStream.Buffer, 0, displayBccStream.Buffer.Length);
                }
            }
            if (displayCcStream != null)
            {
                if (displayCcStream.Buffer != null)
                {
                    displayCc = encoding.GetString(displayCcStream.Buffer, 0, displayCcStream.Buffer.Length);
                }
            }
            if (displayToStream != null)
            {
                if (displayToStream.Buffer != null)
                {
                    displayTo = encoding.GetString(displayToStream.Buffer, 0, displayToStream.Buffer.Length);
                }
            }
            if (originalDisplayToStream != null)
            {
                if (originalDisplayToStream.Buffer != null)
                {
                    originalDisplayTo = encoding.GetString(originalDisplayToStream.Buffer, 0, originalDisplayToStream.Buffer.Length);
                }
            }
            if (replyToStream != null)
            {
                if (replyToStream.Buffer != null)
                {
                    replyTo = encoding.GetString(replyToStream.Buffer, 0, replyToStream.Buffer.Length);
                }
            }
            if (normalizedSubjectStream != null)
            {
                if (normalizedSubjectStream.Buffer != null)
                {
                    normalizedSubject = encoding.GetString(normalizedSubjectStream.Buffer, 0, normalizedSubjectStream.Buffer.Length);
                }
            }
            if (bodyStream != null)
            {
                if (bodyStream.Buffer != null)
                {
                    body = encoding.GetString(bodyStream.Buffer, 0, bodyStream.Buffer.Length);
                }
            }
            // The compressed RTF body is kept as raw bytes in rtfCompressed. It is not
            // decompressed in this method.
            if (rtfCompressedStream != null)
            {
                if (rtfCompressedStream.Buffer != null)
                {
                    rtfCompressed = rtfCompressedStream.Buffer;
                }
            }
            // The stream read as ayoStream fills searchKey. The same fixed name is looked up again
            // inside each recipient storage to fill Recipient.SearchKey.
            if (ayoStream != null)
            {
                if (ayoStream.Buffer != null)
                {
                    searchKey = ayoStream.Buffer;
                }
            }
            if (changeKeyStream != null)
            {
                if (changeKeyStream.Buffer != null)
                {
                    changeKey = changeKeyStream.Buffer;
                }
            }
            // The stream read as ayqStream fills entryId. The same fixed name is looked up inside
            // each recipient storage to fill Recipient.EntryId.
            if (ayqStream != null)
            {
                if (ayqStream.Buffer != null)
                {
                    entryId = ayqStream.Buffer;
                }
            }
            if (readReceiptEntryIdStream != null)
            {
                if (readReceiptEntryIdStream.Buffer != null)
                {
                    readReceiptEntryId = readReceiptEntryIdStream.Buffer;
                }
            }
            if (readReceiptSearchKeyStream != null)
            {
                if (readReceiptSearchKeyStream.Buffer != null)
                {
                    readReceiptSearchKey = readReceiptSearchKeyStream.Buffer;
                }
            }
            if (reportTextStream != null)
            {
                if (reportTextStream.Buffer != null)
                {
                    reportText = encoding.GetString(reportTextStream.Buffer, 0, reportTextStream.Buffer.Length);
                }
            }
            if (creatorNameStream != null)
            {
                if (creatorNameStream.Buffer != null)
                {
                    creatorName = encoding.GetString(creatorNameStream.Buffer, 0, creatorNameStream.Buffer.Length);
                }
            }
            if (lastModifierNameStream != null)
            {
                if (lastModifierNameStream.Buffer != null)
                {
                    lastModifierName = encoding.GetString(lastModifierNameStream.Buffer, 0, lastModifierNameStream.Buffer.Length);
                }
            }
            if (internetMessageIdStream != null)
            {
                if (internetMessageIdStream.Buffer != null)
                {
                    internetMessageId = encoding.GetString(internetMessageIdStream.Buffer, 0, internetMessageIdStream.Buffer.Length);
                }
            }
            if (inReplyToStream != null)
            {
                if (inReplyToStream.Buffer != null)
                {
                    inReplyTo = encoding.GetString(inReplyToStream.Buffer, 0, inReplyToStream.Buffer.Length);
                }
            }
            if (internetReferencesStream != null)
            {
                if (internetReferencesStream.Buffer != null)
                {
                    internetReferences = encoding.GetString(internetReferencesStream.Buffer, 0, internetReferencesStream.Buffer.Length);
                }
            }
            if (conversationIndexStream != null)
            {
                if (conversationIndexStream.Buffer != null)
                {
                    conversationIndex = conversationIndexStream.Buffer;
                }
            }
            // HTML body selection: a raw HTML stream with a buffer wins. Only when it is absent or
            // empty-buffered is the text-typed encoded stream decoded, trying in order the
            // internet code page, UTF-8 detection, and a charset read from the HTML itself.
            if (bodyHtmlStream != null && bodyHtmlStream.Buffer != null)
            {
                bodyHtml = bodyHtmlStream.Buffer;
            }
            else if (bodyHtmlEncodedStream != null)
            {
                if (bodyHtmlEncodedStream.Buffer != null)
                {
                    // This local encoding shadows the field inside the block. That is why the last
                    // branch writes this.encoding to reach the message-wide encoding.
                    System.Text.Encoding encoding = null;
                    try
                    {
                        encoding = System.Text.Encoding.GetEncoding((int)internetCodePage);
                    }
                    catch { }

                    // Code page 0 is excluded explicitly, and a failed GetEncoding leaves the
                    // local null. Either case falls through to UTF-8 detection.
                    if (internetCodePage > 0 && encoding != null)
                    {
                        // Decoding and re-encoding with the same code page leaves bodyHtml as
                        // bytes in that code page. Characters the code page cannot map are
                        // replaced by its fallback during the round trip.
                        string value = encoding.GetString(bodyHtmlEncodedStream.Buffer, 0, bodyHtmlEncodedStream.Buffer.Length);
                        bodyHtml = encoding.GetBytes(value);
                    }
                    else if (Utf8Helper.IsUTF8Bytes(bodyHtmlEncodedStream.Buffer, bodyHtmlEncodedStream.Buffer.Length))
                    {
                        var utf8Encoding = System.Text.Encoding.UTF8;
                        string value = utf8Encoding.GetString(bodyHtmlEncodedStream.Buffer, 0, bodyHtmlEncodedStream.Buffer.Length);
                        bodyHtml = utf8Encoding.GetBytes(value);
                    }
                    else
                    {
                        // Last resort: the bytes are decoded with the message encoding only to
                        // search for a charset marker. UTF-7 is the encoding used when no charset
                        // name is found or it cannot be resolved.
                        string value = this.encoding.GetString(bodyHtmlEncodedStream.Buffer, 0, bodyHtmlEncodedStream.Buffer.Length);
                        Encoding charsetEncoding = System.Text.Encoding.UTF7;
                        // index > 0 ignores a marker at position 0. The name starts 8 characters
                        // after the marker's start and ends where atj.qum(30079) is next found.
                        // For example, a marker at 20 and an end at 40 give characters 28 to 39.
                        int index = value.IndexOf(atj.qum(30052));
                        if (index > 0)
                        {
                            int index2 = value.IndexOf(atj.qum(30079), index);
                            if (index2 != -1)
                            {
                                try
                                {
                                    // GetEncoding throws ArgumentException for unknown names, and
                                    // the catch keeps UTF-7. Any other exception type propagates.
                                    charsetEncoding = System.Text.Encoding.GetEncoding(value.Substring(index + 8, index2 - index - 8));
                                }
                                catch (ArgumentException) { }
                            }
                        }

                        // The raw stream bytes, not the text decoded for searching, are decoded
                        // with the chosen charset and then re-encoded with it to form bodyHtml.
                        value = charsetEncoding.GetString(bodyHtmlEncodedStream.Buffer, 0, bodyHtmlEncodedStream.Buffer.Length);
                        bodyHtml = charsetEncoding.GetBytes(value);
                    }
                }
            }
            // The representing, received-by, sender and sent-representing groups each read address
            // type, e-mail address, entry id, name and search key. The text ones are decoded with
            // encoding, and the id and key ones are kept as byte arrays.
            if (receivedRepresentingAddressTypeStream != null)
            {
                if (receivedRepresentingAddressTypeStream.Buffer != null)
                {
                    receivedRepresentingAddressType = encoding.GetString(receivedRepresentingAddressTypeStream.Buffer, 0, receivedRepresentingAddressTypeStream.Buffer.Length);
                }
            }
            if (receivedRepresentingEmailAddressStream != null)
            {
                if (receivedRepresentingEmailAddressStream.Buffer != null)
                {
                    receivedRepresentingEmailAddress = encoding.GetString(receivedRepresentingEmailAddressStream.Buffer, 0, receivedRepresentingEmailAddressStream.Buffer.Length);
                }
            }
            // Entry ids and search keys are stored as the stream's buffer without decoding.
            if (receivedRepresentingEntryIdStream != null)
            {
                if (receivedRepresentingEntryIdStream.Buffer != null)
                {
                    receivedRepresentingEntryId = receivedRepresentingEntryIdStream.Buffer;
                }
            }
            if (receivedRepresentingNameStream != null)
            {
                if (receivedRepresentingNameStream.Buffer != null)
                {
                    receivedRepresentingName = encoding.GetString(receivedRepresentingNameStream.Buffer, 0, receivedRepresentingNameStream.Buffer.Length);
                }
            }
            if (receivedRepresentingSearchKeyStream != null)
            {
                if (receivedRepresentingSearchKeyStream.Buffer != null)
                {
                    receivedRepresentingSearchKey = receivedRepresentingSearchKeyStream.Buffer;
                }
            }
            if (receivedByAddressTypeStream != null)
            {
                if (receivedByAddressTypeStream.Buffer != null)
                {
                    receivedByAddressType = encoding.GetString(receivedByAddressTypeStream.Buffer, 0, receivedByAddressTypeStream.Buffer.Length);
                }
            }
            if (receivedByEmailAddressStream != null)
            {
                if (receivedByEmailAddressStream.Buffer != null)
                {
                    receivedByEmailAddress = encoding.GetString(receivedByEmailAddressStream.Buffer, 0, receivedByEmailAddressStream.Buffer.Length);
                }
            }
            if (receivedByEntryIdStream != null)
            {
                if (receivedByEntryIdStream.Buffer != null)
                {
                    receivedByEntryId = receivedByEntryIdStream.Buffer;
                }
            }
            if (receivedByNameStream != null)
            {
                if (receivedByNameStream.Buffer != null)
                {
                    receivedByName = encoding.GetString(receivedByNameStream.Buffer, 0, receivedByNameStream.Buffer.Length);
                }
            }
            if (receivedBySearchKeyStream != null)
            {
                if (receivedBySearchKeyStream.Buffer != null)
                {
                    receivedBySearchKey = receivedBySearchKeyStream.Buffer;
                }
            }
            // The sender group also reads an SMTP address stream, separate from the e-mail address
            // stream. Both are decoded independently, so they can differ.
            if (senderAddressTypeStream != null)
            {
                if (senderAddressTypeStream.Buffer != null)
                {
                    senderAddressType = encoding.GetString(senderAddressTypeStream.Buffer, 0, senderAddressTypeStream.Buffer.Length);
                }
            }
            if (senderEmailAddressStream != null)
            {
                if (senderEmailAddressStream.Buffer != null)
                {
                    senderEmailAddress = encoding.GetString(senderEmailAddressStream.Buffer, 0, senderEmailAddressStream.Buffer.Length);
                }
            }
            if (senderSmtpAddressStream != null)
            {
                if (senderSmtpAddressStream.Buffer != null)
                {
                    senderSmtpAddress = encoding.GetString(senderSmtpAddressStream.Buffer, 0, senderSmtpAddressStream.Buffer.Length);
                }
            }
            if (senderEntryIdStream != null)
            {
                if (senderEntryIdStream.Buffer != null)
                {
                    senderEntryId = senderEntryIdStream.Buffer;
                }
            }
            if (senderNameStream != null)
            {
                if (senderNameStream.Buffer != null)
                {
                    senderName = encoding.GetString(senderNameStream.Buffer, 0, senderNameStream.Buffer.Length);
                }
            }
            if (senderSearchKeyStream != null)
            {
                if (senderSearchKeyStream.Buffer != null)
                {
                    senderSearchKey = senderSearchKeyStream.Buffer;
                }
            }
            if (sentRepresentingAddressTypeStream != null)
            {
                if (sentRepresentingAddressTypeStream.Buffer != null)
                {
                    sentRepresentingAddressType = encoding.GetString(sentRepresentingAddressTypeStream.Buffer, 0, sentRepresentingAddressTypeStream.Buffer.Length);
                }
            }
            if (sentRepresentingEmailAddressStream != null)
            {
                if (sentRepresentingEmailAddressStream.Buffer != null)
                {
                    sentRepresentingEmailAddress = encoding.GetString(sentRepresentingEmailAddressStream.Buffer, 0, sentRepresentingEmailAddressStream.Buffer.Length);
                }
            }
            if (sentRepresentingSmtpAddressStream != null)
            {
                if (sentRepresentingSmtpAddressStream.Buffer != null)
                {
                    sentRepresentingSmtpAddress = encoding.GetString(sentRepresentingSmtpAddressStream.Buffer, 0, sentRepresentingSmtpAddressStream.Buffer.Length);
                }
            }
            if (sentRepresentingEntryIdStream != null)
            {
                if (sentRepresentingEntryIdStream.Buffer != null)
                {
                    sentRepresentingEntryId = sentRepresentingEntryIdStream.Buffer;
                }
            }
            if (sentRepresentingNameStream != null)
            {
                if (sentRepresentingNameStream.Buffer != null)
                {
                    sentRepresentingName = encoding.GetString(sentRepresentingNameStream.Buffer, 0, sentRepresentingNameStream.Buffer.Length);
                }
            }
            if (sentRepresentingSearchKeyStream != null)
            {
                if (sentRepresentingSearchKeyStream.Buffer != null)
                {
                    sentRepresentingSearchKey = sentRepresentingSearchKeyStream.Buffer;
                }
            }
            // transportMessageHeaders keeps the whole header block as a single decoded string. It
            // is not split into individual headers here.
            if (transportMessageHeadersStream != null)
            {
                if (transportMessageHeadersStream.Buffer != null)
                {
                    transportMessageHeaders = encoding.GetString(transportMessageHeadersStream.Buffer, 0, transportMessageHeadersStream.Buffer.Length);
                }
            }
            // From here the streams hold contact-style text fields, each decoded whole with
            // encoding. A contact's fields and a mail message's fields share this one pass; for a
            // message the missing contact streams simply leave those fields unset.
            if (assistantNameStream != null)
            {
                if (assistantNameStream.Buffer != null)
                {
                    assistantName = encoding.GetString(assistantNameStream.Buffer, 0, assistantNameStream.Buffer.Length);
                }
            }
            if (assistantPhoneStream != null)
            {
                if (assistantPhoneStream.Buffer != null)
                {
                    assistantPhone = encoding.GetString(assistantPhoneStream.Buffer, 0, assistantPhoneStream.Buffer.Length);
                }
            }
            if (businessPhone2Stream != null)
            {
                if (businessPhone2Stream.Buffer != null)
                {
                    businessPhone2 = encoding.GetString(businessPhone2Stream.Buffer, 0, businessPhone2Stream.Buffer.Length);
                }
            }
            if (businessFaxStream != null)
            {
                if (businessFaxStream.Buffer != null)
                {
                    businessFax = encoding.GetString(businessFaxStream.Buffer, 0, businessFaxStream.Buffer.Length);
                }
            }
            if (businessHomePageStream != null)
            {
                if (businessHomePageStream.Buffer != null)
                {
                    businessHomePage = encoding.GetString(businessHomePageStream.Buffer, 0, businessHomePageStream.Buffer.Length);
                }
            }
            if (callbackPhoneStream != null)
            {
                if (callbackPhoneStream.Buffer != null)
                {
                    callbackPhone = encoding.GetString(callbackPhoneStream.Buffer, 0, callbackPhoneStream.Buffer.Length);
                }
            }
            if (carPhoneStream != null)
            {
                if (carPhoneStream.Buffer != null)
                {
                    carPhone = encoding.GetString(carPhoneStream.Buffer, 0, carPhoneStream.Buffer.Length);
                }
            }
            if (mobilePhoneStream != null)
            {
                if (mobilePhoneStream.Buffer != null)
                {
                    mobilePhone = encoding.GetString(mobilePhoneStream.Buffer, 0, mobilePhoneStream.Buffer.Length);
                }
            }
            if (companyMainPhoneStream != null)
            {
                if (companyMainPhoneStream.Buffer != null)
                {
                    companyMainPhone = encoding.GetString(companyMainPhoneStream.Buffer, 0, companyMainPhoneStream.Buffer.Length);
                }
            }
            if (companyNameStream != null)
            {
                if (companyNameStream.Buffer != null)
                {
                    companyName = encoding.GetString(companyNameStream.Buffer, 0, companyNameStream.Buffer.Length);
                }
            }
            if (computerNetworkNameStream != null)
            {
                if (computerNetworkNameStream.Buffer != null)
                {
                    computerNetworkName = encoding.GetString(computerNetworkNameStream.Buffer, 0, computerNetworkNameStream.Buffer.Length);
                }
            }
            // This fixed-name stream overwrites any businessAddressCountry found earlier through
            // the Address named property. The stream value wins when both exist.
            if (businessAddressCountryStream != null)
            {
                if (businessAddressCountryStream.Buffer != null)
                {
                    businessAddressCountry = encoding.GetString(businessAddressCountryStream.Buffer, 0, businessAddressCountryStream.Buffer.Length);
                }
            }
            if (customerIdStream != null)
            {
                if (customerIdStream.Buffer != null)
                {
                    customerId = encoding.GetString(customerIdStream.Buffer, 0, customerIdStream.Buffer.Length);
                }
            }
            if (departmentNameStream != null)
            {
                if (departmentNameStream.Buffer != null)
                {
                    departmentName = encoding.GetString(departmentNameStream.Buffer, 0, departmentNameStream.Buffer.Length);
                }
            }
            // bdwStream fills displayName. The same fixed name atj.qum(31303) is also used for
            // Recipient.DisplayName and Attachment.DisplayName in the storages below.
            if (bdwStream != null)
            {
                if (bdwStream.Buffer != null)
                {
                    displayName = encoding.GetString(bdwStream.Buffer, 0, bdwStream.Buffer.Length);
                }
            }
            if (displayNamePrefixStream != null)
            {
                if (displayNamePrefixStream.Buffer != null)
                {
                    displayNamePrefix = encoding.GetString(displayNamePrefixStream.Buffer, 0, displayNamePrefixStream.Buffer.Length);
                }
            }
            if (ftpSiteStream != null)
            {
                if (ftpSiteStream.Buffer != null)
                {
                    ftpSite = encoding.GetString(ftpSiteStream.Buffer, 0, ftpSiteStream.Buffer.Length);
                }
            }
            if (generationStream != null)
            {
                if (generationStream.Buffer != null)
                {
                    generation = encoding.GetString(generationStream.Buffer, 0, generationStream.Buffer.Length);
                }
            }
            if (givenNameStream != null)
            {
                if (givenNameStream.Buffer != null)
                {
                    givenName = encoding.GetString(givenNameStream.Buffer, 0, givenNameStream.Buffer.Length);
                }
            }
            if (governmentIdNumberStream != null)
            {
                if (governmentIdNumberStream.Buffer != null)
                {
                    governmentIdNumber = encoding.GetString(governmentIdNumberStream.Buffer, 0, governmentIdNumberStream.Buffer.Length);
                }
            }
            if (hobbiesStream != null)
            {
                if (hobbiesStream.Buffer != null)
                {
                    hobbies = encoding.GetString(hobbiesStream.Buffer, 0, hobbiesStream.Buffer.Length);
                }
            }
            if (homePhone2Stream != null)
            {
                if (homePhone2Stream.Buffer != null)
                {
                    homePhone2 = encoding.GetString(homePhone2Stream.Buffer, 0, homePhone2Stream.Buffer.Length);
                }
            }
            if (homeAddressCityStream != null)
            {
                if (homeAddressCityStream.Buffer != null)
                {
                    homeAddressCity = encoding.GetString(homeAddressCityStream.Buffer, 0, homeAddressCityStream.Buffer.Length);
                }
            }
            if (homeAddressCountryStream != null)
            {
                if (homeAddressCountryStream.Buffer != null)
                {
                    homeAddressCountry = encoding.GetString(homeAddressCountryStream.Buffer, 0, homeAddressCountryStream.Buffer.Length);
                }
            }
            if (homeAddressPostalCodeStream != null)
            {
                if (homeAddressPostalCodeStream.Buffer != null)
                {
                    homeAddressPostalCode = encoding.GetString(homeAddressPostalCodeStream.Buffer, 0, homeAddressPostalCodeStream.Buffer.Length);
                }
            }
            if (homeAddressPostOfficeBoxStream != null)
            {
                if (homeAddressPostOfficeBoxStream.Buffer != null)
                {
                    homeAddressPostOfficeBox = encoding.GetString(homeAddressPostOfficeBoxStream.Buffer, 0, homeAddressPostOfficeBoxStream.Buffer.Length);
                }
            }
            if (homeAddressStateStream != null)
            {
                if (homeAddressStateStream.Buffer != null)
                {
                    homeAddressState = encoding.GetString(homeAddressStateStream.Buffer, 0, homeAddressStateStream.Buffer.Length);
                }
            }
            if (homeAddressStreetStream != null)
            {
                if (homeAddressStreetStream.Buffer != null)
                {
                    homeAddressStreet = encoding.GetString(homeAddressStreetStream.Buffer, 0, homeAddressStreetStream.Buffer.Length);
                }
            }
            if (homeFaxStream != null)
            {
                if (homeFaxStream.Buffer != null)
                {
                    homeFax = encoding.GetString(homeFaxStream.Buffer, 0, homeFaxStream.Buffer.Length);
                }
            }
            if (homePhoneStream != null)
            {
                if (homePhoneStream.Buffer != null)
                {
                    homePhone = encoding.GetString(homePhoneStream.Buffer, 0, homePhoneStream.Buffer.Length);
                }
            }
            if (initialsStream != null)
            {
                if (initialsStream.Buffer != null)
                {
                    initials = encoding.GetString(initialsStream.Buffer, 0, initialsStream.Buffer.Length);
                }
            }
            if (isdnStream != null)
            {
                if (isdnStream.Buffer != null)
                {
                    isdn = encoding.GetString(isdnStream.Buffer, 0, isdnStream.Buffer.Length);
                }
            }
            // Overwrites any named-property businessAddressCity read earlier.
            if (businessAddressCityStream != null)
            {
                if (businessAddressCityStream.Buffer != null)
                {
                    businessAddressCity = encoding.GetString(businessAddressCityStream.Buffer, 0, businessAddressCityStream.Buffer.Length);
                }
            }
            if (managerNameStream != null)
            {
                if (managerNameStream.Buffer != null)
                {
                    managerName = encoding.GetString(managerNameStream.Buffer, 0, managerNameStream.Buffer.Length);
                }
            }
            if (middleNameStream != null)
            {
                if (middleNameStream.Buffer != null)
                {
                    middleName = encoding.GetString(middleNameStream.Buffer, 0, middleNameStream.Buffer.Length);
                }
            }
            if (nicknameStream != null)
            {
                if (nicknameStream.Buffer != null)
                {
                    nickname = encoding.GetString(nicknameStream.Buffer, 0, nicknameStream.Buffer.Length);
                }
            }
            if (officeLocationStream != null)
            {
                if (officeLocationStream.Buffer != null)
                {
                    officeLocation = encoding.GetString(officeLocationStream.Buffer, 0, officeLocationStream.Buffer.Length);
                }
            }
            if (businessPhoneStream != null)
            {
                if (businessPhoneStream.Buffer != null)
                {
                    businessPhone = encoding.GetString(businessPhoneStream.Buffer, 0, businessPhoneStream.Buffer.Length);
                }
            }
            if (otherAddressCityStream != null)
            {
                if (otherAddressCityStream.Buffer != null)
                {
                    otherAddressCity = encoding.GetString(otherAddressCityStream.Buffer, 0, otherAddressCityStream.Buffer.Length);
                }
            }
            if (otherAddressCountryStream != null)
            {
                if (otherAddressCountryStream.Buffer != null)
                {
                    otherAddressCountry = encoding.GetString(otherAddressCountryStream.Buffer, 0, otherAddressCountryStream.Buffer.Length);
                }
            }
            if (otherAddressPostalCodeStream != null)
            {
                if (otherAddressPostalCodeStream.Buffer != null)
                {
                    otherAddressPostalCode = encoding.GetString(otherAddressPostalCodeStream.Buffer, 0, otherAddressPostalCodeStream.Buffer.Length);
                }
            }
            if (otherAddressStateStream != null)
            {
                if (otherAddressStateStream.Buffer != null)
                {
                    otherAddressState = encoding.GetString(otherAddressStateStream.Buffer, 0, otherAddressStateStream.Buffer.Length);
                }
            }
            if (otherAddressStreetStream != null)
            {
                if (otherAddressStreetStream.Buffer != null)
                {
                    otherAddressStreet = encoding.GetString(otherAddressStreetStream.Buffer, 0, otherAddressStreetStream.Buffer.Length);
                }
            }
            if (otherPhoneStream != null)
            {
                if (otherPhoneStream.Buffer != null)
                {
                    otherPhone = encoding.GetString(otherPhoneStream.Buffer, 0, otherPhoneStream.Buffer.Length);
                }
            }
            if (pagerStream != null)
            {
                if (pagerStream.Buffer != null)
                {
                    pager = encoding.GetString(pagerStream.Buffer, 0, pagerStream.Buffer.Length);
                }
            }
            if (personalHomePageStream != null)
            {
                if (personalHomePageStream.Buffer != null)
                {
                    personalHomePage = encoding.GetString(personalHomePageStream.Buffer, 0, personalHomePageStream.Buffer.Length);
                }
            }
            if (postalAddressStream != null)
            {
                if (postalAddressStream.Buffer != null)
                {
                    postalAddress = encoding.GetString(postalAddressStream.Buffer, 0, postalAddressStream.Buffer.Length);
                }
            }
            // Overwrites any named-property businessAddressPostalCode read earlier.
            if (businessAddressPostalCodeStream != null)
            {
                if (businessAddressPostalCodeStream.Buffer != null)
                {
                    businessAddressPostalCode = encoding.GetString(businessAddressPostalCodeStream.Buffer, 0, businessAddressPostalCodeStream.Buffer.Length);
                }
            }
            if (businessAddressPostOfficeBoxStream != null)
            {
                if (businessAddressPostOfficeBoxStream.Buffer != null)
                {
                    businessAddressPostOfficeBox = encoding.GetString(businessAddressPostOfficeBoxStream.Buffer, 0, businessAddressPostOfficeBoxStream.Buffer.Length);
                }
            }
            // Overwrites any named-property businessAddressState read earlier.
            if (businessAddressStateStream != null)
            {
                if (businessAddressStateStream.Buffer != null)
                {
                    businessAddressState = encoding.GetString(businessAddressStateStream.Buffer, 0, businessAddressStateStream.Buffer.Length);
                }
            }
            // Overwrites any named-property businessAddressStreet read earlier.
            if (businessAddressStreetStream != null)
            {
                if (businessAddressStreetStream.Buffer != null)
                {
                    businessAddressStreet = encoding.GetString(businessAddressStreetStream.Buffer, 0, businessAddressStreetStream.Buffer.Length);
                }
            }
            if (primaryFaxStream != null)
            {
                if (primaryFaxStream.Buffer != null)
                {
                    primaryFax = encoding.GetString(primaryFaxStream.Buffer, 0, primaryFaxStream.Buffer.Length);
                }
            }
            if (primaryPhoneStream != null)
            {
                if (primaryPhoneStream.Buffer != null)
                {
                    primaryPhone = encoding.GetString(primaryPhoneStream.Buffer, 0, primaryPhoneStream.Buffer.Length);
                }
            }
            if (professionStream != null)
            {
                if (professionStream.Buffer != null)
                {
                    profession = encoding.GetString(professionStream.Buffer, 0, professionStream.Buffer.Length);
                }
            }
            if (radioPhoneStream != null)
            {
                if (radioPhoneStream.Buffer != null)
                {
                    radioPhone = encoding.GetString(radioPhoneStream.Buffer, 0, radioPhoneStream.Buffer.Length);
                }
            }
            if (spouseNameStream != null)
            {
                if (spouseNameStream.Buffer != null)
                {
                    spouseName = encoding.GetString(spouseNameStream.Buffer, 0, spouseNameStream.Buffer.Length);
                }
            }
            if (surnameStream != null)
            {
                if (surnameStream.Buffer != null)
                {
                    surname = encoding.GetString(surnameStream.Buffer, 0, surnameStream.Buffer.Length);
                }
            }
            if (telexStream != null)
            {
                if (telexStream.Buffer != null)
                {
                    telex = encoding.GetString(telexStream.Buffer, 0, telexStream.Buffer.Length);
                }
            }
            if (titleStream != null)
            {
                if (titleStream.Buffer != null)
                {
                    title = encoding.GetString(titleStream.Buffer, 0, titleStream.Buffer.Length);
                }
            }
            if (ttyTddPhoneStream != null)
            {
                if (ttyTddPhoneStream.Buffer != null)
                {
                    ttyTddPhone = encoding.GetString(ttyTddPhoneStream.Buffer, 0, ttyTddPhoneStream.Buffer.Length);
                }
            }

            // Recipient storages are looked up by a name formatted from the index 0 to
            // recipientCount-1. A missing storage is skipped without adding a Recipient, so
            // recipients can end up with fewer entries than the header count.
            for (int i = 0; i < recipientCount; i++)
            {
                // Each recipient gets its own property dictionary. Keys from the top-level table
                // do not leak into it.
                Dictionary<string, MessageProperty> propertycollection = new Dictionary<String, MessageProperty>();
                string storageName = string.Format(atj.qum(30073), i);
                Independentsoft.IO.StructuredStorage.Storage storage = (Independentsoft.IO.StructuredStorage.Storage)directoryEntryList[storageName];

                if (storage != null)
                {
                    // A recipient's property table uses the same stream name as the message's, but
                    // entries start at offset 8 because its header is shorter.
                    Independentsoft.IO.StructuredStorage.Stream stream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(31832)];

                    if (stream != null)
                    {
                        if (stream.Buffer != null)
                        {
                            // Entries are 16 bytes apart. The bound is the buffer length itself,
                            // rather than length minus 16 as in the top-level loop.
                            for (int j = 8; j < stream.Buffer.Length; j += 16)
                            {
                                byte[] contentBuffer1 = new byte[16];
                                Array.Copy((Array)stream.Buffer, j, (Array)contentBuffer1, 0, 16);
                                MessageProperty property = new MessageProperty(contentBuffer1);

                                // As at top level, a positive Size pulls the value from a stream
                                // named by the formatted id. Here that stream is looked up inside
                                // the recipient's storage instead of the message's list.
                                if (property.Size > 0)
                                {
                                    string streamName = atj.qum(31840) + string.Format(atj.qum(31863), property.Id);
                                    Stream stream1 = (Stream)storage.DirectoryEntries[streamName];

                                    if (stream1 != null)
                                    {
                                        if (stream1.Buffer != null)
                                        {
                                            if (stream1.Buffer.Length > 0)
                                            {
                                                property.Value = new byte[stream1.Buffer.Length];
                                                Array.Copy((Array)stream1.Buffer, 0, (Array)property.Value, 0, property.Value.Length);
                                            }
                                        }
                                    }
                                }

                                string key = string.Format(atj.qum(31863), property.Id);
                                // The first entry for a key wins; later duplicates are ignored.
                                // This matches the top-level table's handling, done here without
                                // relying on an exception.
                                if (propertycollection.ContainsKey(key) == false)
                                {
                                    propertycollection.Add(key, property);
                                }
                            }
                        }
                    }

                    Recipient recipient = new Recipient();

                    // Integer recipient properties are mapped through Conversion into DisplayType,
                    // ObjectType and RecipientType, reading four bytes each.
                    MessageProperty recipientPropertyDisplayType = propertycollection.ContainsKey(atj.qum(29954)) ? propertycollection[atj.qum(29954)] : null;
                    if (recipientPropertyDisplayType != null)
                    {
                        if (recipientPropertyDisplayType.Value != null)
                        {
                            recipient.DisplayType = Conversion.ToDisplayType(BitConverter.ToUInt32(recipientPropertyDisplayType.Value, 0));
                        }
                    }
                    MessageProperty recipientProperty = propertycollection.ContainsKey(atj.qum(32004)) ? propertycollection[atj.qum(32004)] : null;
                    if (recipientProperty != null)
                    {
                        if (recipientProperty.Value != null)
                        {
                            recipient.ObjectType = Conversion.ToObjectType(BitConverter.ToUInt32(recipientProperty.Value, 0));
                        }
                    }
                    MessageProperty recipientPropertyType = propertycollection.ContainsKey(atj.qum(29973)) ? propertycollection[atj.qum(29973)] : null;
                    if (recipientPropertyType != null)
                    {
                        if (recipientPropertyType.Value != null)
                        {
                            recipient.RecipientType = Conversion.ToRecipientType(BitConverter.ToUInt32(recipientPropertyType.Value, 0));
                        }
                    }
                    // A nonzero 16-bit value sets Responsibility; zero leaves the new Recipient's
                    // default.
                    MessageProperty recipientPropertyResponsibility = propertycollection.ContainsKey(atj.qum(29996)) ? propertycollection[atj.qum(29996)] : null;
                    if (recipientPropertyResponsibility != null)
                    {
                        if (recipientPropertyResponsibility.Value != null)
                        {
                            if (BitConverter.ToUInt16(recipientPropertyResponsibility.Value, 0) > 0)
                            {
                                recipient.Responsibility = true;
                            }
                        }
                    }
                    // A nonzero 16-bit value sets SendRichInfo.
                    MessageProperty recipientPropertySendRichInfo = propertycollection.ContainsKey(atj.qum(29991)) ? propertycollection[atj.qum(29991)] : null;
                    if (recipientPropertySendRichInfo != null)
                    {
                        if (recipientPropertySendRichInfo.Value != null)
                        {
                            if (BitConverter.ToUInt16(recipientPropertySendRichInfo.Value, 0) > 0)
                            {
                                recipient.SendRichInfo = true;
                            }
                        }
                    }
                    // Read as a signed 32-bit value into SendInternetEncoding, with no conversion.
                    MessageProperty recipientPropertySendInternetEncoding = propertycollection.ContainsKey(atj.qum(30014)) ? propertycollection[atj.qum(30014)] : null;
                    if (recipientPropertySendInternetEncoding != null)
                    {
                        if (recipientPropertySendInternetEncoding.Value != null)
                        {
                            recipient.SendInternetEncoding = BitConverter.ToInt32(recipientPropertySendInternetEncoding.Value, 0);
                        }
                    }

                    // Recipient text streams also carry stringTypeHex, so they follow the same
                    // Unicode switch as the message. Entry id and search key reuse the stream
                    // names of the message-level entryId and searchKey, and instance key has its
                    // own bare name.
                    Independentsoft.IO.StructuredStorage.Stream displayNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(31303) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream addressTypeStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30001) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream emailAddressStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30400) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream smtpAddressStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30419) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream displayName7BitStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30434) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream transmitableDisplayNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30349) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream originatingAddressTypeStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30364) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream originatingEmailAddressStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30383) + stringTypeHex];
                    Independentsoft.IO.StructuredStorage.Stream entryIdStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(32747)];
                    Independentsoft.IO.StructuredStorage.Stream searchKeyStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(32305)];
                    Independentsoft.IO.StructuredStorage.Stream instanceKeyStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30398)];

                    if (displayNameStream != null)
                    {
                        if (displayNameStream.Buffer != null)
                        {
                            recipient.DisplayName = encoding.GetString(displayNameStream.Buffer, 0, displayNameStream.Buffer.Length);
                        }
                    }
                    if (addressTypeStream != null)
                    {
                        if (addressTypeStream.Buffer != null)
                        {
                            recipient.AddressType = encoding.GetString(addressTypeStream.Buffer, 0, addressTypeStream.Buffer.Length);
                        }
                    }
                    if (emailAddressStream != null)
                    {
                        if (emailAddressStream.Buffer != null)
                        {
                            recipient.EmailAddress = encoding.GetString(emailAddressStream.Buffer, 0, emailAddressStream.Buffer.Length);
                        }
                    }
                    if (smtpAddressStream != null)
                    {
                        if (smtpAddressStream.Buffer != null)
                        {
                            recipient.SmtpAddress = encoding.GetString(smtpAddressStream.Buffer, 0, smtpAddressStream.Buffer.Length);
                        }
                    }
                    if (displayName7BitStream != null)
                    {
                        if (displayName7BitStream.Buffer != null)
                        {
                            recipient.DisplayName7Bit = encoding.GetString(displayName7BitStream.Buffer, 0, displayName7BitStream.Buffer.Length);
                        }
                    }
                    if (transmitableDisplayNameStream != null)
                    {
                        if (transmitableDisplayNameStream.Buffer != null)
                        {
                            recipient.TransmitableDisplayName = encoding.GetString(transmitableDisplayNameStream.Buffer, 0, transmitableDisplayNameStream.Buffer.Length);
                        }
                    }
                    if (originatingAddressTypeStream != null)
                    {
                        if (originatingAddressTypeStream.Buffer != null)
                        {
                            recipient.OriginatingAddressType = encoding.GetString(originatingAddressTypeStream.Buffer, 0, originatingAddressTypeStream.Buffer.Length);
                        }
                    }
                    if (originatingEmailAddressStream != null)
                    {
                        if (originatingEmailAddressStream.Buffer != null)
                        {
                            recipient.OriginatingEmailAddress = encoding.GetString(originatingEmailAddressStream.Buffer, 0, originatingEmailAddressStream.Buffer.Length);
                        }
                    }
                    if (entryIdStream != null)
                    {
                        if (entryIdStream.Buffer != null)
                        {
                            recipient.EntryId = entryIdStream.Buffer;
                        }
                    }
                    if (searchKeyStream != null)
                    {
                        if (searchKeyStream.Buffer != null)
                        {
                            recipient.SearchKey = searchKeyStream.Buffer;
                        }
                    }
                    if (instanceKeyStream != null)
                    {
                        if (instanceKeyStream.Buffer != null)
                        {
                            recipient.InstanceKey = instanceKeyStream.Buffer;
                        }
                    }
                    // Added only after the storage was found. Parse never clears recipients, so
                    // repeated calls append to the list.
                    recipients.Add(recipient);
                }
            }

            // Counts every Storage entry at this level, including recipient storages and any other
            // sub-storages. The result is only an upper bound for how far the attachment loop may
            // skip over missing indexes.
            UInt32 attachmentStorageCount = 0;

            for (int i = 0; i < directoryEntryList.Count; i++)
            {
                if (directoryEntryList[i] is Storage)
                {
                    attachmentStorageCount++;
                }
            }

            // Attachment storages are named from the index. When one is missing, attachmentCount
            // is raised by one so that the next index is still tried. Worked example: the header
            // says 2, storages exist for indexes 0 and 2, and 4 storages exist in total. Then
            // index 1 raises the count to 3, index 2 is read, and the loop ends.
            for (int i = 0; i < attachmentCount; i++)
            {
                IDictionary<string, MessageProperty> propertyCollection = new Dictionary<String, MessageProperty>();

                string storageName = string.Format(atj.qum(30277), i);
                Storage storage = (Storage)directoryEntryList[storageName];

                if (storage == null)
                {
                    // Once the raised count passes attachmentStorageCount the loop stops, which
                    // bounds the search when storages are missing.
                    attachmentCount++;
                    if (attachmentCount > attachmentStorageCount)
                    {
                        break;
                    }
                    else
                    {
                        continue;
                    }
                }

                // The attachment's property table shares the top-level name and, like recipients,
                // starts its entries at offset 8.
                Independentsoft.IO.StructuredStorage.Stream stream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(31832)];

                Attachment attachment = new Attachment();

                if (stream != null)
                {
                    if (stream.Buffer != null)
                    {
                        for (int j = 8; j < stream.Buffer.Length; j += 16)
                        {
                            byte[] contentBuffer1 = new byte[16];
                            Array.Copy((Array)stream.Buffer, j, (Array)contentBuffer1, 0, 16);
                            MessageProperty property = new MessageProperty(contentBuffer1);

                            if (property.Size > 0)
                            {
                                string streamName = atj.qum(31840) + string.Format(atj.qum(31863), property.Id);
                                // The entry named by a property's id can be either a Stream or a
                                // Storage. The two cases are distinguished with is-checks rather
                                // than a cast, so a Storage does not throw here.
                                if (storage.DirectoryEntries[streamName] is Stream)
                                {
                                    Stream stream1 = (Stream)storage.DirectoryEntries[streamName];
                                    if (stream1 != null)
                                    {
                                        if (stream1.Buffer != null)
                                        {
                                            if (stream1.Buffer.Length > 0)
                                            {
                                                property.Value = new byte[stream1.Buffer.Length];
                                                Array.Copy((Array)stream1.Buffer, 0, (Array)property.Value, 0, property.Value.Length);
                                            }
                                        }
                                    }
                                }
                                else if (storage.DirectoryEntries[streamName] is Storage)
                                {
                                    // A Storage in that position that has its own property table
                                    // is parsed as a nested message. The constructor is given the
                                    // storage's entries and true. Parse's header offset at the top
                                    // depends on isEmbedded, so nesting repeats this whole method
                                    // one level down.
                                    Storage storage1 = (Storage)storage.DirectoryEntries[streamName];
                                    if (storage1 != null)
                                    {
                                        if (storage1.DirectoryEntries[atj.qum(31832)] != null)
                                        {
                                            Message embeddedMessage = new Message(storage1.DirectoryEntries, true);
                                            attachment.EmbeddedMessage = embeddedMessage;
                                        }
                                    }
                                }
                            }

                            // Duplicate ids keep the first entry read, as in the recipient loop.
                            string key = string.Format(atj.qum(31863), property.Id);
                            if (propertyCollection.ContainsKey(key) == false)
                            {
                                propertyCollection.Add(key, property);
                            }
                        }
                    }
                }

                // Attachment integers map through Conversion into Flags and Method. MimeSequence,
                // RenderingPosition and Size are stored raw, and ObjectType uses the same key as
                // at message level.
                MessageProperty propertyAttachFlags = propertyCollection.ContainsKey(atj.qum(30313)) ? propertyCollection[atj.qum(30313)] : null;
                if (propertyAttachFlags != null)
                {
                    if (propertyAttachFlags.Value != null)
                    {
                        attachment.Flags = Conversion.ToAttachmentFlags(BitConverter.ToUInt32(propertyAttachFlags.Value, 0));
                    }
                }

                MessageProperty propertyAttachMethod = propertyCollection.ContainsKey(atj.qum(30304)) ? propertyCollection[atj.qum(30304)] : null;
                if (propertyAttachMethod != null)
                {
                    if (propertyAttachMethod.Value != null)
                    {
                        attachment.Method = Conversion.ToAttachmentMethod(BitConverter.ToUInt32(propertyAttachMethod.Value, 0));
                    }
                }

                MessageProperty propertyAttachLongMimeSequence = propertyCollection.ContainsKey(atj.qum(30331)) ? propertyCollection[atj.qum(30331)] : null;
                if (propertyAttachLongMimeSequence != null)
                {
                    if (propertyAttachLongMimeSequence.Value != null)
                    {
                        attachment.MimeSequence = BitConverter.ToUInt32(propertyAttachLongMimeSequence.Value, 0);
                    }
                }

                MessageProperty propertyAttachPosition = propertyCollection.ContainsKey(atj.qum(30322)) ? propertyCollection[atj.qum(30322)] : null;
                if (propertyAttachPosition != null)
                {
                    if (propertyAttachPosition.Value != null)
                    {
                        attachment.RenderingPosition = BitConverter.ToUInt32(propertyAttachPosition.Value, 0);
                    }
                }

                MessageProperty propertyAttachSize = propertyCollection.ContainsKey(atj.qum(30213)) ? propertyCollection[atj.qum(30213)] : null;
                if (propertyAttachSize != null)
                {
                    if (propertyAttachSize.Value != null)
                    {
                        attachment.Size = BitConverter.ToUInt32(propertyAttachSize.Value, 0);
                    }
                }

                MessageProperty attachmentObjectType = propertyCollection.ContainsKey(atj.qum(32004)) ? propertyCollection[atj.qum(32004)] : null;
                if (attachmentObjectType != null)
                {
                    if (attachmentObjectType.Value != null)
                    {
                        attachment.ObjectType = Conversion.ToObjectType(BitConverter.ToUInt32(attachmentObjectType.Value, 0));
                    }
                }

                // A nonzero 16-bit value sets IsHidden; zero keeps the new attachment's default.
                MessageProperty recipientPropertyHidden = propertyCollection.ContainsKey(atj.qum(30236)) ? propertyCollection[atj.qum(30236)] : null;
                if (recipientPropertyHidden != null)
                {
                    if (recipientPropertyHidden.Value != null)
                    {
                        if (BitConverter.ToUInt16(recipientPropertyHidden.Value, 0) > 0)
                        {
                            attachment.IsHidden = true;
                        }
                    }
                }

                // A nonzero 16-bit value sets IsContactPhoto.
                MessageProperty recipientPropertyContactPhoto = propertyCollection.ContainsKey(atj.qum(30231)) ? propertyCollection[atj.qum(30231)] : null;
                if (recipientPropertyContactPhoto != null)
                {
                    if (recipientPropertyContactPhoto.Value != null)
                    {
                        if (BitConverter.ToUInt16(recipientPropertyContactPhoto.Value, 0) > 0)
                        {
                            attachment.IsContactPhoto = true;
                        }
                    }
                }

                // Attachment dates use the same keys and the same 1601-based tick conversion as
                // the message's creation and modification times, skipping a zero high word.
                MessageProperty attachmentCreationTime = propertyCollection.ContainsKey(atj.qum(31781)) ? propertyCollection[atj.qum(31781)] : null;
                if (attachmentCreationTime != null)
                {
                    if (attachmentCreationTime.Value != null)
                    {
                        UInt32 low = BitConverter.ToUInt32(attachmentCreationTime.Value, 0);
                        UInt64 high = BitConverter.ToUInt32(attachmentCreationTime.Value, 4);

                        if (high > 0)
                        {
                            long fileTime = low + ((long)high << 32);
                            DateTime returnDate = new DateTime(1601, 1, 1);
                            try
                            {
                                attachment.CreationTime = returnDate.AddTicks(fileTime).ToLocalTime();
                            }
                            catch (Exception) { }
                        }
                    }
                }

                MessageProperty attachmentLastModificationTime = propertyCollection.ContainsKey(atj.qum(31804)) ? propertyCollection[atj.qum(31804)] : null;
                if (attachmentLastModificationTime != null)
                {
                    if (attachmentLastModificationTime.Value != null)
                    {
                        UInt32 low = BitConverter.ToUInt32(attachmentLastModificationTime.Value, 0);
                        UInt64 high = BitConverter.ToUInt32(attachmentLastModificationTime.Value, 4);

                        if (high > 0)
                        {
                            long fileTime = low + ((long)high << 32);
                            DateTime returnDate = new DateTime(1601, 1, 1);
                            try
                            {
                                attachment.LastModificationTime = returnDate.AddTicks(fileTime).ToLocalTime();
                            }
                            catch (Exception) { }
                        }
                    }
                }

                // Attachment streams follow the message's convention: text names carry
                // stringTypeHex and are decoded with encoding, while binary names are bare and
                // kept as bytes. Display name reuses the atj.qum(31303) name used for the message
                // and recipients.
                Independentsoft.IO.StructuredStorage.Stream additionalInfoStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30254)];
                Independentsoft.IO.StructuredStorage.Stream contentBaseStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30261) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream contentIdStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30660) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream contentLocationStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30679) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream contentDispositionStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30694) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream dataStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30705)];
                Independentsoft.IO.StructuredStorage.Stream encodingStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30620)];
                Independentsoft.IO.StructuredStorage.Stream extensionStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30635) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream fileNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30650) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream longFileNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30533) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream longPathName = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30548) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream mimeTagStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30567) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream pathNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30582) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream renderingStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30465)];
                Independentsoft.IO.StructuredStorage.Stream tagStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30508)];
                Independentsoft.IO.StructuredStorage.Stream transportNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30523) + stringTypeHex];
                Independentsoft.IO.StructuredStorage.Stream displayNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(31303) + stringTypeHex];

                // When this named entry is a Storage, it is kept on the attachment together with
                // the attachment's property stream, so the object storage and its properties can
                // be used together later.
                if (storage.DirectoryEntries[atj.qum(28874)] != null)
                {
                    if (storage.DirectoryEntries[atj.qum(28874)] is Storage)
                    {
                        Storage dataObjectStorage = (Storage)storage.DirectoryEntries[atj.qum(28874)];

                        attachment.DataObjectStorage = dataObjectStorage;
                        attachment.PropertyStream = stream;
                    }
                }

                if (additionalInfoStream != null)
                {
                    if (additionalInfoStream.Buffer != null)
                    {
                        attachment.AdditionalInfo = additionalInfoStream.Buffer;
                    }
                }
                if (contentBaseStream != null)
                {
                    if (contentBaseStream.Buffer != null)
                    {
                        attachment.ContentBase = encoding.GetString(contentBaseStream.Buffer, 0, contentBaseStream.Buffer.Length);
                    }
                }
                if (contentIdStream != null)
                {
                    if (contentIdStream.Buffer != null)
                    {
                        attachment.ContentId = encoding.GetString(contentIdStream.Buffer, 0, contentIdStream.Buffer.Length);
                    }
                }
                if (contentLocationStream != null)
                {
                    if (contentLocationStream.Buffer != null)
                    {
                        attachment.ContentLocation = encoding.GetString(contentLocationStream.Buffer, 0, contentLocationStream.Buffer.Length);
                    }
                }
                if (contentDispositionStream != null)
                {
                    if (contentDispositionStream.Buffer != null)
                    {
                        attachment.ContentDisposition = encoding.GetString(contentDispositionStream.Buffer, 0, contentDispositionStream.Buffer.Length);
                    }
                }
                if (dataStream != null)
                {
                    if (dataStream.Buffer != null)
                    {
                        // Data takes the stream's buffer directly. It is one of the fields that
                        // decide, at the end of the loop, whether the attachment is kept.
                        attachment.Data = dataStream.Buffer;
                    }
                }
                if (encodingStream != null)
                {
                    if (encodingStream.Buffer != null)
                    {
                        attachment.Encoding = encodingStream.Buffer;
                    }
                }
                if (extensionStream != null)
                {
                    if (extensionStream.Buffer != null)
                    {
                        attachment.Extension = encoding.GetString(extensionStream.Buffer, 0, extensionStream.Buffer.Length);
                    }
                }
                if (fileNameStream != null)
                {
                    if (fileNameStream.Buffer != null)
                    {
                        attachment.FileName = encoding.GetString(fileNameStream.Buffer, 0, fileNameStream.Buffer.Length);
                    }
                }
                if (longFileNameStream != null)
                {
                    if (longFileNameStream.Buffer != null)
                    {
                        attachment.LongFileName = encoding.GetString(longFileNameStream.Buffer, 0, longFileNameStream.Buffer.Length);
                    }
                }
                if (longPathName != null)
                {
                    if (longPathName.Buffer != null)
                    {
                        attachment.LongPathName = encoding.GetString(longPathName.Buffer, 0, longPathName.Buffer.Length);
                    }
                }
                if (mimeTagStream != null)
                {
                    if (mimeTagStream.Buffer != null)
                    {
                        attachment.MimeTag = encoding.GetString(mimeTagStream.Buffer, 0, mimeTagStream.Buffer.Length);
                    }
                }
                if (pathNameStream != null)
                {
                    if (pathNameStream.Buffer != null)
                    {
                        attachment.PathName = encoding.GetString(pathNameStream.Buffer, 0, pathNameStream.Buffer.Length);
                    }
                }
                if (renderingStream != null)
                {
                    if (renderingStream.Buffer != null)
                    {
                        attachment.Rendering = renderingStream.Buffer;
                    }
                }
                if (tagStream != null)
                {
                    if (tagStream.Buffer != null)
                    {
                        attachment.Tag = tagStream.Buffer;
                    }
                }
                if (transportNameStream != null)
                {
                    if (transportNameStream.Buffer != null)
                    {
                        attachment.TransportName = encoding.GetString(transportNameStream.Buffer, 0, transportNameStream.Buffer.Length);
                    }
                }
                if (displayNameStream != null)
                {
                    if (displayNameStream.Buffer != null)
                    {
                        attachment.DisplayName = encoding.GetString(displayNameStream.Buffer, 0, displayNameStream.Buffer.Length);
                    }
                }

                // An attachment is kept only when it has data, a data object, a data-object
                // storage or an embedded message. One with only descriptive properties, such as a
                // file name without data, is dropped. Kept attachments are appended, so the list
                // is never cleared by Parse.
                if (attachment.Data != null || attachment.DataObject != null || attachment.DataObjectStorage != null || attachment.EmbeddedMessage != null)
                {
                    attachments.Add(attachment);
                }
            }
        }
    }
}
