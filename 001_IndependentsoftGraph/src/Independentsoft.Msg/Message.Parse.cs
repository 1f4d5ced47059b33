using System;
using System.Text;
using System.Collections.Generic;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
    public partial class Message
    {
        private void Parse(DirectoryEntryList directoryEntryList, IDictionary<string, string> valueDictionary)
        {
            int propertyIndex = 24;
            ayb = new Dictionary<string, MessageProperty>();
            Stream propertyStorage = (Stream)directoryEntryList[atj.qum(31832)];

            UInt32 recipientCount = 0;
            UInt32 attachmentCount = 0;
            if (propertyStorage != null)
            {
                UInt32 reserved1 = BitConverter.ToUInt32(propertyStorage.Buffer, 0);
                UInt32 reserved2 = BitConverter.ToUInt32(propertyStorage.Buffer, 4);
                UInt32 nextRecipientId = BitConverter.ToUInt32(propertyStorage.Buffer, 8);
                UInt32 nextAttachmentId = BitConverter.ToUInt32(propertyStorage.Buffer, 12);
                recipientCount = BitConverter.ToUInt32(propertyStorage.Buffer, 16);
                attachmentCount = BitConverter.ToUInt32(propertyStorage.Buffer, 20);
            }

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
                    for (int i = propertyIndex; i <= propertyStorage.Buffer.Length - 16; i += 16)
                    {
                        byte[] contentBuffer = new byte[16];
                        System.Array.Copy((Array)propertyStorage.Buffer, i, (Array)contentBuffer, 0, 16);
                        MessageProperty messageProperty = new MessageProperty(contentBuffer);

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
                                        messageProperty.Value = new byte[propertyStream.Buffer.Length];
                                        System.Array.Copy((Array)propertyStream.Buffer, 0, (Array)messageProperty.Value, 0, messageProperty.Value.Length);
                                    }
                                }
                            }
                        }

                        string key = string.Format(atj.qum(31863), messageProperty.Id);
                        try
                        {
                            ayb.Add(key, messageProperty);
                        }
                        catch (ArgumentException) { }
                    }
                }
            }

            MessageProperty propertyCodePage = ayb.ContainsKey(atj.qum(31756)) ? ayb[atj.qum(31756)] : null;
            if (propertyCodePage != null)
            {
                if (propertyCodePage.Value != null)
                {
                    internetCodePage = BitConverter.ToUInt32(propertyCodePage.Value, 0);
                }
            }

            MessageProperty propertyInternetCodePage = ayb.ContainsKey(atj.qum(31751)) ? ayb[atj.qum(31751)] : null;
            if (propertyInternetCodePage != null)
            {
                if (propertyInternetCodePage.Value != null)
                {
                    messageCodePage = BitConverter.ToUInt32(propertyInternetCodePage.Value, 0);
                }
            }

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

            MessageProperty propertyStoreSupportMask = ayb.ContainsKey(atj.qum(31774)) ? ayb[atj.qum(31774)] : null;
            if (propertyStoreSupportMask != null)
            {
                if (propertyStoreSupportMask.Value != null)
                {
                    UInt32 supportMask = BitConverter.ToUInt32(propertyStoreSupportMask.Value, 0);

                    storeSupportMasks = Conversion.ToStoreSupportMasks(supportMask);

                    if ((supportMask & 262144) == 262144)
                    {
                        encoding = Encoding.Unicode;
                        bgt = atj.qum(31761);
                        stringType = 0x1F;
                        bgv = atj.qum(31788);
                        multipleStringType = 4127;
                    }
                }
            }

            int byteLength = encoding.GetBytes(atj.qum(31787)).Length;

            MessageProperty propertyCreationTime = ayb.ContainsKey(atj.qum(31781)) ? ayb[atj.qum(31781)] : null;
            if (propertyCreationTime != null)
            {
                if (propertyCreationTime.Value != null)
                {
                    UInt32 low = BitConverter.ToUInt32(propertyCreationTime.Value, 0);
                    UInt64 high = BitConverter.ToUInt32(propertyCreationTime.Value, 4);

                    if (high > 0)
                    {
                        long fileTime = low + ((long)high << 32);
                        DateTime returnDate = new DateTime(1601, 1, 1);
                        try
                        {
                            creationTime = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            MessageProperty propertyLastModificationTime = ayb.ContainsKey(atj.qum(31804)) ? ayb[atj.qum(31804)] : null;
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

            MessageProperty propertyClientSubmitTime = ayb.ContainsKey(atj.qum(31799)) ? ayb[atj.qum(31799)] : null;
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

            MessageProperty propertyDeliveryTime = ayb.ContainsKey(atj.qum(32206)) ? ayb[atj.qum(32206)] : null;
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

            MessageProperty propertyReceiveTime = ayb.ContainsKey(atj.qum(32193)) ? ayb[atj.qum(32193)] : null;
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

            MessageProperty propertyLastModicationTime = ayb.ContainsKey(atj.qum(32216)) ? ayb[atj.qum(32216)] : null;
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

            MessageProperty propertyRecordModificationTime = ayb.ContainsKey(atj.qum(32211)) ? ayb[atj.qum(32211)] : null;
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

            MessageProperty propertyStartDate = ayb.ContainsKey(atj.qum(32234)) ? ayb[atj.qum(32234)] : null;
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

            MessageProperty propertyEndDate = ayb.ContainsKey(atj.qum(32253)) ? ayb[atj.qum(32253)] : null;
            if (propertyEndDate != null)
            {
                if (propertyEndDate.Value != null)
                {
                    iconIndex = BitConverter.ToUInt32(propertyEndDate.Value, 0);
                }
            }

            MessageProperty propertyMessageSize = ayb.ContainsKey(atj.qum(32244)) ? ayb[atj.qum(32244)] : null;
            if (propertyMessageSize != null)
            {
                if (propertyMessageSize.Value != null)
                {
                    size = BitConverter.ToUInt32(propertyMessageSize.Value, 0);
                }
            }

            MessageProperty propertyMessageFlags = ayb.ContainsKey(atj.qum(32143)) ? ayb[atj.qum(32143)] : null;
            if (propertyMessageFlags != null)
            {
                if (propertyMessageFlags.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyMessageFlags.Value, 0);
                    messageFlags = Conversion.ToMessageFlagMasks(flags);
                }
            }

            MessageProperty propertyIsHidden = ayb.ContainsKey(atj.qum(32134)) ? ayb[atj.qum(32134)] : null;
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

            MessageProperty propertyIsRead = ayb.ContainsKey(atj.qum(32153)) ? ayb[atj.qum(32153)] : null;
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

            MessageProperty propertyHasRead = ayb.ContainsKey(atj.qum(32144)) ? ayb[atj.qum(32144)] : null;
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

            MessageProperty propertyHasAttachments = ayb.ContainsKey(atj.qum(32171)) ? ayb[atj.qum(32171)] : null;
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

            MessageProperty propertyRtfInSync = ayb.ContainsKey(atj.qum(32162)) ? ayb[atj.qum(32162)] : null;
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

            MessageProperty propertyIsConversationIndexTrackingEnabled = ayb.ContainsKey(atj.qum(32181)) ? ayb[atj.qum(32181)] : null;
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

            MessageProperty propertyFlagStatus = ayb.ContainsKey(atj.qum(32076)) ? ayb[atj.qum(32076)] : null;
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

            MessageProperty propertyIconIndex = ayb.ContainsKey(atj.qum(32071)) ? ayb[atj.qum(32071)] : null;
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

            MessageProperty propertyBccAddressType = ayb.ContainsKey(atj.qum(32094)) ? ayb[atj.qum(32094)] : null;
            if (propertyBccAddressType != null)
            {
                if (propertyBccAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyBccAddressType.Value, 0);
                    importance = Conversion.ToImportance(flags);
                }
            }

            MessageProperty propertyCcAddressType = ayb.ContainsKey(atj.qum(32081)) ? ayb[atj.qum(32081)] : null;
            if (propertyCcAddressType != null)
            {
                if (propertyCcAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyCcAddressType.Value, 0);
                    priority = Conversion.ToPriority(flags);
                }
            }

            MessageProperty propertyReceivedByAddressType = ayb.ContainsKey(atj.qum(32104)) ? ayb[atj.qum(32104)] : null;
            if (propertyReceivedByAddressType != null)
            {
                if (propertyReceivedByAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyReceivedByAddressType.Value, 0);
                    sensitivity = Conversion.ToSensitivity(flags);
                }
            }

            MessageProperty propertyReceivedRepresentingAddressType = ayb.ContainsKey(atj.qum(32099)) ? ayb[atj.qum(32099)] : null;
            if (propertyReceivedRepresentingAddressType != null)
            {
                if (propertyReceivedRepresentingAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyReceivedRepresentingAddressType.Value, 0);
                    lastVerbExecuted = Conversion.ToLastVerbExecuted(flags);
                }
            }

            MessageProperty propertyReplyRecipientAddressType = ayb.ContainsKey(atj.qum(32122)) ? ayb[atj.qum(32122)] : null;
            if (propertyReplyRecipientAddressType != null)
            {
                if (propertyReplyRecipientAddressType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyReplyRecipientAddressType.Value, 0);
                    flagStatus = Conversion.ToFlagStatus(flags);
                }
            }

            MessageProperty propertyRecipientType = ayb.ContainsKey(atj.qum(32013)) ? ayb[atj.qum(32013)] : null;
            if (propertyRecipientType != null)
            {
                if (propertyRecipientType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyRecipientType.Value, 0);
                    flagIcon = Conversion.ToFlagIcon(flags);
                }
            }

            MessageProperty propertyObjectType = ayb.ContainsKey(atj.qum(32004)) ? ayb[atj.qum(32004)] : null;
            if (propertyObjectType != null)
            {
                if (propertyObjectType.Value != null)
                {
                    UInt32 flags = BitConverter.ToUInt32(propertyObjectType.Value, 0);
                    objectType = Conversion.ToObjectType(flags);
                }
            }

            string propertyTagToFind = NamedPropertyKey.FromId(0x8554, StandardPropertySet.Common);

            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8552, StandardPropertySet.Common);

            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8516, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8517, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8560, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8539, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgv;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint count = property.Size / 4;

                                bbj = new List<string>();

                                for (int i = 0; i < count; i++)
                                {
                                    string streamName = atj.qum(31840) + propertyName + atj.qum(32017) + string.Format(atj.qum(31863), i);
                                    Stream stream = (Stream)directoryEntryList[streamName];

                                    if (stream != null)
                                    {
                                        if (stream.Buffer != null)
                                        {
                                            bbj.Add(encoding.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x853A, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgv;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                uint count = property.Size / 4;

                                bbk = new List<string>();

                                for (int i = 0; i < count; i++)
                                {
                                    string streamName = atj.qum(31840) + propertyName + atj.qum(32017) + string.Format(atj.qum(31863), i);
                                    Stream stream = (Stream)directoryEntryList[streamName];

                                    if (stream != null)
                                    {
                                        if (stream.Buffer != null)
                                        {
                                            bbk.Add(encoding.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromName(atj.qum(32019), StandardPropertySet.PublicStrings);

            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgv;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

                                    int trailingLength = byteLength;

                                    if (stream != null)
                                    {
                                        if (stream.Buffer != null)
                                        {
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

            propertyTagToFind = NamedPropertyKey.FromId(0x8535, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8534, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8580, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x851F, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8506, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x851C, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x851E, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x820D, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x820E, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8208, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x24, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8234, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8232, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8216, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcf = new RecurrencePattern(property.Value);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8116, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcf = new RecurrencePattern(property.Value);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8205, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8217, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8218, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8231, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x3, new byte[] { 144, 218, 216, 110, 11, 69, 27, 16, 152, 218, 0, 170, 0, 63, 19, 5 });
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcg = property.Value;
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8214, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8213, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x811F, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8121, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcm = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8102, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32060);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8110, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bco = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8111, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcp = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8103, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    bcq = true;
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x811C, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    bcr = true;
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8223, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8215, StandardPropertySet.Appointment);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8503, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8502, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8501, StandardPropertySet.Common);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8104, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8105, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x810F, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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
                                        bcs = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8101, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8129, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x812A, StandardPropertySet.Task);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8B05, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcz = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8B04, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcy = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8B03, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcx = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8B02, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bcw = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8B00, StandardPropertySet.Note);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8706, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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
                                        bdb = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8708, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32026);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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
                                        bdc = returnDate.AddTicks(fileTime).ToLocalTime();
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8700, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bdd = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8712, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bde = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8707, StandardPropertySet.Journal);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bdf = BitConverter.ToUInt32(property.Value, 0);
                            }
                        }
                    }
                }
            }

            MessageProperty replyRequestTime = ayb.ContainsKey(atj.qum(32059)) ? ayb[atj.qum(32059)] : null;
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
                            bdg = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            MessageProperty propertyReceivedByAddress = ayb.ContainsKey(atj.qum(32050) + bgv) ? ayb[atj.qum(32050) + bgv] : null;
            if (propertyReceivedByAddress != null)
            {
                if (propertyReceivedByAddress.Value != null)
                {
                    uint streamCount = propertyReceivedByAddress.Size / 4;

                    bdh = new List<string>();

                    for (int i = 0; i < streamCount; i++)
                    {
                        string streamName = atj.qum(32457) + bgv + atj.qum(32017) + string.Format(atj.qum(31863), i);

                        Stream stream = (Stream)directoryEntryList[streamName];

                        if (stream != null)
                        {
                            if (stream.Buffer != null)
                            {
                                bdh.Add(encoding.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
                            }
                        }
                    }
                }
            }

            MessageProperty propertyReceivedTime = ayb.ContainsKey(atj.qum(32472)) ? ayb[atj.qum(32472)] : null;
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
                            bfq = returnDate.AddTicks(fileTime).ToLocalTime();
                        }
                        catch (Exception) { }
                    }
                }
            }

            MessageProperty propertyCommonAttachFlags = ayb.ContainsKey(atj.qum(32467)) ? ayb[atj.qum(32467)] : null;
            if (propertyCommonAttachFlags != null)
            {
                if (propertyCommonAttachFlags.Value != null)
                {
                    short flags = BitConverter.ToInt16(propertyCommonAttachFlags.Value, 0);
                    gender = Conversion.ToGender(flags);
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8022, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32031);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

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

            propertyTagToFind = NamedPropertyKey.FromId(0x8015, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32042);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                if (BitConverter.ToUInt16(property.Value, 0) > 0)
                                {
                                    bft = true;
                                }
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8005, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfu = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8062, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfv = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x80D8, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfw = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x801B, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfx = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8045, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfg = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8046, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfc = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8047, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bff = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8048, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfd = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8049, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfb = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x801A, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfy = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x801C, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bfz = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8083, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bga = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8093, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgb = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x80A3, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgc = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8084, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgd = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8094, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bge = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x80A4, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgf = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8080, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgg = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8090, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgh = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x80A0, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgi = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8082, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgj = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8092, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgk = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x80A2, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += bgt;

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgl = encoding.GetString(property.Value, 0, property.Value.Length);
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8085, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgm = property.Value;
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x8095, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgn = property.Value;
                            }
                        }
                    }
                }
            }

            propertyTagToFind = NamedPropertyKey.FromId(0x80A5, StandardPropertySet.Address);
            if (valueDictionary != null)
            {
                if (valueDictionary.ContainsKey(propertyTagToFind))
                {
                    if (valueDictionary[propertyTagToFind] != null)
                    {
                        string propertyName = valueDictionary[propertyTagToFind];

                        propertyName += atj.qum(32033);

                        MessageProperty property = ayb.ContainsKey(propertyName) ? ayb[propertyName] : null;

                        if (property != null)
                        {
                            if (property.Value != null)
                            {
                                bgo = property.Value;
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < extendedProperties.Count; i++)
            {
                string propertyTag = null;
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

                            foreach (string propertyKey in ayb.Keys)
                            {
                                if (propertyKey.StartsWith(searchString))
                                {
                                    MessageProperty property = ayb[propertyKey];
                                    extendedProperties[i].Tag.Type = property.Type;

                                    if (extendedProperties[i].Tag.Type == PropertyType.MultipleBinary)
                                    {
                                        searchString += atj.qum(32490);

                                        if (property != null)
                                        {
                                            if (property.Value != null)
                                            {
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

                                                if (bytesArray.Count > 0)
                                                {
                                                    System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();

                                                    byte[] count1 = BitConverter.GetBytes(bytesArray.Count);
                                                    memoryStream.Write(count1, 0, 4);

                                                    int value = 0;
                                                    for (int k = 0; k < bytesArray.Count; ++k)
                                                    {
                                                        byte[] bytes = bytesArray[k];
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
                                        extendedProperties[i].Value = property.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Stream messageClassStream = (Stream)directoryEntryList[atj.qum(32481) + bgt];
            Stream subjectStream = (Stream)directoryEntryList[atj.qum(32496) + bgt];
            Stream subjectPrefixStream = (Stream)directoryEntryList[atj.qum(32387) + bgt];
            Stream conversationTopicStream = (Stream)directoryEntryList[atj.qum(32402) + bgt];
            Stream displayBccStream = (Stream)directoryEntryList[atj.qum(32445) + bgt];
            Stream displayCcStream = (Stream)directoryEntryList[atj.qum(32332) + bgt];
            Stream displayToStream = (Stream)directoryEntryList[atj.qum(32351) + bgt];
            Stream originalDisplayToStream = (Stream)directoryEntryList[atj.qum(32366) + bgt];
            Stream replyToStream = (Stream)directoryEntryList[atj.qum(32377) + bgt];
            Stream normalizedSubjectStream = (Stream)directoryEntryList[atj.qum(32264) + bgt];
            Stream bodyStream = (Stream)directoryEntryList[atj.qum(32283) + bgt];
            Stream rtfCompressedStream = (Stream)directoryEntryList[atj.qum(32298)];
            Stream ayoStream = (Stream)directoryEntryList[atj.qum(32305)];
            Stream changeKeyStream = (Stream)directoryEntryList[atj.qum(32732)];
            Stream ayqStream = (Stream)directoryEntryList[atj.qum(32747)];
            Stream readReceiptEntryIdStream = (Stream)directoryEntryList[atj.qum(32758)];
            Stream readReceiptSearchKeyStream = (Stream)directoryEntryList[atj.qum(32669)];
            Stream reportTextStream = (Stream)directoryEntryList[atj.qum(32680) + bgt];
            Stream creatorNameStream = (Stream)directoryEntryList[atj.qum(32699) + bgt];
            Stream lastModifierNameStream = (Stream)directoryEntryList[atj.qum(32586) + bgt];
            Stream internetMessageIdStream = (Stream)directoryEntryList[atj.qum(32597) + bgt];
            Stream inReplyToStream = (Stream)directoryEntryList[atj.qum(32612) + bgt];
            Stream internetReferencesStream = (Stream)directoryEntryList[atj.qum(32631) + bgt];
            Stream conversationIndexStream = (Stream)directoryEntryList[atj.qum(32518)];
            Stream aztStream = (Stream)directoryEntryList[atj.qum(32557)];
            Stream aztEncodedStream = (Stream)directoryEntryList[atj.qum(32568) + bgt];
            Stream baaStream = (Stream)directoryEntryList[atj.qum(30923) + bgt];
            Stream babStream = (Stream)directoryEntryList[atj.qum(30938) + bgt];
            Stream bacStream = (Stream)directoryEntryList[atj.qum(30949)];
            Stream badStream = (Stream)directoryEntryList[atj.qum(30960) + bgt];
            Stream baeStream = (Stream)directoryEntryList[atj.qum(30851)];
            Stream bafStream = (Stream)directoryEntryList[atj.qum(30894) + bgt];
            Stream bagStream = (Stream)directoryEntryList[atj.qum(30905) + bgt];
            Stream bahStream = (Stream)directoryEntryList[atj.qum(30792)];
            Stream baiStream = (Stream)directoryEntryList[atj.qum(30807) + bgt];
            Stream bajStream = (Stream)directoryEntryList[atj.qum(30822)];
            Stream senderAddressTypeStream = (Stream)directoryEntryList[atj.qum(30733) + bgt];
            Stream senderEmailAddressStream = (Stream)directoryEntryList[atj.qum(30748) + bgt];
            Stream bamStream = (Stream)directoryEntryList[atj.qum(30767) + bgt];
            Stream senderEntryIdStream = (Stream)directoryEntryList[atj.qum(30782)];
            Stream senderNameStream = (Stream)directoryEntryList[atj.qum(31173) + bgt];
            Stream bapStream = (Stream)directoryEntryList[atj.qum(31188)];
            Stream baqStream = (Stream)directoryEntryList[atj.qum(31203) + bgt];
            Stream barStream = (Stream)directoryEntryList[atj.qum(31218) + bgt];
            Stream basStream = (Stream)directoryEntryList[atj.qum(31133) + bgt];
            Stream batStream = (Stream)directoryEntryList[atj.qum(31148)];
            Stream bauStream = (Stream)directoryEntryList[atj.qum(31163) + bgt];
            Stream bavStream = (Stream)directoryEntryList[atj.qum(31050)];
            Stream transportMessageHeadersStream = (Stream)directoryEntryList[atj.qum(31057) + bgt];
            Stream bdiStream = (Stream)directoryEntryList[atj.qum(31072) + bgt];
            Stream bdjStream = (Stream)directoryEntryList[atj.qum(31091) + bgt];
            Stream bdlStream = (Stream)directoryEntryList[atj.qum(30978) + bgt];
            Stream bdmStream = (Stream)directoryEntryList[atj.qum(31021) + bgt];
            Stream bdnStream = (Stream)directoryEntryList[atj.qum(31036) + bgt];
            Stream bdoStream = (Stream)directoryEntryList[atj.qum(31439) + bgt];
            Stream bdpStream = (Stream)directoryEntryList[atj.qum(31454) + bgt];
            Stream bdqStream = (Stream)directoryEntryList[atj.qum(31465) + bgt];
            Stream bdrStream = (Stream)directoryEntryList[atj.qum(31480) + bgt];
            Stream bdsStream = (Stream)directoryEntryList[atj.qum(31371) + bgt];
            Stream bdtStream = (Stream)directoryEntryList[atj.qum(31386) + bgt];
            Stream bduStream = (Stream)directoryEntryList[atj.qum(31397) + bgt];
            Stream bdvStream = (Stream)directoryEntryList[atj.qum(31412) + bgt];
            Stream bdwStream = (Stream)directoryEntryList[atj.qum(31303) + bgt];
            Stream bdxStream = (Stream)directoryEntryList[atj.qum(31318) + bgt];
            Stream bdyStream = (Stream)directoryEntryList[atj.qum(31329) + bgt];
            Stream bdzStream = (Stream)directoryEntryList[atj.qum(31344) + bgt];
            Stream beaStream = (Stream)directoryEntryList[atj.qum(31235) + bgt];
            Stream bebStream = (Stream)directoryEntryList[atj.qum(31250) + bgt];
            Stream becStream = (Stream)directoryEntryList[atj.qum(31293) + bgt];
            Stream bedStream = (Stream)directoryEntryList[atj.qum(31692) + bgt];
            Stream beeStream = (Stream)directoryEntryList[atj.qum(31711) + bgt];
            Stream befStream = (Stream)directoryEntryList[atj.qum(31726) + bgt];
            Stream begStream = (Stream)directoryEntryList[atj.qum(31737) + bgt];
            Stream behStream = (Stream)directoryEntryList[atj.qum(31624) + bgt];
            Stream beiStream = (Stream)directoryEntryList[atj.qum(31643) + bgt];
            Stream bejStream = (Stream)directoryEntryList[atj.qum(31658) + bgt];
            Stream bekStream = (Stream)directoryEntryList[atj.qum(31669) + bgt];
            Stream belStream = (Stream)directoryEntryList[atj.qum(31556) + bgt];
            Stream bemStream = (Stream)directoryEntryList[atj.qum(31575) + bgt];
            Stream benStream = (Stream)directoryEntryList[atj.qum(31590) + bgt];
            Stream beoStream = (Stream)directoryEntryList[atj.qum(31601) + bgt];
            Stream bepStream = (Stream)directoryEntryList[atj.qum(31488) + bgt];
            Stream beqStream = (Stream)directoryEntryList[atj.qum(31507) + bgt];
            Stream berStream = (Stream)directoryEntryList[atj.qum(31522) + bgt];
            Stream bdkStream = (Stream)directoryEntryList[atj.qum(29901) + bgt];
            Stream besStream = (Stream)directoryEntryList[atj.qum(29916) + bgt];
            Stream betStream = (Stream)directoryEntryList[atj.qum(29935) + bgt];
            Stream beuStream = (Stream)directoryEntryList[atj.qum(29950) + bgt];
            Stream bevStream = (Stream)directoryEntryList[atj.qum(29833) + bgt];
            Stream bewStream = (Stream)directoryEntryList[atj.qum(29848) + bgt];
            Stream bexStream = (Stream)directoryEntryList[atj.qum(29867) + bgt];
            Stream beyStream = (Stream)directoryEntryList[atj.qum(29882) + bgt];
            Stream bezStream = (Stream)directoryEntryList[atj.qum(29765) + bgt];
            Stream bfaStream = (Stream)directoryEntryList[atj.qum(29780) + bgt];
            Stream bfcStream = (Stream)directoryEntryList[atj.qum(29799) + bgt];
            Stream bfbStream = (Stream)directoryEntryList[atj.qum(29814) + bgt];
            Stream bfdStream = (Stream)directoryEntryList[atj.qum(29697) + bgt];
            Stream bfeStream = (Stream)directoryEntryList[atj.qum(29712) + bgt];
            Stream bffStream = (Stream)directoryEntryList[atj.qum(29731) + bgt];
            Stream bfgStream = (Stream)directoryEntryList[atj.qum(29746) + bgt];
            Stream bfhStream = (Stream)directoryEntryList[atj.qum(30173) + bgt];
            Stream bfiStream = (Stream)directoryEntryList[atj.qum(30188) + bgt];
            Stream bfjStream = (Stream)directoryEntryList[atj.qum(30207) + bgt];
            Stream bfkStream = (Stream)directoryEntryList[atj.qum(30094) + bgt];
            Stream bflStream = (Stream)directoryEntryList[atj.qum(30105) + bgt];
            Stream bfmStream = (Stream)directoryEntryList[atj.qum(30120) + bgt];
            Stream bfnStream = (Stream)directoryEntryList[atj.qum(30139) + bgt];
            Stream bfoStream = (Stream)directoryEntryList[atj.qum(30026) + bgt];
            Stream bfpStream = (Stream)directoryEntryList[atj.qum(30037) + bgt];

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
            if (rtfCompressedStream != null)
            {
                if (rtfCompressedStream.Buffer != null)
                {
                    rtfCompressed = rtfCompressedStream.Buffer;
                }
            }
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
            if (aztStream != null && aztStream.Buffer != null)
            {
                azt = aztStream.Buffer;
            }
            else if (aztEncodedStream != null)
            {
                if (aztEncodedStream.Buffer != null)
                {
                    System.Text.Encoding encoding = null;
                    try
                    {
                        encoding = System.Text.Encoding.GetEncoding((int)internetCodePage);
                    }
                    catch { }

                    if (internetCodePage > 0 && encoding != null)
                    {
                        string value = encoding.GetString(aztEncodedStream.Buffer, 0, aztEncodedStream.Buffer.Length);
                        azt = encoding.GetBytes(value);
                    }
                    else if (Utf8Helper.IsUTF8Bytes(aztEncodedStream.Buffer, aztEncodedStream.Buffer.Length))
                    {
                        var utf8Encoding = System.Text.Encoding.UTF8;
                        string value = utf8Encoding.GetString(aztEncodedStream.Buffer, 0, aztEncodedStream.Buffer.Length);
                        azt = utf8Encoding.GetBytes(value);
                    }
                    else
                    {
                        string value = this.encoding.GetString(aztEncodedStream.Buffer, 0, aztEncodedStream.Buffer.Length);
                        Encoding charsetEncoding = System.Text.Encoding.UTF7;
                        int index = value.IndexOf(atj.qum(30052));
                        if (index > 0)
                        {
                            int index2 = value.IndexOf(atj.qum(30079), index);
                            if (index2 != -1)
                            {
                                try
                                {
                                    charsetEncoding = System.Text.Encoding.GetEncoding(value.Substring(index + 8, index2 - index - 8));
                                }
                                catch (ArgumentException) { }
                            }
                        }

                        value = charsetEncoding.GetString(aztEncodedStream.Buffer, 0, aztEncodedStream.Buffer.Length);
                        azt = charsetEncoding.GetBytes(value);
                    }
                }
            }
            if (baaStream != null)
            {
                if (baaStream.Buffer != null)
                {
                    baa = encoding.GetString(baaStream.Buffer, 0, baaStream.Buffer.Length);
                }
            }
            if (babStream != null)
            {
                if (babStream.Buffer != null)
                {
                    bab = encoding.GetString(babStream.Buffer, 0, babStream.Buffer.Length);
                }
            }
            if (bacStream != null)
            {
                if (bacStream.Buffer != null)
                {
                    bac = bacStream.Buffer;
                }
            }
            if (badStream != null)
            {
                if (badStream.Buffer != null)
                {
                    bad = encoding.GetString(badStream.Buffer, 0, badStream.Buffer.Length);
                }
            }
            if (baeStream != null)
            {
                if (baeStream.Buffer != null)
                {
                    bae = baeStream.Buffer;
                }
            }
            if (bafStream != null)
            {
                if (bafStream.Buffer != null)
                {
                    baf = encoding.GetString(bafStream.Buffer, 0, bafStream.Buffer.Length);
                }
            }
            if (bagStream != null)
            {
                if (bagStream.Buffer != null)
                {
                    bag = encoding.GetString(bagStream.Buffer, 0, bagStream.Buffer.Length);
                }
            }
            if (bahStream != null)
            {
                if (bahStream.Buffer != null)
                {
                    bah = bahStream.Buffer;
                }
            }
            if (baiStream != null)
            {
                if (baiStream.Buffer != null)
                {
                    bai = encoding.GetString(baiStream.Buffer, 0, baiStream.Buffer.Length);
                }
            }
            if (bajStream != null)
            {
                if (bajStream.Buffer != null)
                {
                    baj = bajStream.Buffer;
                }
            }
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
            if (bamStream != null)
            {
                if (bamStream.Buffer != null)
                {
                    bam = encoding.GetString(bamStream.Buffer, 0, bamStream.Buffer.Length);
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
            if (bapStream != null)
            {
                if (bapStream.Buffer != null)
                {
                    bap = bapStream.Buffer;
                }
            }
            if (baqStream != null)
            {
                if (baqStream.Buffer != null)
                {
                    baq = encoding.GetString(baqStream.Buffer, 0, baqStream.Buffer.Length);
                }
            }
            if (barStream != null)
            {
                if (barStream.Buffer != null)
                {
                    bar = encoding.GetString(barStream.Buffer, 0, barStream.Buffer.Length);
                }
            }
            if (basStream != null)
            {
                if (basStream.Buffer != null)
                {
                    bas = encoding.GetString(basStream.Buffer, 0, basStream.Buffer.Length);
                }
            }
            if (batStream != null)
            {
                if (batStream.Buffer != null)
                {
                    bat = batStream.Buffer;
                }
            }
            if (bauStream != null)
            {
                if (bauStream.Buffer != null)
                {
                    bau = encoding.GetString(bauStream.Buffer, 0, bauStream.Buffer.Length);
                }
            }
            if (bavStream != null)
            {
                if (bavStream.Buffer != null)
                {
                    bav = bavStream.Buffer;
                }
            }
            if (transportMessageHeadersStream != null)
            {
                if (transportMessageHeadersStream.Buffer != null)
                {
                    transportMessageHeaders = encoding.GetString(transportMessageHeadersStream.Buffer, 0, transportMessageHeadersStream.Buffer.Length);
                }
            }
            if (bdiStream != null)
            {
                if (bdiStream.Buffer != null)
                {
                    bdi = encoding.GetString(bdiStream.Buffer, 0, bdiStream.Buffer.Length);
                }
            }
            if (bdjStream != null)
            {
                if (bdjStream.Buffer != null)
                {
                    bdj = encoding.GetString(bdjStream.Buffer, 0, bdjStream.Buffer.Length);
                }
            }
            if (bdlStream != null)
            {
                if (bdlStream.Buffer != null)
                {
                    bdl = encoding.GetString(bdlStream.Buffer, 0, bdlStream.Buffer.Length);
                }
            }
            if (bdmStream != null)
            {
                if (bdmStream.Buffer != null)
                {
                    bdm = encoding.GetString(bdmStream.Buffer, 0, bdmStream.Buffer.Length);
                }
            }
            if (bdnStream != null)
            {
                if (bdnStream.Buffer != null)
                {
                    bdn = encoding.GetString(bdnStream.Buffer, 0, bdnStream.Buffer.Length);
                }
            }
            if (bdoStream != null)
            {
                if (bdoStream.Buffer != null)
                {
                    bdo = encoding.GetString(bdoStream.Buffer, 0, bdoStream.Buffer.Length);
                }
            }
            if (bdpStream != null)
            {
                if (bdpStream.Buffer != null)
                {
                    bdp = encoding.GetString(bdpStream.Buffer, 0, bdpStream.Buffer.Length);
                }
            }
            if (bdqStream != null)
            {
                if (bdqStream.Buffer != null)
                {
                    bdq = encoding.GetString(bdqStream.Buffer, 0, bdqStream.Buffer.Length);
                }
            }
            if (bdrStream != null)
            {
                if (bdrStream.Buffer != null)
                {
                    bdr = encoding.GetString(bdrStream.Buffer, 0, bdrStream.Buffer.Length);
                }
            }
            if (bdsStream != null)
            {
                if (bdsStream.Buffer != null)
                {
                    bds = encoding.GetString(bdsStream.Buffer, 0, bdsStream.Buffer.Length);
                }
            }
            if (bdtStream != null)
            {
                if (bdtStream.Buffer != null)
                {
                    bdt = encoding.GetString(bdtStream.Buffer, 0, bdtStream.Buffer.Length);
                }
            }
            if (bfbStream != null)
            {
                if (bfbStream.Buffer != null)
                {
                    bfb = encoding.GetString(bfbStream.Buffer, 0, bfbStream.Buffer.Length);
                }
            }
            if (bduStream != null)
            {
                if (bduStream.Buffer != null)
                {
                    bdu = encoding.GetString(bduStream.Buffer, 0, bduStream.Buffer.Length);
                }
            }
            if (bdvStream != null)
            {
                if (bdvStream.Buffer != null)
                {
                    bdv = encoding.GetString(bdvStream.Buffer, 0, bdvStream.Buffer.Length);
                }
            }
            if (bdwStream != null)
            {
                if (bdwStream.Buffer != null)
                {
                    bdw = encoding.GetString(bdwStream.Buffer, 0, bdwStream.Buffer.Length);
                }
            }
            if (bdxStream != null)
            {
                if (bdxStream.Buffer != null)
                {
                    bdx = encoding.GetString(bdxStream.Buffer, 0, bdxStream.Buffer.Length);
                }
            }
            if (bdyStream != null)
            {
                if (bdyStream.Buffer != null)
                {
                    bdy = encoding.GetString(bdyStream.Buffer, 0, bdyStream.Buffer.Length);
                }
            }
            if (bdzStream != null)
            {
                if (bdzStream.Buffer != null)
                {
                    bdz = encoding.GetString(bdzStream.Buffer, 0, bdzStream.Buffer.Length);
                }
            }
            if (beaStream != null)
            {
                if (beaStream.Buffer != null)
                {
                    bea = encoding.GetString(beaStream.Buffer, 0, beaStream.Buffer.Length);
                }
            }
            if (bebStream != null)
            {
                if (bebStream.Buffer != null)
                {
                    beb = encoding.GetString(bebStream.Buffer, 0, bebStream.Buffer.Length);
                }
            }
            if (becStream != null)
            {
                if (becStream.Buffer != null)
                {
                    bec = encoding.GetString(becStream.Buffer, 0, becStream.Buffer.Length);
                }
            }
            if (bedStream != null)
            {
                if (bedStream.Buffer != null)
                {
                    bed = encoding.GetString(bedStream.Buffer, 0, bedStream.Buffer.Length);
                }
            }
            if (beeStream != null)
            {
                if (beeStream.Buffer != null)
                {
                    bee = encoding.GetString(beeStream.Buffer, 0, beeStream.Buffer.Length);
                }
            }
            if (befStream != null)
            {
                if (befStream.Buffer != null)
                {
                    bef = encoding.GetString(befStream.Buffer, 0, befStream.Buffer.Length);
                }
            }
            if (begStream != null)
            {
                if (begStream.Buffer != null)
                {
                    beg = encoding.GetString(begStream.Buffer, 0, begStream.Buffer.Length);
                }
            }
            if (behStream != null)
            {
                if (behStream.Buffer != null)
                {
                    beh = encoding.GetString(behStream.Buffer, 0, behStream.Buffer.Length);
                }
            }
            if (beiStream != null)
            {
                if (beiStream.Buffer != null)
                {
                    bei = encoding.GetString(beiStream.Buffer, 0, beiStream.Buffer.Length);
                }
            }
            if (bejStream != null)
            {
                if (bejStream.Buffer != null)
                {
                    bej = encoding.GetString(bejStream.Buffer, 0, bejStream.Buffer.Length);
                }
            }
            if (bekStream != null)
            {
                if (bekStream.Buffer != null)
                {
                    bek = encoding.GetString(bekStream.Buffer, 0, bekStream.Buffer.Length);
                }
            }
            if (belStream != null)
            {
                if (belStream.Buffer != null)
                {
                    bel = encoding.GetString(belStream.Buffer, 0, belStream.Buffer.Length);
                }
            }
            if (bemStream != null)
            {
                if (bemStream.Buffer != null)
                {
                    bem = encoding.GetString(bemStream.Buffer, 0, bemStream.Buffer.Length);
                }
            }
            if (benStream != null)
            {
                if (benStream.Buffer != null)
                {
                    ben = encoding.GetString(benStream.Buffer, 0, benStream.Buffer.Length);
                }
            }
            if (bfcStream != null)
            {
                if (bfcStream.Buffer != null)
                {
                    bfc = encoding.GetString(bfcStream.Buffer, 0, bfcStream.Buffer.Length);
                }
            }
            if (beoStream != null)
            {
                if (beoStream.Buffer != null)
                {
                    beo = encoding.GetString(beoStream.Buffer, 0, beoStream.Buffer.Length);
                }
            }
            if (bepStream != null)
            {
                if (bepStream.Buffer != null)
                {
                    bep = encoding.GetString(bepStream.Buffer, 0, bepStream.Buffer.Length);
                }
            }
            if (beqStream != null)
            {
                if (beqStream.Buffer != null)
                {
                    beq = encoding.GetString(beqStream.Buffer, 0, beqStream.Buffer.Length);
                }
            }
            if (berStream != null)
            {
                if (berStream.Buffer != null)
                {
                    ber = encoding.GetString(berStream.Buffer, 0, berStream.Buffer.Length);
                }
            }
            if (bdkStream != null)
            {
                if (bdkStream.Buffer != null)
                {
                    bdk = encoding.GetString(bdkStream.Buffer, 0, bdkStream.Buffer.Length);
                }
            }
            if (besStream != null)
            {
                if (besStream.Buffer != null)
                {
                    bes = encoding.GetString(besStream.Buffer, 0, besStream.Buffer.Length);
                }
            }
            if (betStream != null)
            {
                if (betStream.Buffer != null)
                {
                    bet = encoding.GetString(betStream.Buffer, 0, betStream.Buffer.Length);
                }
            }
            if (beuStream != null)
            {
                if (beuStream.Buffer != null)
                {
                    beu = encoding.GetString(beuStream.Buffer, 0, beuStream.Buffer.Length);
                }
            }
            if (bevStream != null)
            {
                if (bevStream.Buffer != null)
                {
                    bev = encoding.GetString(bevStream.Buffer, 0, bevStream.Buffer.Length);
                }
            }
            if (bewStream != null)
            {
                if (bewStream.Buffer != null)
                {
                    bew = encoding.GetString(bewStream.Buffer, 0, bewStream.Buffer.Length);
                }
            }
            if (bexStream != null)
            {
                if (bexStream.Buffer != null)
                {
                    bex = encoding.GetString(bexStream.Buffer, 0, bexStream.Buffer.Length);
                }
            }
            if (beyStream != null)
            {
                if (beyStream.Buffer != null)
                {
                    bey = encoding.GetString(beyStream.Buffer, 0, beyStream.Buffer.Length);
                }
            }
            if (bezStream != null)
            {
                if (bezStream.Buffer != null)
                {
                    bez = encoding.GetString(bezStream.Buffer, 0, bezStream.Buffer.Length);
                }
            }
            if (bfaStream != null)
            {
                if (bfaStream.Buffer != null)
                {
                    bfa = encoding.GetString(bfaStream.Buffer, 0, bfaStream.Buffer.Length);
                }
            }
            if (bfdStream != null)
            {
                if (bfdStream.Buffer != null)
                {
                    bfd = encoding.GetString(bfdStream.Buffer, 0, bfdStream.Buffer.Length);
                }
            }
            if (bfeStream != null)
            {
                if (bfeStream.Buffer != null)
                {
                    bfe = encoding.GetString(bfeStream.Buffer, 0, bfeStream.Buffer.Length);
                }
            }
            if (bffStream != null)
            {
                if (bffStream.Buffer != null)
                {
                    bff = encoding.GetString(bffStream.Buffer, 0, bffStream.Buffer.Length);
                }
            }
            if (bfgStream != null)
            {
                if (bfgStream.Buffer != null)
                {
                    bfg = encoding.GetString(bfgStream.Buffer, 0, bfgStream.Buffer.Length);
                }
            }
            if (bfhStream != null)
            {
                if (bfhStream.Buffer != null)
                {
                    bfh = encoding.GetString(bfhStream.Buffer, 0, bfhStream.Buffer.Length);
                }
            }
            if (bfiStream != null)
            {
                if (bfiStream.Buffer != null)
                {
                    bfi = encoding.GetString(bfiStream.Buffer, 0, bfiStream.Buffer.Length);
                }
            }
            if (bfjStream != null)
            {
                if (bfjStream.Buffer != null)
                {
                    bfj = encoding.GetString(bfjStream.Buffer, 0, bfjStream.Buffer.Length);
                }
            }
            if (bfkStream != null)
            {
                if (bfkStream.Buffer != null)
                {
                    bfk = encoding.GetString(bfkStream.Buffer, 0, bfkStream.Buffer.Length);
                }
            }
            if (bflStream != null)
            {
                if (bflStream.Buffer != null)
                {
                    bfl = encoding.GetString(bflStream.Buffer, 0, bflStream.Buffer.Length);
                }
            }
            if (bfmStream != null)
            {
                if (bfmStream.Buffer != null)
                {
                    bfm = encoding.GetString(bfmStream.Buffer, 0, bfmStream.Buffer.Length);
                }
            }
            if (bfnStream != null)
            {
                if (bfnStream.Buffer != null)
                {
                    bfn = encoding.GetString(bfnStream.Buffer, 0, bfnStream.Buffer.Length);
                }
            }
            if (bfoStream != null)
            {
                if (bfoStream.Buffer != null)
                {
                    bfo = encoding.GetString(bfoStream.Buffer, 0, bfoStream.Buffer.Length);
                }
            }
            if (bfpStream != null)
            {
                if (bfpStream.Buffer != null)
                {
                    bfp = encoding.GetString(bfpStream.Buffer, 0, bfpStream.Buffer.Length);
                }
            }

            for (int i = 0; i < recipientCount; i++)
            {
                Dictionary<string, MessageProperty> propertycollection = new Dictionary<String, MessageProperty>();
                string storageName = string.Format(atj.qum(30073), i);
                Independentsoft.IO.StructuredStorage.Storage storage = (Independentsoft.IO.StructuredStorage.Storage)directoryEntryList[storageName];

                if (storage != null)
                {
                    Independentsoft.IO.StructuredStorage.Stream stream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(31832)];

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
                                if (propertycollection.ContainsKey(key) == false)
                                {
                                    propertycollection.Add(key, property);
                                }
                            }
                        }
                    }

                    Recipient recipient = new Recipient();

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
                    MessageProperty recipientPropertySendInternetEncoding = propertycollection.ContainsKey(atj.qum(30014)) ? propertycollection[atj.qum(30014)] : null;
                    if (recipientPropertySendInternetEncoding != null)
                    {
                        if (recipientPropertySendInternetEncoding.Value != null)
                        {
                            recipient.SendInternetEncoding = BitConverter.ToInt32(recipientPropertySendInternetEncoding.Value, 0);
                        }
                    }

                    Independentsoft.IO.StructuredStorage.Stream displayNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(31303) + bgt];
                    Independentsoft.IO.StructuredStorage.Stream addressTypeStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30001) + bgt];
                    Independentsoft.IO.StructuredStorage.Stream emailAddressStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30400) + bgt];
                    Independentsoft.IO.StructuredStorage.Stream smtpAddressStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30419) + bgt];
                    Independentsoft.IO.StructuredStorage.Stream displayName7BitStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30434) + bgt];
                    Independentsoft.IO.StructuredStorage.Stream transmitableDisplayNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30349) + bgt];
                    Independentsoft.IO.StructuredStorage.Stream originatingAddressTypeStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30364) + bgt];
                    Independentsoft.IO.StructuredStorage.Stream originatingEmailAddressStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30383) + bgt];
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
                    recipients.Add(recipient);
                }
            }

            UInt32 attachmentStorageCount = 0;

            for (int i = 0; i < directoryEntryList.Count; i++)
            {
                if (directoryEntryList[i] is Storage)
                {
                    attachmentStorageCount++;
                }
            }

            for (int i = 0; i < attachmentCount; i++)
            {
                IDictionary<string, MessageProperty> propertyCollection = new Dictionary<String, MessageProperty>();

                string storageName = string.Format(atj.qum(30277), i);
                Storage storage = (Storage)directoryEntryList[storageName];

                if (storage == null)
                {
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

                            string key = string.Format(atj.qum(31863), property.Id);
                            if (propertyCollection.ContainsKey(key) == false)
                            {
                                propertyCollection.Add(key, property);
                            }
                        }
                    }
                }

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

                Independentsoft.IO.StructuredStorage.Stream additionalInfoStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30254)];
                Independentsoft.IO.StructuredStorage.Stream contentBaseStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30261) + bgt];
                Independentsoft.IO.StructuredStorage.Stream contentIdStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30660) + bgt];
                Independentsoft.IO.StructuredStorage.Stream contentLocationStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30679) + bgt];
                Independentsoft.IO.StructuredStorage.Stream contentDispositionStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30694) + bgt];
                Independentsoft.IO.StructuredStorage.Stream dataStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30705)];
                Independentsoft.IO.StructuredStorage.Stream encodingStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30620)];
                Independentsoft.IO.StructuredStorage.Stream extensionStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30635) + bgt];
                Independentsoft.IO.StructuredStorage.Stream fileNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30650) + bgt];
                Independentsoft.IO.StructuredStorage.Stream longFileNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30533) + bgt];
                Independentsoft.IO.StructuredStorage.Stream longPathName = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30548) + bgt];
                Independentsoft.IO.StructuredStorage.Stream mimeTagStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30567) + bgt];
                Independentsoft.IO.StructuredStorage.Stream pathNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30582) + bgt];
                Independentsoft.IO.StructuredStorage.Stream renderingStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30465)];
                Independentsoft.IO.StructuredStorage.Stream tagStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30508)];
                Independentsoft.IO.StructuredStorage.Stream transportNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(30523) + bgt];
                Independentsoft.IO.StructuredStorage.Stream displayNameStream = (Independentsoft.IO.StructuredStorage.Stream)storage.DirectoryEntries[atj.qum(31303) + bgt];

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

                if (attachment.Data != null || attachment.DataObject != null || attachment.DataObjectStorage != null || attachment.EmbeddedMessage != null)
                {
                    attachments.Add(attachment);
                }
            }
        }
    }
}
