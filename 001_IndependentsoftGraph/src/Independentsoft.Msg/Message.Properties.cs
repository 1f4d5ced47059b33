/*
 * Exposes a message's fields as properties, almost all of them plain get/set pairs over the
 * class's private backing fields. The body properties are the exception and depend on each other.
 * BodyRtf wraps raw RTF bytes into the stored rtfCompressed block on write and decompresses that
 * block on every read. BodyHtml returns explicitly stored HTML bytes, or else extracts HTML from
 * the decompressed RTF, and BodyHtmlText turns those bytes into text. A static helper builds a
 * byte block for an SMTP address from a fixed 24-byte prefix and the address text.
 */
using System;
using System.IO;

namespace Independentsoft.Msg
{
	public partial class Message
	{
		/// <summary>
		/// Returns a fixed 24-byte prefix followed by the UTF-16 bytes of a string built from the
		/// SMTP address; the prefix bytes are copied unchanged into every result.
		/// </summary>
		internal static byte[] SmtpToNativeAddress(string smtpAddress)
		{
			byte[] array = new byte[]
			{
				0,
				0,
				0,
				0,
				0x81,
				0x2B,
				0x1F,
				0xA4,
				0xBE,
				0xA3,
				0x10,
				0x19,
				0x9D,
				0x6E,
				0,
				0xDD,
				0x1,
				0xF,
				0x54,
				2,
				0,
				0,
				1,
				0x80
			};
			// The address appears twice, each copy followed by a separator returned by atj.qum. A
			// null address concatenates as an empty string, so the result then holds only the
			// prefix and the two separators.
			string text = smtpAddress + atj.qum(29142) + smtpAddress + atj.qum(31787);
			byte[] array6 = System.Text.Encoding.Unicode.GetBytes(text);
			// The result is sized as prefix plus text bytes, and the two copies place the text
			// directly after the 24th prefix byte.
			byte[] array2 = new byte[array.Length + array6.Length];
			Array.Copy(array, 0, array2, 0, array.Length);
			Array.Copy(array6, 0, array2, array.Length, array6.Length);
			return array2;
		}

		public System.Text.Encoding Encoding
		{
			get
			{
				return this.encoding;
			}
			set
			{
				this.encoding = value;
			}
		}

		public string MessageClass
		{
			get
			{
				return this.messageClass;
			}
			set
			{
				this.messageClass = value;
			}
		}

		public string Subject
		{
			get
			{
				return this.subject;
			}
			set
			{
				this.subject = value;
			}
		}

		public string SubjectPrefix
		{
			get
			{
				return this.subjectPrefix;
			}
			set
			{
				this.subjectPrefix = value;
			}
		}

		public string ConversationTopic
		{
			get
			{
				return this.conversationTopic;
			}
			set
			{
				this.conversationTopic = value;
			}
		}

		public string DisplayBcc
		{
			get
			{
				return this.displayBcc;
			}
			set
			{
				this.displayBcc = value;
			}
		}

		public string DisplayCc
		{
			get
			{
				return this.displayCc;
			}
			set
			{
				this.displayCc = value;
			}
		}

		public string DisplayTo
		{
			get
			{
				return this.displayTo;
			}
			set
			{
				this.displayTo = value;
			}
		}

		public string OriginalDisplayTo
		{
			get
			{
				return this.originalDisplayTo;
			}
			set
			{
				this.originalDisplayTo = value;
			}
		}

		public string ReplyTo
		{
			get
			{
				return this.replyTo;
			}
			set
			{
				this.replyTo = value;
			}
		}

		public string NormalizedSubject
		{
			get
			{
				return this.normalizedSubject;
			}
			set
			{
				this.normalizedSubject = value;
			}
		}

		public string Body
		{
			get
			{
				return this.body;
			}
			set
			{
				this.body = value;
			}
		}

		/// <summary>
		/// Reading decompresses the stored rtfCompressed block, and writing wraps plain RTF bytes
		/// into that block, so a set followed by a get passes through both Util routines.
		/// </summary>
		public byte[] BodyRtf
		{
			get
			{
				// A null or zero-length stored block yields null rather than an empty array.
				// Otherwise the block is decompressed again on each read, and the result is not
				// cached.
				if (this.rtfCompressed != null && this.rtfCompressed.Length != 0)
				{
					return Util.DecompressRtf(this.rtfCompressed);
				}

				return null;
			}
			set
			{
				// Assigning null is ignored, so the previous rtfCompressed and RtfInSync values
				// stay as they were.
				if (value != null)
				{
					using (MemoryStream stream = new MemoryStream(value.Length))
					{
						BinaryWriter writer = new BinaryWriter(stream);
						// The 16-byte header is written as four 32-bit little-endian values. The
						// first counts the data plus the 12 header bytes after it: for 100 RTF
						// bytes it is 112, the second is 100, and the whole block is 116 bytes.
						writer.Write((uint)(value.Length + 12));
						writer.Write((uint)value.Length);
						// A fixed 32-bit constant fills the third header slot.
						writer.Write(1095517517);

						NameId crc = new NameId();
						// The fourth slot holds the value NameId computes over all the RTF bytes,
						// which are then appended unchanged after the header.
						crc.Compute(value, 0, value.Length);
						writer.Write(crc.Value);
						writer.Write(value);

						// The block is sized from stream.Length, the bytes written, not from the
						// initial capacity passed to the MemoryStream.
						this.rtfCompressed = new byte[stream.Length];
						Array.Copy(stream.ToArray(), 0, this.rtfCompressed, 0, this.rtfCompressed.Length);
						// Setting the flag here keeps RtfInSync true after every non-null
						// assignment through this property.
						this.RtfInSync = true;
					}
				}
			}
		}

		/// <summary>
		/// Direct access to the stored block; unlike BodyRtf, assigning here does not touch
		/// RtfInSync.
		/// </summary>
		public byte[] RtfCompressed
		{
			get
			{
				return this.rtfCompressed;
			}
			set
			{
				this.rtfCompressed = value;
			}
		}

		public byte[] SearchKey
		{
			get
			{
				return this.searchKey;
			}
			set
			{
				this.searchKey = value;
			}
		}

		public byte[] ChangeKey
		{
			get
			{
				return this.changeKey;
			}
			set
			{
				this.changeKey = value;
			}
		}

		public byte[] EntryId
		{
			get
			{
				return this.entryId;
			}
			set
			{
				this.entryId = value;
			}
		}

		public byte[] ReadReceiptEntryId
		{
			get
			{
				return this.readReceiptEntryId;
			}
			set
			{
				this.readReceiptEntryId = value;
			}
		}

		public byte[] ReadReceiptSearchKey
		{
			get
			{
				return this.readReceiptSearchKey;
			}
			set
			{
				this.readReceiptSearchKey = value;
			}
		}

		public DateTime CreationTime
		{
			get
			{
				return this.creationTime;
			}
			set
			{
				this.creationTime = value;
			}
		}

		public DateTime LastModificationTime
		{
			get
			{
				return this.lastModificationTime;
			}
			set
			{
				this.lastModificationTime = value;
			}
		}

		public DateTime MessageDeliveryTime
		{
			get
			{
				return this.messageDeliveryTime;
			}
			set
			{
				this.messageDeliveryTime = value;
			}
		}

		public DateTime ClientSubmitTime
		{
			get
			{
				return this.clientSubmitTime;
			}
			set
			{
				this.clientSubmitTime = value;
			}
		}

		public DateTime DeferredDeliveryTime
		{
			get
			{
				return this.deferredDeliveryTime;
			}
			set
			{
				this.deferredDeliveryTime = value;
			}
		}

		public DateTime ProviderSubmitTime
		{
			get
			{
				return this.providerSubmitTime;
			}
			set
			{
				this.providerSubmitTime = value;
			}
		}

		public DateTime ReportTime
		{
			get
			{
				return this.reportTime;
			}
			set
			{
				this.reportTime = value;
			}
		}

		public DateTime LastVerbExecutionTime
		{
			get
			{
				return this.lastVerbExecutionTime;
			}
			set
			{
				this.lastVerbExecutionTime = value;
			}
		}

		public string ReportText
		{
			get
			{
				return this.reportText;
			}
			set
			{
				this.reportText = value;
			}
		}

		public string CreatorName
		{
			get
			{
				return this.creatorName;
			}
			set
			{
				this.creatorName = value;
			}
		}

		public string LastModifierName
		{
			get
			{
				return this.lastModifierName;
			}
			set
			{
				this.lastModifierName = value;
			}
		}

		public string InternetMessageId
		{
			get
			{
				return this.internetMessageId;
			}
			set
			{
				this.internetMessageId = value;
			}
		}

		public string InReplyTo
		{
			get
			{
				return this.inReplyTo;
			}
			set
			{
				this.inReplyTo = value;
			}
		}

		public string InternetReferences
		{
			get
			{
				return this.internetReferences;
			}
			set
			{
				this.internetReferences = value;
			}
		}

		/// <summary>
		/// The setter casts to uint, keeping only the low 32 bits: setting -1 reads back as
		/// 4294967295. IconIndex, Size, InternetCodePage and the other long properties with uint
		/// fields behave the same way.
		/// </summary>
		public long MessageCodePage
		{
			get
			{
				return this.messageCodePage;
			}
			set
			{
				this.messageCodePage = (uint)value;
			}
		}

		public long IconIndex
		{
			get
			{
				return this.iconIndex;
			}
			set
			{
				this.iconIndex = (uint)value;
			}
		}

		public long Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = (uint)value;
			}
		}

		public long InternetCodePage
		{
			get
			{
				return this.internetCodePage;
			}
			set
			{
				this.internetCodePage = (uint)value;
			}
		}

		public byte[] ConversationIndex
		{
			get
			{
				return this.conversationIndex;
			}
			set
			{
				this.conversationIndex = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return this.isHidden;
			}
			set
			{
				this.isHidden = value;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return this.isReadOnly;
			}
			set
			{
				this.isReadOnly = value;
			}
		}

		public bool IsSystem
		{
			get
			{
				return this.isSystem;
			}
			set
			{
				this.isSystem = value;
			}
		}

		public bool DisableFullFidelity
		{
			get
			{
				return this.disableFullFidelity;
			}
			set
			{
				this.disableFullFidelity = value;
			}
		}

		public bool HasAttachment
		{
			get
			{
				return this.hasAttachment;
			}
			set
			{
				this.hasAttachment = value;
			}
		}

		public bool RtfInSync
		{
			get
			{
				return this.rtfInSync;
			}
			set
			{
				this.rtfInSync = value;
			}
		}

		public bool ReadReceiptRequested
		{
			get
			{
				return this.readReceiptRequested;
			}
			set
			{
				this.readReceiptRequested = value;
			}
		}

		public bool DeliveryReportRequested
		{
			get
			{
				return this.deliveryReportRequested;
			}
			set
			{
				this.deliveryReportRequested = value;
			}
		}

		/// <summary>
		/// Explicitly assigned HTML bytes take precedence. Only when none are stored is HTML
		/// derived from the RTF body, and then it comes back as UTF-8.
		/// </summary>
		public byte[] BodyHtml
		{
			get
			{
				// BodyRtf is evaluated before the stored-HTML check, so the RTF is decompressed
				// even when the stored bytes are returned.
				byte[] bodyRtf = this.BodyRtf;

				if (this.bodyHtml != null)
				{
					return this.bodyHtml;
				}

				if (bodyRtf == null || bodyRtf.Length == 0)
				{
					return null;
				}

				// Util.ParseRtf extracts HTML from the decompressed RTF; a null result or a null
				// Html string makes the getter return null.
				EncapsulatedHtml htmlContent = Util.ParseRtf(bodyRtf);

				if (htmlContent != null && htmlContent.Html != null)
				{
					// The derived bytes are rebuilt on each read and not written back to bodyHtml,
					// so a later change to the RTF shows up in the next read.
					return System.Text.Encoding.UTF8.GetBytes(htmlContent.Html);
				}

				return null;
			}
			set
			{
				this.bodyHtml = value;
			}
		}

		/// <summary>
		/// Recipients, Attachments and ExtendedProperties have no setter; callers change the
		/// returned collections in place.
		/// </summary>
		public System.Collections.Generic.IList<Recipient> Recipients
		{
			get
			{
				return this.recipients;
			}
		}

		public System.Collections.Generic.IList<Attachment> Attachments
		{
			get
			{
				return this.attachments;
			}
		}

		public ExtendedPropertyList ExtendedProperties
		{
			get
			{
				return this.extendedProperties;
			}
		}

		public string BodyHtmlText
		{
			get
			{
				byte[] bodyHtml = this.BodyHtml;

				if (bodyHtml == null)
				{
					return null;
				}

				// Stored bytes are decoded with the encoding for InternetCodePage because the
				// setter encoded them that way. Bytes derived from RTF were produced as UTF-8, so
				// UTF-8 decodes them. Changing InternetCodePage between a set and a get decodes
				// the stored bytes with the new encoding.
				return (this.bodyHtml != null ? Util.GetEncoding(this.internetCodePage) : System.Text.Encoding.UTF8).GetString(bodyHtml, 0, bodyHtml.Length);
			}
			set
			{
				// The text is encoded with the encoding for the current InternetCodePage, so set
				// InternetCodePage before this property. Assigning null clears the stored bytes,
				// after which the getter falls back to the RTF-derived HTML.
				this.bodyHtml = value != null ? Util.GetEncoding(this.internetCodePage).GetBytes(value) : null;
			}
		}

		public Importance Importance
		{
			get
			{
				return this.importance;
			}
			set
			{
				this.importance = value;
			}
		}

		public Priority Priority
		{
			get
			{
				return this.priority;
			}
			set
			{
				this.priority = value;
			}
		}

		public string TransportMessageHeaders
		{
			get
			{
				return this.transportMessageHeaders;
			}
			set
			{
				this.transportMessageHeaders = value;
			}
		}

		public string SenderAddressType
		{
			get
			{
				return this.senderAddressType;
			}
			set
			{
				this.senderAddressType = value;
			}
		}

		public string SenderEmailAddress
		{
			get
			{
				return this.senderEmailAddress;
			}
			set
			{
				this.senderEmailAddress = value;
			}
		}

		public byte[] SenderEntryId
		{
			get
			{
				return this.senderEntryId;
			}
			set
			{
				this.senderEntryId = value;
			}
		}

		public string SenderName
		{
			get
			{
				return this.senderName;
			}
			set
			{
				this.senderName = value;
			}
		}

		public string OutlookVersion
		{
			get
			{
				return this.outlookVersion;
			}
			set
			{
				this.outlookVersion = value;
			}
		}

		public long OutlookInternalVersion
		{
			get
			{
				return this.outlookInternalVersion;
			}
			set
			{
				this.outlookInternalVersion = (uint)value;
			}
		}

		public DateTime CommonStartTime
		{
			get
			{
				return this.commonStartTime;
			}
			set
			{
				this.commonStartTime = value;
			}
		}

		public DateTime CommonEndTime
		{
			get
			{
				return this.commonEndTime;
			}
			set
			{
				this.commonEndTime = value;
			}
		}

		public DateTime FlagDueBy
		{
			get
			{
				return this.flagDueBy;
			}
			set
			{
				this.flagDueBy = value;
			}
		}

		public bool IsRecurring
		{
			get
			{
				return this.isRecurring;
			}
			set
			{
				this.isRecurring = value;
			}
		}

		public DateTime ReminderTime
		{
			get
			{
				return this.reminderTime;
			}
			set
			{
				this.reminderTime = value;
			}
		}

		public long ReminderMinutesBeforeStart
		{
			get
			{
				return this.reminderMinutesBeforeStart;
			}
			set
			{
				this.reminderMinutesBeforeStart = (uint)value;
			}
		}

		/// <summary>
		/// Get-only like the other lists; categories are added or removed on the returned list.
		/// </summary>
		public System.Collections.Generic.IList<string> Categories
		{
			get
			{
				return this.categories;
			}
		}

		public string BillingInformation
		{
			get
			{
				return this.billingInformation;
			}
			set
			{
				this.billingInformation = value;
			}
		}

		public string Mileage
		{
			get
			{
				return this.mileage;
			}
			set
			{
				this.mileage = value;
			}
		}

		public string ReminderSoundFile
		{
			get
			{
				return this.reminderSoundFile;
			}
			set
			{
				this.reminderSoundFile = value;
			}
		}

		public bool IsPrivate
		{
			get
			{
				return this.isPrivate;
			}
			set
			{
				this.isPrivate = value;
			}
		}

		public bool IsReminderSet
		{
			get
			{
				return this.isReminderSet;
			}
			set
			{
				this.isReminderSet = value;
			}
		}

		public bool ReminderOverrideDefault
		{
			get
			{
				return this.reminderOverrideDefault;
			}
			set
			{
				this.reminderOverrideDefault = value;
			}
		}

		public bool ReminderPlaySound
		{
			get
			{
				return this.reminderPlaySound;
			}
			set
			{
				this.reminderPlaySound = value;
			}
		}

		public string InternetAccountName
		{
			get
			{
				return this.internetAccountName;
			}
			set
			{
				this.internetAccountName = value;
			}
		}

		public DateTime AppointmentStartTime
		{
			get
			{
				return this.appointmentStartTime;
			}
			set
			{
				this.appointmentStartTime = value;
			}
		}

		public DateTime AppointmentEndTime
		{
			get
			{
				return this.appointmentEndTime;
			}
			set
			{
				this.appointmentEndTime = value;
			}
		}

		public bool IsAllDayEvent
		{
			get
			{
				return this.isAllDayEvent;
			}
			set
			{
				this.isAllDayEvent = value;
			}
		}

		public string Location
		{
			get
			{
				return this.location;
			}
			set
			{
				this.location = value;
			}
		}

		public BusyStatus BusyStatus
		{
			get
			{
				return this.busyStatus;
			}
			set
			{
				this.busyStatus = value;
			}
		}

		public MeetingStatus MeetingStatus
		{
			get
			{
				return this.meetingStatus;
			}
			set
			{
				this.meetingStatus = value;
			}
		}

		public RecurrenceType RecurrenceType
		{
			get
			{
				return this.recurrenceType;
			}
			set
			{
				this.recurrenceType = value;
			}
		}

		public string AppointmentMessageClass
		{
			get
			{
				return this.appointmentMessageClass;
			}
			set
			{
				this.appointmentMessageClass = value;
			}
		}

		public string TimeZone
		{
			get
			{
				return this.timeZone;
			}
			set
			{
				this.timeZone = value;
			}
		}

		public string RecurrencePatternDescription
		{
			get
			{
				return this.recurrencePatternDescription;
			}
			set
			{
				this.recurrencePatternDescription = value;
			}
		}

		public long Label
		{
			get
			{
				return this.label;
			}
			set
			{
				// The field is an int, so values outside the int range keep their low 32 bits and
				// can read back with a different sign: 4294967295 reads back as -1.
				this.label = (int)value;
			}
		}

		public long Duration
		{
			get
			{
				return this.duration;
			}
			set
			{
				// Truncated to 32 bits unsigned, like the other uint-backed long properties.
				this.duration = (uint)value;
			}
		}

		public DateTime TaskStartDate
		{
			get
			{
				return this.taskStartDate;
			}
			set
			{
				this.taskStartDate = value;
			}
		}

		public DateTime TaskDueDate
		{
			get
			{
				return this.taskDueDate;
			}
			set
			{
				this.taskDueDate = value;
			}
		}

		public string Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				this.owner = value;
			}
		}

		public double PercentComplete
		{
			get
			{
				return this.percentComplete;
			}
			set
			{
				// Stored exactly as given, with no clamping to any range.
				this.percentComplete = value;
			}
		}

		public TaskStatus TaskStatus
		{
			get
			{
				return this.taskStatus;
			}
			set
			{
				this.taskStatus = value;
			}
		}
	}
}
