using System;
using System.IO;

namespace Independentsoft.Msg
{
	public partial class Message
	{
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
			string text = smtpAddress + atj.qum(29142) + smtpAddress + atj.qum(31787);
			byte[] array6 = System.Text.Encoding.Unicode.GetBytes(text);
			byte[] array2 = new byte[array.Length + array6.Length];
			Array.Copy(array, 0, array2, 0, array.Length);
			Array.Copy(array6, 0, array2, array.Length, array6.Length);
			return array2;
		}

		public System.Text.Encoding Encoding
		{
			get
			{
				return this.bgx;
			}
			set
			{
				this.bgx = value;
			}
		}

		public string MessageClass
		{
			get
			{
				return this.ayc;
			}
			set
			{
				this.ayc = value;
			}
		}

		public string Subject
		{
			get
			{
				return this.ayd;
			}
			set
			{
				this.ayd = value;
			}
		}

		public string SubjectPrefix
		{
			get
			{
				return this.aye;
			}
			set
			{
				this.aye = value;
			}
		}

		public string ConversationTopic
		{
			get
			{
				return this.ayf;
			}
			set
			{
				this.ayf = value;
			}
		}

		public string DisplayBcc
		{
			get
			{
				return this.ayg;
			}
			set
			{
				this.ayg = value;
			}
		}

		public string DisplayCc
		{
			get
			{
				return this.ayh;
			}
			set
			{
				this.ayh = value;
			}
		}

		public string DisplayTo
		{
			get
			{
				return this.ayi;
			}
			set
			{
				this.ayi = value;
			}
		}

		public string OriginalDisplayTo
		{
			get
			{
				return this.ayj;
			}
			set
			{
				this.ayj = value;
			}
		}

		public string ReplyTo
		{
			get
			{
				return this.ayk;
			}
			set
			{
				this.ayk = value;
			}
		}

		public string NormalizedSubject
		{
			get
			{
				return this.ayl;
			}
			set
			{
				this.ayl = value;
			}
		}

		public string Body
		{
			get
			{
				return this.aym;
			}
			set
			{
				this.aym = value;
			}
		}

		public byte[] BodyRtf
		{
			get
			{
				if (this.ayn != null && this.ayn.Length != 0)
				{
					return Util.DecompressRtf(this.ayn);
				}

				return null;
			}
			set
			{
				if (value != null)
				{
					using (MemoryStream stream = new MemoryStream(value.Length))
					{
						BinaryWriter writer = new BinaryWriter(stream);
						writer.Write((uint)(value.Length + 12));
						writer.Write((uint)value.Length);
						writer.Write(1095517517);

						NameId crc = new NameId();
						crc.Compute(value, 0, value.Length);
						writer.Write(crc.Value);
						writer.Write(value);

						this.ayn = new byte[stream.Length];
						Array.Copy(stream.ToArray(), 0, this.ayn, 0, this.ayn.Length);
						this.RtfInSync = true;
					}
				}
			}
		}

		public byte[] RtfCompressed
		{
			get
			{
				return this.ayn;
			}
			set
			{
				this.ayn = value;
			}
		}

		public byte[] SearchKey
		{
			get
			{
				return this.ayo;
			}
			set
			{
				this.ayo = value;
			}
		}

		public byte[] ChangeKey
		{
			get
			{
				return this.ayp;
			}
			set
			{
				this.ayp = value;
			}
		}

		public byte[] EntryId
		{
			get
			{
				return this.ayq;
			}
			set
			{
				this.ayq = value;
			}
		}

		public byte[] ReadReceiptEntryId
		{
			get
			{
				return this.ayr;
			}
			set
			{
				this.ayr = value;
			}
		}

		public byte[] ReadReceiptSearchKey
		{
			get
			{
				return this.ays;
			}
			set
			{
				this.ays = value;
			}
		}

		public DateTime CreationTime
		{
			get
			{
				return this.ayt;
			}
			set
			{
				this.ayt = value;
			}
		}

		public DateTime LastModificationTime
		{
			get
			{
				return this.ayu;
			}
			set
			{
				this.ayu = value;
			}
		}

		public DateTime MessageDeliveryTime
		{
			get
			{
				return this.ayv;
			}
			set
			{
				this.ayv = value;
			}
		}

		public DateTime ClientSubmitTime
		{
			get
			{
				return this.ayw;
			}
			set
			{
				this.ayw = value;
			}
		}

		public DateTime DeferredDeliveryTime
		{
			get
			{
				return this.ayx;
			}
			set
			{
				this.ayx = value;
			}
		}

		public DateTime ProviderSubmitTime
		{
			get
			{
				return this.ayy;
			}
			set
			{
				this.ayy = value;
			}
		}

		public DateTime ReportTime
		{
			get
			{
				return this.ayz;
			}
			set
			{
				this.ayz = value;
			}
		}

		public DateTime LastVerbExecutionTime
		{
			get
			{
				return this.bax;
			}
			set
			{
				this.bax = value;
			}
		}

		public string ReportText
		{
			get
			{
				return this.aza;
			}
			set
			{
				this.aza = value;
			}
		}

		public string CreatorName
		{
			get
			{
				return this.azb;
			}
			set
			{
				this.azb = value;
			}
		}

		public string LastModifierName
		{
			get
			{
				return this.azc;
			}
			set
			{
				this.azc = value;
			}
		}

		public string InternetMessageId
		{
			get
			{
				return this.azd;
			}
			set
			{
				this.azd = value;
			}
		}

		public string InReplyTo
		{
			get
			{
				return this.aze;
			}
			set
			{
				this.aze = value;
			}
		}

		public string InternetReferences
		{
			get
			{
				return this.azf;
			}
			set
			{
				this.azf = value;
			}
		}

		public long MessageCodePage
		{
			get
			{
				return this.azg;
			}
			set
			{
				this.azg = (uint)value;
			}
		}

		public long IconIndex
		{
			get
			{
				return this.azh;
			}
			set
			{
				this.azh = (uint)value;
			}
		}

		public long Size
		{
			get
			{
				return this.azi;
			}
			set
			{
				this.azi = (uint)value;
			}
		}

		public long InternetCodePage
		{
			get
			{
				return this.azj;
			}
			set
			{
				this.azj = (uint)value;
			}
		}

		public byte[] ConversationIndex
		{
			get
			{
				return this.azk;
			}
			set
			{
				this.azk = value;
			}
		}

		public bool IsHidden
		{
			get
			{
				return this.azl;
			}
			set
			{
				this.azl = value;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return this.azm;
			}
			set
			{
				this.azm = value;
			}
		}

		public bool IsSystem
		{
			get
			{
				return this.azn;
			}
			set
			{
				this.azn = value;
			}
		}

		public bool DisableFullFidelity
		{
			get
			{
				return this.azo;
			}
			set
			{
				this.azo = value;
			}
		}

		public bool HasAttachment
		{
			get
			{
				return this.azp;
			}
			set
			{
				this.azp = value;
			}
		}

		public bool RtfInSync
		{
			get
			{
				return this.azq;
			}
			set
			{
				this.azq = value;
			}
		}

		public bool ReadReceiptRequested
		{
			get
			{
				return this.azr;
			}
			set
			{
				this.azr = value;
			}
		}

		public bool DeliveryReportRequested
		{
			get
			{
				return this.azs;
			}
			set
			{
				this.azs = value;
			}
		}

		public byte[] BodyHtml
		{
			get
			{
				byte[] bodyRtf = this.BodyRtf;

				if (this.azt != null)
				{
					return this.azt;
				}

				if (bodyRtf == null || bodyRtf.Length == 0)
				{
					return null;
				}

				c htmlContent = Util.ParseRtf(bodyRtf);

				if (htmlContent != null && htmlContent.qya != null)
				{
					return System.Text.Encoding.UTF8.GetBytes(htmlContent.qya);
				}

				return null;
			}
			set
			{
				this.azt = value;
			}
		}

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
				return this.bgr;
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

				return (this.azt != null ? Util.GetEncoding(this.azj) : System.Text.Encoding.UTF8).GetString(bodyHtml, 0, bodyHtml.Length);
			}
			set
			{
				this.azt = value != null ? Util.GetEncoding(this.azj).GetBytes(value) : null;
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
				return this.baw;
			}
			set
			{
				this.baw = value;
			}
		}

		public string SenderAddressType
		{
			get
			{
				return this.bak;
			}
			set
			{
				this.bak = value;
			}
		}

		public string SenderEmailAddress
		{
			get
			{
				return this.bal;
			}
			set
			{
				this.bal = value;
			}
		}

		public byte[] SenderEntryId
		{
			get
			{
				return this.ban;
			}
			set
			{
				this.ban = value;
			}
		}

		public string SenderName
		{
			get
			{
				return this.bao;
			}
			set
			{
				this.bao = value;
			}
		}

		public string OutlookVersion
		{
			get
			{
				return this.bbb;
			}
			set
			{
				this.bbb = value;
			}
		}

		public long OutlookInternalVersion
		{
			get
			{
				return this.bbc;
			}
			set
			{
				this.bbc = (uint)value;
			}
		}

		public DateTime CommonStartTime
		{
			get
			{
				return this.bbd;
			}
			set
			{
				this.bbd = value;
			}
		}

		public DateTime CommonEndTime
		{
			get
			{
				return this.bbe;
			}
			set
			{
				this.bbe = value;
			}
		}

		public DateTime FlagDueBy
		{
			get
			{
				return this.bbf;
			}
			set
			{
				this.bbf = value;
			}
		}

		public bool IsRecurring
		{
			get
			{
				return this.bbg;
			}
			set
			{
				this.bbg = value;
			}
		}

		public DateTime ReminderTime
		{
			get
			{
				return this.bbh;
			}
			set
			{
				this.bbh = value;
			}
		}

		public long ReminderMinutesBeforeStart
		{
			get
			{
				return this.bbi;
			}
			set
			{
				this.bbi = (uint)value;
			}
		}

		public System.Collections.Generic.IList<string> Categories
		{
			get
			{
				return this.bbl;
			}
		}

		public string BillingInformation
		{
			get
			{
				return this.bbm;
			}
			set
			{
				this.bbm = value;
			}
		}

		public string Mileage
		{
			get
			{
				return this.bbn;
			}
			set
			{
				this.bbn = value;
			}
		}

		public string ReminderSoundFile
		{
			get
			{
				return this.bbo;
			}
			set
			{
				this.bbo = value;
			}
		}

		public bool IsPrivate
		{
			get
			{
				return this.bbp;
			}
			set
			{
				this.bbp = value;
			}
		}

		public bool IsReminderSet
		{
			get
			{
				return this.bbq;
			}
			set
			{
				this.bbq = value;
			}
		}

		public bool ReminderOverrideDefault
		{
			get
			{
				return this.bbr;
			}
			set
			{
				this.bbr = value;
			}
		}

		public bool ReminderPlaySound
		{
			get
			{
				return this.bbs;
			}
			set
			{
				this.bbs = value;
			}
		}

		public string InternetAccountName
		{
			get
			{
				return this.bbt;
			}
			set
			{
				this.bbt = value;
			}
		}

		public DateTime AppointmentStartTime
		{
			get
			{
				return this.bbu;
			}
			set
			{
				this.bbu = value;
			}
		}

		public DateTime AppointmentEndTime
		{
			get
			{
				return this.bbv;
			}
			set
			{
				this.bbv = value;
			}
		}

		public bool IsAllDayEvent
		{
			get
			{
				return this.bbw;
			}
			set
			{
				this.bbw = value;
			}
		}

		public string Location
		{
			get
			{
				return this.bbx;
			}
			set
			{
				this.bbx = value;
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
				return this.bcc;
			}
			set
			{
				this.bcc = value;
			}
		}

		public string TimeZone
		{
			get
			{
				return this.bcd;
			}
			set
			{
				this.bcd = value;
			}
		}

		public string RecurrencePatternDescription
		{
			get
			{
				return this.bce;
			}
			set
			{
				this.bce = value;
			}
		}

		public long Label
		{
			get
			{
				return this.bch;
			}
			set
			{
				this.bch = (int)value;
			}
		}

		public long Duration
		{
			get
			{
				return this.bci;
			}
			set
			{
				this.bci = (uint)value;
			}
		}

		public DateTime TaskStartDate
		{
			get
			{
				return this.bcj;
			}
			set
			{
				this.bcj = value;
			}
		}

		public DateTime TaskDueDate
		{
			get
			{
				return this.bck;
			}
			set
			{
				this.bck = value;
			}
		}

		public string Owner
		{
			get
			{
				return this.bcl;
			}
			set
			{
				this.bcl = value;
			}
		}

		public double PercentComplete
		{
			get
			{
				return this.bcn;
			}
			set
			{
				this.bcn = value;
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
