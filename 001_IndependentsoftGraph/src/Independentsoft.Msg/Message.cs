using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
	public partial class Message
	{
		#region Member Variables

		private string messageClass = "IPM.Note";
		private Sensitivity sensitivity = Sensitivity.None;
		private Importance importance = Importance.None;
		private Priority priority = Priority.None;
		private FlagStatus flagStatus = FlagStatus.None;
		private ObjectType objectType = ObjectType.None;
		private IList<MessageFlag> messageFlags = new List<MessageFlag>();
		private IList<StoreSupportMask> storeSupportMasks = new List<StoreSupportMask>();
		private IDictionary<string, MessageProperty> ayb;
		private string subject;
		private string subjectPrefix;
		private string conversationTopic;
		private string displayBcc;
		private string displayCc;
		private string displayTo;
		private string originalDisplayTo;
		private string replyTo;
		private string normalizedSubject;
		private string body;
		private byte[] rtfCompressed;
		private byte[] searchKey;
		private byte[] changeKey;
		private byte[] entryId;
		private byte[] readReceiptEntryId;
		private byte[] readReceiptSearchKey;
		private IList<string> bbj = new List<string>();
		private IList<string> bbk = new List<string>();
		private IList<string> categories = new List<string>();
		private string billingInformation;
		private string mileage;
		private string reminderSoundFile;
		bool isPrivate;
		private bool isReminderSet;
		private bool reminderOverrideDefault;
		private bool reminderPlaySound;
		private string internetAccountName;
		private DateTime appointmentStartTime;
		private DateTime appointmentEndTime;
		private bool isAllDayEvent;
		private string location;
		private string appointmentMessageClass;
		private string timeZone;
		private string recurrencePatternDescription;
		private DateTime creationTime;
		private DateTime lastModificationTime;
		private DateTime messageDeliveryTime;
		private DateTime clientSubmitTime;
		private DateTime deferredDeliveryTime;
		private DateTime providerSubmitTime;
		private DateTime reportTime;
		private string reportText;
		private string creatorName;
		private string lastModifierName;
		private string internetMessageId;
		private string inReplyTo;
		private string internetReferences;
		private uint messageCodePage;
		private uint iconIndex;
		private uint size;
		private uint internetCodePage;
		private byte[] conversationIndex;
		private bool isHidden;
		private bool isReadOnly;
		private bool isSystem;
		private bool disableFullFidelity;
		private bool hasAttachment;
		private bool rtfInSync;
		private bool readReceiptRequested;
		private bool deliveryReportRequested;
		private byte[] azt;
		private FlagIcon flagIcon;
		private string baa;
		private string bab;
		private byte[] bac;
		private string bad;
		private byte[] bae;
		private string baf;
		private string bag;
		private byte[] bah;
		private string bai;
		private byte[] baj;
		private string senderAddressType;
		private string senderEmailAddress;
		private string bam;
		private byte[] senderEntryId;
		private string senderName;
		private byte[] bap;
		private string baq;
		private string bar;
		private string bas;
		private byte[] bat;
		private string bau;
		private byte[] bav;
		private string transportMessageHeaders;
		private System.DateTime lastVerbExecutionTime;
		private LastVerbExecuted lastVerbExecuted;
		private string outlookVersion;
		private uint outlookInternalVersion;
		private System.DateTime  commonStartTime;
		private System.DateTime commonEndTime;
		private System.DateTime flagDueBy;
		private bool isRecurring;
		private System.DateTime reminderTime;
		private uint reminderMinutesBeforeStart;
		private BusyStatus busyStatus = BusyStatus.None;
		private MeetingStatus meetingStatus = MeetingStatus.None;
		private ResponseStatus responseStatus = ResponseStatus.None;
		private RecurrenceType recurrenceType = RecurrenceType.None;
		internal RecurrencePattern bcf;
		private byte[] bcg;
		uint duration;
		private DateTime taskStartDate;
		private DateTime taskDueDate;
		private string owner;
		private string bcm;
		private double percentComplete;
		private uint bco;
		private uint bcp;
		private bool bcq;
		private bool bcr;
		private DateTime bcs;
		private int label = -1;
		uint bcw;
		uint bcx;
		uint bcy;
		uint bcz;
		private DateTime bdb;
		private DateTime bdc;
		private string bdd;
		private string bde;
		private uint bdf;
		private DateTime bdg;
		private TaskStatus taskStatus = TaskStatus.None;
		private TaskOwnership taskOwnership = TaskOwnership.None;
		private TaskDelegationState taskDelegationState = TaskDelegationState.None;
		private NoteColor noteColor = NoteColor.None;
		private IList<string> bdh = new List<string>();
		private string bdi;
		private string bdj;
		private string bdk;
		private string bdl;
		private string bdm;
		private string bdn;
		private string bdo;
		private string bdp;
		private string bdq;
		private string bdr;
		private string bds;
		private string bdt;
		private string bdu;
		private string bdv;
		private string bdw;
		private string bdx;
		private string bdy;
		private string bdz;
		private string bea;
		private string beb;
		private string bec;
		private string bed;
		private string bee;
		private string bef;
		private string beg;
		private string beh;
		private string bei;
		private string bej;
		private string bek;
		private string bel;
		private string bem;
		private string ben;
		private string beo;
		private string bep;
		private string beq;
		private string ber;
		private string bes;
		private string bet;
		private string beu;
		private string bev;
		private string bew;
		private string bex;
		private string bey;
		private string bez;
		private string bfa;
		private string bfb;
		private string bfc;
		private string bfd;
		private string bfe;
		private string bff;
		private string bfg;
		private string bfh;
		private string bfi;
		private string bfj;
		private string bfk;
		private string bfl;
		private string bfm;
		private string bfn;
		private string bfo;
		private string bfp;
		private DateTime bfq;
		private Gender gender = Gender.None;
		private SelectedMailingAddress selectedMailingAddress = SelectedMailingAddress.None;
		private bool bft;
		private string bfu;
		private string bfv;
		private string bfw;
		private string bfx;
		private string bfy;
		private string bfz;
		private string bga;
		private string bgb;
		private string bgc;
		private string bgd;
		private string bge;
		private string bgf;
		private string bgg;
		private string bgh;
		private string bgi;
		private string bgj;
		private string bgk;
		private string bgl;
		private System.Collections.Generic.IList<Recipient> recipients = new System.Collections.Generic.List<Recipient>();
		private System.Collections.Generic.IList<Attachment> attachments = new System.Collections.Generic.List<Attachment>();
		private byte[] bgm;
		private byte[] bgn;
		private byte[] bgo;
		private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();
		private IList<NamedProperty> bgs = new List<NamedProperty>();
		private System.Text.Encoding encoding = System.Text.Encoding.UTF8;
		bool isEmbedded;
		private string bgt = "001E";
		private uint stringType = 30;
		private string bgv = "101E";
		private uint multipleStringType = 4126;
		#endregion

		static Message()
		{
			System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
		}

		public Message()
		{
			storeSupportMasks.Add(StoreSupportMask.Attachments);
			storeSupportMasks.Add(StoreSupportMask.Categorize);
			storeSupportMasks.Add(StoreSupportMask.Create);
			storeSupportMasks.Add(StoreSupportMask.EntryIdUnique);
			storeSupportMasks.Add(StoreSupportMask.Html);
			storeSupportMasks.Add(StoreSupportMask.ItemProc);
			storeSupportMasks.Add(StoreSupportMask.Modify);
			storeSupportMasks.Add(StoreSupportMask.MultiValueProperties);
			storeSupportMasks.Add(StoreSupportMask.Notify);
			storeSupportMasks.Add(StoreSupportMask.Ole);
			storeSupportMasks.Add(StoreSupportMask.Pusher);
			storeSupportMasks.Add(StoreSupportMask.ReadOnly);
			storeSupportMasks.Add(StoreSupportMask.Restrictions);
			storeSupportMasks.Add(StoreSupportMask.Rtf);
			storeSupportMasks.Add(StoreSupportMask.Search);
			storeSupportMasks.Add(StoreSupportMask.Sort);
			storeSupportMasks.Add(StoreSupportMask.Submit);
			storeSupportMasks.Add(StoreSupportMask.UncompressedRtf);
			storeSupportMasks.Add(StoreSupportMask.Unicode);
		}

		public Message(string filePath):this()
		{
			Open(filePath);
		}

		public Message(System.IO.Stream stream):this()
		{
			Open(stream);
		}

		public void Open(string filePath)
		{
			using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				Open(stream);
			}
		}

		public void Open(System.IO.Stream stream)
		{
			Parse(stream);
		}

		private void Parse(System.IO.Stream stream)
		{
			CompoundFile rootFile = new CompoundFile(stream);
			Storage nameidStorage = (Storage)rootFile.Root.DirectoryEntries["__nameid_version1.0"];
			Independentsoft.IO.StructuredStorage.Stream guidStream = null;
			Independentsoft.IO.StructuredStorage.Stream entryStream = null;
			Independentsoft.IO.StructuredStorage.Stream stringStream = null;

			if (nameidStorage != null)
			{
				guidStream = (Independentsoft.IO.StructuredStorage.Stream)nameidStorage.DirectoryEntries["__substg1.0_00020102"];
				entryStream = (Independentsoft.IO.StructuredStorage.Stream)nameidStorage.DirectoryEntries["__substg1.0_00030102"];
				stringStream = (Independentsoft.IO.StructuredStorage.Stream)nameidStorage.DirectoryEntries["__substg1.0_00040102"];
			}

			IDictionary<string, string> sourceKeys = new Dictionary<string, string>();
			bgs = new List<NamedProperty>();

			if (entryStream != null)
			{
				uint countEntry = (uint)entryStream.Size / 8;

				byte[] buffer = entryStream.Buffer;

				if (buffer == null)
				{
					countEntry = 0;
				}
				else if (countEntry > (uint)(buffer.Length / 8))
				{
					countEntry = (uint)(buffer.Length / 8);
				}

				for (int i = 0; i < countEntry; i++)
				{
					uint nameidValue = BitConverter.ToUInt32(buffer, i * 8);
					uint nameidType = BitConverter.ToUInt32(buffer, i * 8 + 4);

					ushort index = (ushort)(nameidType >> 16);
					ushort kindIndex = (ushort)((nameidType << 16) >> 16);
					ushort kindValue = (ushort)(kindIndex >> 1);
					ushort kindType = (ushort)((kindIndex << 15));

					NamedProperty namedProperty = new NamedProperty();

					if (kindType == 0)
					{
						uint number = nameidValue;

						namedProperty.Id = number;
						namedProperty.Kind = NamedPropertyKind.Numeric;
					}
					else
					{
						int offsetString = (int)nameidValue;
						byte[] stringBuffer = stringStream != null ? stringStream.Buffer : null;

						if (stringBuffer != null && offsetString >= 0 && offsetString <= stringBuffer.Length - 4)
						{
							uint stringLength = BitConverter.ToUInt32(stringBuffer, offsetString);

							if (stringLength <= (uint)(stringBuffer.Length - offsetString - 4))
							{
								string name = System.Text.Encoding.Unicode.GetString(stringBuffer, offsetString + 4, (int)stringLength);

								namedProperty.Name = name;
							}
						}

						namedProperty.Kind = NamedPropertyKind.String;
					}

					if (kindValue == 1) //MAPI
					{
						namedProperty.PropertySet = StandardPropertySet.Mapi;
					}
					else if (kindValue == 2)
					{
						namedProperty.PropertySet = StandardPropertySet.PublicStrings;
					}
					else if (kindValue > 2)
					{
						int offset = kindValue - 3;

						byte[] propertySetBuffer = guidStream != null ? guidStream.Buffer : null;

						if (propertySetBuffer != null && offset * 16 + 16 <= propertySetBuffer.Length)
						{
							byte[] propertySetValue = new byte[16];
							Array.Copy(propertySetBuffer, offset * 16, propertySetValue, 0, 16);

							namedProperty.PropertySet = propertySetValue;
						}
					}

					if (namedProperty.Id > 0)
					{
						string key = NamedPropertyKey.FromId(namedProperty.Id, namedProperty.PropertySet);
						string sourceKeyValue = string.Format("{0:X4}", 32768 + index);

						if (!sourceKeys.ContainsKey(key))
						{
							sourceKeys.Add(key, sourceKeyValue);
						}
					}
					else if (namedProperty.Name != null)
					{
						string key = NamedPropertyKey.FromName(namedProperty.Name, namedProperty.PropertySet);
						string sourceKeyValue = string.Format("{0:X4}", 32768 + index);

						if (!sourceKeys.ContainsKey(key))
						{
							sourceKeys.Add(key, sourceKeyValue);
						}
					}

					bgs.Add(namedProperty);
				}
			}

			for(int i = 0; i < bgs.Count; i++) 
			{
				NamedProperty namedProperty = bgs[i];
				
				if (namedProperty.Name != null)
				{
					ExtendedProperty property = new ExtendedProperty(new ExtendedPropertyName(namedProperty.Name, namedProperty.PropertySet));
					extendedProperties.Add(property);
					continue;
				}

				if (namedProperty.Id > 0)
				{
					ExtendedProperty property = new ExtendedProperty(new ExtendedPropertyId((int)namedProperty.Id, namedProperty.PropertySet));
					extendedProperties.Add(property);
					continue;
				}
			}
			
			Parse(rootFile.Root.DirectoryEntries, sourceKeys);
		}

		private static int Find(byte[] sourceArray, IList<byte[]> searchArray)
		{
			byte[] tempSearchItem;
			bool allEqual;

			if (sourceArray == null)
			{
				return -1;
			}

			for(int i = 0; i < searchArray.Count; i++)
			{
				tempSearchItem = searchArray[i];

				allEqual = true;

				for(int j = 0; j < 16; j ++)
				{
					if (sourceArray[j] != tempSearchItem[j])
					{
						allEqual = false;
						break;
					}
				}

				if (allEqual)
				{
					return i;
				}
			}

			return -1;
		}

		private Message(DirectoryEntryList directoryEntryList, bool v)
		{
			isEmbedded = v;
			Parse(directoryEntryList);
		}

		private void Parse(DirectoryEntryList directoryEntryList)
		{
			Parse(directoryEntryList, null);
		}
	}
}
