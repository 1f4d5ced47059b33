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
                    azj = BitConverter.ToUInt32(propertyCodePage.Value, 0);
                }
            }

            MessageProperty propertyInternetCodePage = ayb.ContainsKey(atj.qum(31751)) ? ayb[atj.qum(31751)] : null;
            if (propertyInternetCodePage != null)
            {
                if (propertyInternetCodePage.Value != null)
                {
                    azg = BitConverter.ToUInt32(propertyInternetCodePage.Value, 0);
                }
            }

            if (azg > 0)
            {
                try
                {
                    bgx = System.Text.Encoding.GetEncoding((int)azg);
                }
                catch { }
            }
            else if (azj > 0)
            {
                try
                {
                    bgx = System.Text.Encoding.GetEncoding((int)azj);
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
                        bgx = Encoding.Unicode;
                        bgt = atj.qum(31761);
                        stringType = 0x1F;
                        bgv = atj.qum(31788);
                        multipleStringType = 4127;
                    }
                }
            }

            int byteLength = bgx.GetBytes(atj.qum(31787)).Length;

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
                            ayt = returnDate.AddTicks(fileTime).ToLocalTime();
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
                            ayu = returnDate.AddTicks(fileTime).ToLocalTime();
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
                            ayv = returnDate.AddTicks(fileTime).ToLocalTime();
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
                            ayw = returnDate.AddTicks(fileTime).ToLocalTime();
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
                            ayx = returnDate.AddTicks(fileTime).ToLocalTime();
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
                            ayy = returnDate.AddTicks(fileTime).ToLocalTime();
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
                            ayz = returnDate.AddTicks(fileTime).ToLocalTime();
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
                            bax = returnDate.AddTicks(fileTime).ToLocalTime();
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
                    azh = BitConverter.ToUInt32(propertyEndDate.Value, 0);
                }
            }

            MessageProperty propertyMessageSize = ayb.ContainsKey(atj.qum(32244)) ? ayb[atj.qum(32244)] : null;
            if (propertyMessageSize != null)
            {
                if (propertyMessageSize.Value != null)
                {
                    azi = BitConverter.ToUInt32(propertyMessageSize.Value, 0);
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
                        azl = true;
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
                        azm = true;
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
                        azn = true;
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
                        azo = true;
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
                        azp = true;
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
                        azq = true;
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
                        azr = true;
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
                        azs = true;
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
                                bbb = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bbc = BitConverter.ToUInt32(property.Value, 0);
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
                                        bbd = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                        bbe = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                        bbf = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                            bbj.Add(bgx.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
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
                                            bbk.Add(bgx.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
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

                                bbl = new List<string>();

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
                                                bbl.Add(bgx.GetString(stream.Buffer, 0, stream.Buffer.Length - trailingLength));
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
                                bbm = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bbn = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bbt = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bbo = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                    bbp = true;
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
                                    bbr = true;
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
                                    bbs = true;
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
                                        bbu = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                        bbv = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                bbx = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bcc = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bcd = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bce = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bch = BitConverter.ToInt32(property.Value, 0);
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
                                bci = BitConverter.ToUInt32(property.Value, 0);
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
                                bcl = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bcm = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bcn = BitConverter.ToDouble(property.Value, 0);
                                bcn *= 100;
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
                                    bbg = true;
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
                                    bbw = true;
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
                                    bbq = true;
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
                                        bbh = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                bbi = BitConverter.ToUInt32(property.Value, 0);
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
                                        bcj = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                        bck = returnDate.AddTicks(fileTime).ToLocalTime();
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
                                bdd = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bde = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bdh.Add(bgx.GetString(stream.Buffer, 0, stream.Buffer.Length - byteLength));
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
                                bfu = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfv = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfw = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfx = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfg = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfc = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bff = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfd = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfb = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfy = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bfz = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bga = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgb = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgc = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgd = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bge = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgf = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgg = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgh = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgi = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgj = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgk = bgx.GetString(property.Value, 0, property.Value.Length);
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
                                bgl = bgx.GetString(property.Value, 0, property.Value.Length);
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

            for (int i = 0; i < bgr.Count; i++)
            {
                string propertyTag = null;
                if (bgr[i].Tag is ExtendedPropertyId)
                {
                    ExtendedPropertyId propertyId = (ExtendedPropertyId)bgr[i].Tag;
                    propertyTag = NamedPropertyKey.FromId((uint)propertyId.Id, propertyId.Guid);
                }
                else
                {
                    ExtendedPropertyName extendedPropertyName = (ExtendedPropertyName)bgr[i].Tag;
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
                                    bgr[i].Tag.Type = property.Type;

                                    if (bgr[i].Tag.Type == PropertyType.MultipleBinary)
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

                                                    bgr[i].Value = memoryStream.ToArray();
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        bgr[i].Value = property.Value;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            Stream aycStream = (Stream)directoryEntryList[atj.qum(32481) + bgt];
            Stream aydStream = (Stream)directoryEntryList[atj.qum(32496) + bgt];
            Stream ayeStream = (Stream)directoryEntryList[atj.qum(32387) + bgt];
            Stream ayfStream = (Stream)directoryEntryList[atj.qum(32402) + bgt];
            Stream aygStream = (Stream)directoryEntryList[atj.qum(32445) + bgt];
            Stream ayhStream = (Stream)directoryEntryList[atj.qum(32332) + bgt];
            Stream ayiStream = (Stream)directoryEntryList[atj.qum(32351) + bgt];
            Stream ayjStream = (Stream)directoryEntryList[atj.qum(32366) + bgt];
            Stream aykStream = (Stream)directoryEntryList[atj.qum(32377) + bgt];
            Stream aylStream = (Stream)directoryEntryList[atj.qum(32264) + bgt];
            Stream aymStream = (Stream)directoryEntryList[atj.qum(32283) + bgt];
            Stream aynStream = (Stream)directoryEntryList[atj.qum(32298)];
            Stream ayoStream = (Stream)directoryEntryList[atj.qum(32305)];
            Stream aypStream = (Stream)directoryEntryList[atj.qum(32732)];
            Stream ayqStream = (Stream)directoryEntryList[atj.qum(32747)];
            Stream ayrStream = (Stream)directoryEntryList[atj.qum(32758)];
            Stream aysStream = (Stream)directoryEntryList[atj.qum(32669)];
            Stream azaStream = (Stream)directoryEntryList[atj.qum(32680) + bgt];
            Stream azbStream = (Stream)directoryEntryList[atj.qum(32699) + bgt];
            Stream azcStream = (Stream)directoryEntryList[atj.qum(32586) + bgt];
            Stream azdStream = (Stream)directoryEntryList[atj.qum(32597) + bgt];
            Stream azeStream = (Stream)directoryEntryList[atj.qum(32612) + bgt];
            Stream azfStream = (Stream)directoryEntryList[atj.qum(32631) + bgt];
            Stream azkStream = (Stream)directoryEntryList[atj.qum(32518)];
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
            Stream bakStream = (Stream)directoryEntryList[atj.qum(30733) + bgt];
            Stream balStream = (Stream)directoryEntryList[atj.qum(30748) + bgt];
            Stream bamStream = (Stream)directoryEntryList[atj.qum(30767) + bgt];
            Stream banStream = (Stream)directoryEntryList[atj.qum(30782)];
            Stream baoStream = (Stream)directoryEntryList[atj.qum(31173) + bgt];
            Stream bapStream = (Stream)directoryEntryList[atj.qum(31188)];
            Stream baqStream = (Stream)directoryEntryList[atj.qum(31203) + bgt];
            Stream barStream = (Stream)directoryEntryList[atj.qum(31218) + bgt];
            Stream basStream = (Stream)directoryEntryList[atj.qum(31133) + bgt];
            Stream batStream = (Stream)directoryEntryList[atj.qum(31148)];
            Stream bauStream = (Stream)directoryEntryList[atj.qum(31163) + bgt];
            Stream bavStream = (Stream)directoryEntryList[atj.qum(31050)];
            Stream bawStream = (Stream)directoryEntryList[atj.qum(31057) + bgt];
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

            if (aycStream != null)
            {
                if (aycStream.Buffer != null)
                {
                    ayc = bgx.GetString(aycStream.Buffer, 0, aycStream.Buffer.Length);
                }
            }
            if (aydStream != null)
            {
                if (aydStream.Buffer != null)
                {
                    ayd = bgx.GetString(aydStream.Buffer, 0, aydStream.Buffer.Length);
                }
            }
            if (ayeStream != null)
            {
                if (ayeStream.Buffer != null)
                {
                    aye = bgx.GetString(ayeStream.Buffer, 0, ayeStream.Buffer.Length);
                }
            }
            if (ayfStream != null)
            {
                if (ayfStream.Buffer != null)
                {
                    ayf = bgx.GetString(ayfStream.Buffer, 0, ayfStream.Buffer.Length);
                }
            }
            if (aygStream != null)
            {
                if (aygStream.Buffer != null)
                {
                    ayg = bgx.GetString(aygStream.Buffer, 0, aygStream.Buffer.Length);
                }
            }
            if (ayhStream != null)
            {
                if (ayhStream.Buffer != null)
                {
                    ayh = bgx.GetString(ayhStream.Buffer, 0, ayhStream.Buffer.Length);
                }
            }
            if (ayiStream != null)
            {
                if (ayiStream.Buffer != null)
                {
                    ayi = bgx.GetString(ayiStream.Buffer, 0, ayiStream.Buffer.Length);
                }
            }
            if (ayjStream != null)
            {
                if (ayjStream.Buffer != null)
                {
                    ayj = bgx.GetString(ayjStream.Buffer, 0, ayjStream.Buffer.Length);
                }
            }
            if (aykStream != null)
            {
                if (aykStream.Buffer != null)
                {
                    ayk = bgx.GetString(aykStream.Buffer, 0, aykStream.Buffer.Length);
                }
            }
            if (aylStream != null)
            {
                if (aylStream.Buffer != null)
                {
                    ayl = bgx.GetString(aylStream.Buffer, 0, aylStream.Buffer.Length);
                }
            }
            if (aymStream != null)
            {
                if (aymStream.Buffer != null)
                {
                    aym = bgx.GetString(aymStream.Buffer, 0, aymStream.Buffer.Length);
                }
            }
            if (aynStream != null)
            {
                if (aynStream.Buffer != null)
                {
                    ayn = aynStream.Buffer;
                }
            }
            if (ayoStream != null)
            {
                if (ayoStream.Buffer != null)
                {
                    ayo = ayoStream.Buffer;
                }
            }
            if (aypStream != null)
            {
                if (aypStream.Buffer != null)
                {
                    ayp = aypStream.Buffer;
                }
            }
            if (ayqStream != null)
            {
                if (ayqStream.Buffer != null)
                {
                    ayq = ayqStream.Buffer;
                }
            }
            if (ayrStream != null)
            {
                if (ayrStream.Buffer != null)
                {
                    ayr = ayrStream.Buffer;
                }
            }
            if (aysStream != null)
            {
                if (aysStream.Buffer != null)
                {
                    ays = aysStream.Buffer;
                }
            }
            if (azaStream != null)
            {
                if (azaStream.Buffer != null)
                {
                    aza = bgx.GetString(azaStream.Buffer, 0, azaStream.Buffer.Length);
                }
            }
            if (azbStream != null)
            {
                if (azbStream.Buffer != null)
                {
                    azb = bgx.GetString(azbStream.Buffer, 0, azbStream.Buffer.Length);
                }
            }
            if (azcStream != null)
            {
                if (azcStream.Buffer != null)
                {
                    azc = bgx.GetString(azcStream.Buffer, 0, azcStream.Buffer.Length);
                }
            }
            if (azdStream != null)
            {
                if (azdStream.Buffer != null)
                {
                    azd = bgx.GetString(azdStream.Buffer, 0, azdStream.Buffer.Length);
                }
            }
            if (azeStream != null)
            {
                if (azeStream.Buffer != null)
                {
                    aze = bgx.GetString(azeStream.Buffer, 0, azeStream.Buffer.Length);
                }
            }
            if (azfStream != null)
            {
                if (azfStream.Buffer != null)
                {
                    azf = bgx.GetString(azfStream.Buffer, 0, azfStream.Buffer.Length);
                }
            }
            if (azkStream != null)
            {
                if (azkStream.Buffer != null)
                {
                    azk = azkStream.Buffer;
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
                        encoding = System.Text.Encoding.GetEncoding((int)azj);
                    }
                    catch { }

                    if (azj > 0 && encoding != null)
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
                        string value = bgx.GetString(aztEncodedStream.Buffer, 0, aztEncodedStream.Buffer.Length);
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
                    baa = bgx.GetString(baaStream.Buffer, 0, baaStream.Buffer.Length);
                }
            }
            if (babStream != null)
            {
                if (babStream.Buffer != null)
                {
                    bab = bgx.GetString(babStream.Buffer, 0, babStream.Buffer.Length);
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
                    bad = bgx.GetString(badStream.Buffer, 0, badStream.Buffer.Length);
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
                    baf = bgx.GetString(bafStream.Buffer, 0, bafStream.Buffer.Length);
                }
            }
            if (bagStream != null)
            {
                if (bagStream.Buffer != null)
                {
                    bag = bgx.GetString(bagStream.Buffer, 0, bagStream.Buffer.Length);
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
                    bai = bgx.GetString(baiStream.Buffer, 0, baiStream.Buffer.Length);
                }
            }
            if (bajStream != null)
            {
                if (bajStream.Buffer != null)
                {
                    baj = bajStream.Buffer;
                }
            }
            if (bakStream != null)
            {
                if (bakStream.Buffer != null)
                {
                    bak = bgx.GetString(bakStream.Buffer, 0, bakStream.Buffer.Length);
                }
            }
            if (balStream != null)
            {
                if (balStream.Buffer != null)
                {
                    bal = bgx.GetString(balStream.Buffer, 0, balStream.Buffer.Length);
                }
            }
            if (bamStream != null)
            {
                if (bamStream.Buffer != null)
                {
                    bam = bgx.GetString(bamStream.Buffer, 0, bamStream.Buffer.Length);
                }
            }
            if (banStream != null)
            {
                if (banStream.Buffer != null)
                {
                    ban = banStream.Buffer;
                }
            }
            if (baoStream != null)
            {
                if (baoStream.Buffer != null)
                {
                    bao = bgx.GetString(baoStream.Buffer, 0, baoStream.Buffer.Length);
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
                    baq = bgx.GetString(baqStream.Buffer, 0, baqStream.Buffer.Length);
                }
            }
            if (barStream != null)
            {
                if (barStream.Buffer != null)
                {
                    bar = bgx.GetString(barStream.Buffer, 0, barStream.Buffer.Length);
                }
            }
            if (basStream != null)
            {
                if (basStream.Buffer != null)
                {
                    bas = bgx.GetString(basStream.Buffer, 0, basStream.Buffer.Length);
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
                    bau = bgx.GetString(bauStream.Buffer, 0, bauStream.Buffer.Length);
                }
            }
            if (bavStream != null)
            {
                if (bavStream.Buffer != null)
                {
                    bav = bavStream.Buffer;
                }
            }
            if (bawStream != null)
            {
                if (bawStream.Buffer != null)
                {
                    baw = bgx.GetString(bawStream.Buffer, 0, bawStream.Buffer.Length);
                }
            }
            if (bdiStream != null)
            {
                if (bdiStream.Buffer != null)
                {
                    bdi = bgx.GetString(bdiStream.Buffer, 0, bdiStream.Buffer.Length);
                }
            }
            if (bdjStream != null)
            {
                if (bdjStream.Buffer != null)
                {
                    bdj = bgx.GetString(bdjStream.Buffer, 0, bdjStream.Buffer.Length);
                }
            }
            if (bdlStream != null)
            {
                if (bdlStream.Buffer != null)
                {
                    bdl = bgx.GetString(bdlStream.Buffer, 0, bdlStream.Buffer.Length);
                }
            }
            if (bdmStream != null)
            {
                if (bdmStream.Buffer != null)
                {
                    bdm = bgx.GetString(bdmStream.Buffer, 0, bdmStream.Buffer.Length);
                }
            }
            if (bdnStream != null)
            {
                if (bdnStream.Buffer != null)
                {
                    bdn = bgx.GetString(bdnStream.Buffer, 0, bdnStream.Buffer.Length);
                }
            }
            if (bdoStream != null)
            {
                if (bdoStream.Buffer != null)
                {
                    bdo = bgx.GetString(bdoStream.Buffer, 0, bdoStream.Buffer.Length);
                }
            }
            if (bdpStream != null)
            {
                if (bdpStream.Buffer != null)
                {
                    bdp = bgx.GetString(bdpStream.Buffer, 0, bdpStream.Buffer.Length);
                }
            }
            if (bdqStream != null)
            {
                if (bdqStream.Buffer != null)
                {
                    bdq = bgx.GetString(bdqStream.Buffer, 0, bdqStream.Buffer.Length);
                }
            }
            if (bdrStream != null)
            {
                if (bdrStream.Buffer != null)
                {
                    bdr = bgx.GetString(bdrStream.Buffer, 0, bdrStream.Buffer.Length);
                }
            }
            if (bdsStream != null)
            {
                if (bdsStream.Buffer != null)
                {
                    bds = bgx.GetString(bdsStream.Buffer, 0, bdsStream.Buffer.Length);
                }
            }
            if (bdtStream != null)
            {
                if (bdtStream.Buffer != null)
                {
                    bdt = bgx.GetString(bdtStream.Buffer, 0, bdtStream.Buffer.Length);
                }
            }
            if (bfbStream != null)
            {
                if (bfbStream.Buffer != null)
                {
                    bfb = bgx.GetString(bfbStream.Buffer, 0, bfbStream.Buffer.Length);
                }
            }
            if (bduStream != null)
            {
                if (bduStream.Buffer != null)
                {
                    bdu = bgx.GetString(bduStream.Buffer, 0, bduStream.Buffer.Length);
                }
            }
            if (bdvStream != null)
            {
                if (bdvStream.Buffer != null)
                {
                    bdv = bgx.GetString(bdvStream.Buffer, 0, bdvStream.Buffer.Length);
                }
            }
            if (bdwStream != null)
            {
                if (bdwStream.Buffer != null)
                {
                    bdw = bgx.GetString(bdwStream.Buffer, 0, bdwStream.Buffer.Length);
                }
            }
            if (bdxStream != null)
            {
                if (bdxStream.Buffer != null)
                {
                    bdx = bgx.GetString(bdxStream.Buffer, 0, bdxStream.Buffer.Length);
                }
            }
            if (bdyStream != null)
            {
                if (bdyStream.Buffer != null)
                {
                    bdy = bgx.GetString(bdyStream.Buffer, 0, bdyStream.Buffer.Length);
                }
            }
            if (bdzStream != null)
            {
                if (bdzStream.Buffer != null)
                {
                    bdz = bgx.GetString(bdzStream.Buffer, 0, bdzStream.Buffer.Length);
                }
            }
            if (beaStream != null)
            {
                if (beaStream.Buffer != null)
                {
                    bea = bgx.GetString(beaStream.Buffer, 0, beaStream.Buffer.Length);
                }
            }
            if (bebStream != null)
            {
                if (bebStream.Buffer != null)
                {
                    beb = bgx.GetString(bebStream.Buffer, 0, bebStream.Buffer.Length);
                }
            }
            if (becStream != null)
            {
                if (becStream.Buffer != null)
                {
                    bec = bgx.GetString(becStream.Buffer, 0, becStream.Buffer.Length);
                }
            }
            if (bedStream != null)
            {
                if (bedStream.Buffer != null)
                {
                    bed = bgx.GetString(bedStream.Buffer, 0, bedStream.Buffer.Length);
                }
            }
            if (beeStream != null)
            {
                if (beeStream.Buffer != null)
                {
                    bee = bgx.GetString(beeStream.Buffer, 0, beeStream.Buffer.Length);
                }
            }
            if (befStream != null)
            {
                if (befStream.Buffer != null)
                {
                    bef = bgx.GetString(befStream.Buffer, 0, befStream.Buffer.Length);
                }
            }
            if (begStream != null)
            {
                if (begStream.Buffer != null)
                {
                    beg = bgx.GetString(begStream.Buffer, 0, begStream.Buffer.Length);
                }
            }
            if (behStream != null)
            {
                if (behStream.Buffer != null)
                {
                    beh = bgx.GetString(behStream.Buffer, 0, behStream.Buffer.Length);
                }
            }
            if (beiStream != null)
            {
                if (beiStream.Buffer != null)
                {
                    bei = bgx.GetString(beiStream.Buffer, 0, beiStream.Buffer.Length);
                }
            }
            if (bejStream != null)
            {
                if (bejStream.Buffer != null)
                {
                    bej = bgx.GetString(bejStream.Buffer, 0, bejStream.Buffer.Length);
                }
            }
            if (bekStream != null)
            {
                if (bekStream.Buffer != null)
                {
                    bek = bgx.GetString(bekStream.Buffer, 0, bekStream.Buffer.Length);
                }
            }
            if (belStream != null)
            {
                if (belStream.Buffer != null)
                {
                    bel = bgx.GetString(belStream.Buffer, 0, belStream.Buffer.Length);
                }
            }
            if (bemStream != null)
            {
                if (bemStream.Buffer != null)
                {
                    bem = bgx.GetString(bemStream.Buffer, 0, bemStream.Buffer.Length);
                }
            }
            if (benStream != null)
            {
                if (benStream.Buffer != null)
                {
                    ben = bgx.GetString(benStream.Buffer, 0, benStream.Buffer.Length);
                }
            }
            if (bfcStream != null)
            {
                if (bfcStream.Buffer != null)
                {
                    bfc = bgx.GetString(bfcStream.Buffer, 0, bfcStream.Buffer.Length);
                }
            }
            if (beoStream != null)
            {
                if (beoStream.Buffer != null)
                {
                    beo = bgx.GetString(beoStream.Buffer, 0, beoStream.Buffer.Length);
                }
            }
            if (bepStream != null)
            {
                if (bepStream.Buffer != null)
                {
                    bep = bgx.GetString(bepStream.Buffer, 0, bepStream.Buffer.Length);
                }
            }
            if (beqStream != null)
            {
                if (beqStream.Buffer != null)
                {
                    beq = bgx.GetString(beqStream.Buffer, 0, beqStream.Buffer.Length);
                }
            }
            if (berStream != null)
            {
                if (berStream.Buffer != null)
                {
                    ber = bgx.GetString(berStream.Buffer, 0, berStream.Buffer.Length);
                }
            }
            if (bdkStream != null)
            {
                if (bdkStream.Buffer != null)
                {
                    bdk = bgx.GetString(bdkStream.Buffer, 0, bdkStream.Buffer.Length);
                }
            }
            if (besStream != null)
            {
                if (besStream.Buffer != null)
                {
                    bes = bgx.GetString(besStream.Buffer, 0, besStream.Buffer.Length);
                }
            }
            if (betStream != null)
            {
                if (betStream.Buffer != null)
                {
                    bet = bgx.GetString(betStream.Buffer, 0, betStream.Buffer.Length);
                }
            }
            if (beuStream != null)
            {
                if (beuStream.Buffer != null)
                {
                    beu = bgx.GetString(beuStream.Buffer, 0, beuStream.Buffer.Length);
                }
            }
            if (bevStream != null)
            {
                if (bevStream.Buffer != null)
                {
                    bev = bgx.GetString(bevStream.Buffer, 0, bevStream.Buffer.Length);
                }
            }
            if (bewStream != null)
            {
                if (bewStream.Buffer != null)
                {
                    bew = bgx.GetString(bewStream.Buffer, 0, bewStream.Buffer.Length);
                }
            }
            if (bexStream != null)
            {
                if (bexStream.Buffer != null)
                {
                    bex = bgx.GetString(bexStream.Buffer, 0, bexStream.Buffer.Length);
                }
            }
            if (beyStream != null)
            {
                if (beyStream.Buffer != null)
                {
                    bey = bgx.GetString(beyStream.Buffer, 0, beyStream.Buffer.Length);
                }
            }
            if (bezStream != null)
            {
                if (bezStream.Buffer != null)
                {
                    bez = bgx.GetString(bezStream.Buffer, 0, bezStream.Buffer.Length);
                }
            }
            if (bfaStream != null)
            {
                if (bfaStream.Buffer != null)
                {
                    bfa = bgx.GetString(bfaStream.Buffer, 0, bfaStream.Buffer.Length);
                }
            }
            if (bfdStream != null)
            {
                if (bfdStream.Buffer != null)
                {
                    bfd = bgx.GetString(bfdStream.Buffer, 0, bfdStream.Buffer.Length);
                }
            }
            if (bfeStream != null)
            {
                if (bfeStream.Buffer != null)
                {
                    bfe = bgx.GetString(bfeStream.Buffer, 0, bfeStream.Buffer.Length);
                }
            }
            if (bffStream != null)
            {
                if (bffStream.Buffer != null)
                {
                    bff = bgx.GetString(bffStream.Buffer, 0, bffStream.Buffer.Length);
                }
            }
            if (bfgStream != null)
            {
                if (bfgStream.Buffer != null)
                {
                    bfg = bgx.GetString(bfgStream.Buffer, 0, bfgStream.Buffer.Length);
                }
            }
            if (bfhStream != null)
            {
                if (bfhStream.Buffer != null)
                {
                    bfh = bgx.GetString(bfhStream.Buffer, 0, bfhStream.Buffer.Length);
                }
            }
            if (bfiStream != null)
            {
                if (bfiStream.Buffer != null)
                {
                    bfi = bgx.GetString(bfiStream.Buffer, 0, bfiStream.Buffer.Length);
                }
            }
            if (bfjStream != null)
            {
                if (bfjStream.Buffer != null)
                {
                    bfj = bgx.GetString(bfjStream.Buffer, 0, bfjStream.Buffer.Length);
                }
            }
            if (bfkStream != null)
            {
                if (bfkStream.Buffer != null)
                {
                    bfk = bgx.GetString(bfkStream.Buffer, 0, bfkStream.Buffer.Length);
                }
            }
            if (bflStream != null)
            {
                if (bflStream.Buffer != null)
                {
                    bfl = bgx.GetString(bflStream.Buffer, 0, bflStream.Buffer.Length);
                }
            }
            if (bfmStream != null)
            {
                if (bfmStream.Buffer != null)
                {
                    bfm = bgx.GetString(bfmStream.Buffer, 0, bfmStream.Buffer.Length);
                }
            }
            if (bfnStream != null)
            {
                if (bfnStream.Buffer != null)
                {
                    bfn = bgx.GetString(bfnStream.Buffer, 0, bfnStream.Buffer.Length);
                }
            }
            if (bfoStream != null)
            {
                if (bfoStream.Buffer != null)
                {
                    bfo = bgx.GetString(bfoStream.Buffer, 0, bfoStream.Buffer.Length);
                }
            }
            if (bfpStream != null)
            {
                if (bfpStream.Buffer != null)
                {
                    bfp = bgx.GetString(bfpStream.Buffer, 0, bfpStream.Buffer.Length);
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
                            recipient.DisplayName = bgx.GetString(displayNameStream.Buffer, 0, displayNameStream.Buffer.Length);
                        }
                    }
                    if (addressTypeStream != null)
                    {
                        if (addressTypeStream.Buffer != null)
                        {
                            recipient.AddressType = bgx.GetString(addressTypeStream.Buffer, 0, addressTypeStream.Buffer.Length);
                        }
                    }
                    if (emailAddressStream != null)
                    {
                        if (emailAddressStream.Buffer != null)
                        {
                            recipient.EmailAddress = bgx.GetString(emailAddressStream.Buffer, 0, emailAddressStream.Buffer.Length);
                        }
                    }
                    if (smtpAddressStream != null)
                    {
                        if (smtpAddressStream.Buffer != null)
                        {
                            recipient.SmtpAddress = bgx.GetString(smtpAddressStream.Buffer, 0, smtpAddressStream.Buffer.Length);
                        }
                    }
                    if (displayName7BitStream != null)
                    {
                        if (displayName7BitStream.Buffer != null)
                        {
                            recipient.DisplayName7Bit = bgx.GetString(displayName7BitStream.Buffer, 0, displayName7BitStream.Buffer.Length);
                        }
                    }
                    if (transmitableDisplayNameStream != null)
                    {
                        if (transmitableDisplayNameStream.Buffer != null)
                        {
                            recipient.TransmitableDisplayName = bgx.GetString(transmitableDisplayNameStream.Buffer, 0, transmitableDisplayNameStream.Buffer.Length);
                        }
                    }
                    if (originatingAddressTypeStream != null)
                    {
                        if (originatingAddressTypeStream.Buffer != null)
                        {
                            recipient.OriginatingAddressType = bgx.GetString(originatingAddressTypeStream.Buffer, 0, originatingAddressTypeStream.Buffer.Length);
                        }
                    }
                    if (originatingEmailAddressStream != null)
                    {
                        if (originatingEmailAddressStream.Buffer != null)
                        {
                            recipient.OriginatingEmailAddress = bgx.GetString(originatingEmailAddressStream.Buffer, 0, originatingEmailAddressStream.Buffer.Length);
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
                        attachment.ContentBase = bgx.GetString(contentBaseStream.Buffer, 0, contentBaseStream.Buffer.Length);
                    }
                }
                if (contentIdStream != null)
                {
                    if (contentIdStream.Buffer != null)
                    {
                        attachment.ContentId = bgx.GetString(contentIdStream.Buffer, 0, contentIdStream.Buffer.Length);
                    }
                }
                if (contentLocationStream != null)
                {
                    if (contentLocationStream.Buffer != null)
                    {
                        attachment.ContentLocation = bgx.GetString(contentLocationStream.Buffer, 0, contentLocationStream.Buffer.Length);
                    }
                }
                if (contentDispositionStream != null)
                {
                    if (contentDispositionStream.Buffer != null)
                    {
                        attachment.ContentDisposition = bgx.GetString(contentDispositionStream.Buffer, 0, contentDispositionStream.Buffer.Length);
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
                        attachment.Extension = bgx.GetString(extensionStream.Buffer, 0, extensionStream.Buffer.Length);
                    }
                }
                if (fileNameStream != null)
                {
                    if (fileNameStream.Buffer != null)
                    {
                        attachment.FileName = bgx.GetString(fileNameStream.Buffer, 0, fileNameStream.Buffer.Length);
                    }
                }
                if (longFileNameStream != null)
                {
                    if (longFileNameStream.Buffer != null)
                    {
                        attachment.LongFileName = bgx.GetString(longFileNameStream.Buffer, 0, longFileNameStream.Buffer.Length);
                    }
                }
                if (longPathName != null)
                {
                    if (longPathName.Buffer != null)
                    {
                        attachment.LongPathName = bgx.GetString(longPathName.Buffer, 0, longPathName.Buffer.Length);
                    }
                }
                if (mimeTagStream != null)
                {
                    if (mimeTagStream.Buffer != null)
                    {
                        attachment.MimeTag = bgx.GetString(mimeTagStream.Buffer, 0, mimeTagStream.Buffer.Length);
                    }
                }
                if (pathNameStream != null)
                {
                    if (pathNameStream.Buffer != null)
                    {
                        attachment.PathName = bgx.GetString(pathNameStream.Buffer, 0, pathNameStream.Buffer.Length);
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
                        attachment.TransportName = bgx.GetString(transportNameStream.Buffer, 0, transportNameStream.Buffer.Length);
                    }
                }
                if (displayNameStream != null)
                {
                    if (displayNameStream.Buffer != null)
                    {
                        attachment.DisplayName = bgx.GetString(displayNameStream.Buffer, 0, displayNameStream.Buffer.Length);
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
