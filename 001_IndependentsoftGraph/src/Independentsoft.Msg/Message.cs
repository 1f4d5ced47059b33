/*
 * Loads a message from a compound file (OLE structured storage) and holds the message's many
 * property fields. Opening a path or stream parses the file's named-property mapping from the
 * "__nameid_version1.0" storage into NamedProperty records. Those records also become entries in
 * the extended-property list. A map from each property's key to a four-digit hex source key is
 * built at the same time, and the root directory entries and that map go to the directory-entry
 * overload of Parse. Embedded messages go through the private constructor, which parses a
 * directory-entry list with no source-key map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Independentsoft.IO.StructuredStorage;

namespace Independentsoft.Msg
{
	public partial class Message
	{
		#region Member Variables

		/// <summary>
		/// Default class for a new message; a parsed message keeps it unless parsing assigns
		/// another.
		/// </summary>
		private string messageClass = "IPM.Note";
		private Sensitivity sensitivity = Sensitivity.None;
		private Importance importance = Importance.None;
		private Priority priority = Priority.None;
		private FlagStatus flagStatus = FlagStatus.None;
		private ObjectType objectType = ObjectType.None;
		private IList<MessageFlag> messageFlags = new List<MessageFlag>();
		private IList<StoreSupportMask> storeSupportMasks = new List<StoreSupportMask>();
		private IDictionary<string, MessageProperty> properties;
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
		private IList<string> companies = new List<string>();
		private IList<string> contacts = new List<string>();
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
		private byte[] bodyHtml;
		private FlagIcon flagIcon;
		private string receivedRepresentingAddressType;
		private string receivedRepresentingEmailAddress;
		private byte[] receivedRepresentingEntryId;
		private string receivedRepresentingName;
		private byte[] receivedRepresentingSearchKey;
		private string receivedByAddressType;
		private string receivedByEmailAddress;
		private byte[] receivedByEntryId;
		private string receivedByName;
		private byte[] receivedBySearchKey;
		private string senderAddressType;
		private string senderEmailAddress;
		private string senderSmtpAddress;
		private byte[] senderEntryId;
		private string senderName;
		private byte[] senderSearchKey;
		private string sentRepresentingAddressType;
		private string sentRepresentingEmailAddress;
		private string sentRepresentingSmtpAddress;
		private byte[] sentRepresentingEntryId;
		private string sentRepresentingName;
		private byte[] sentRepresentingSearchKey;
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
		internal RecurrencePattern recurrencePattern;
		private byte[] globalObjectId;
		uint duration;
		private DateTime taskStartDate;
		private DateTime taskDueDate;
		private string owner;
		private string taskAssigner;
		private double percentComplete;
		private uint taskActualEffort;
		private uint taskEstimatedEffort;
		private bool isTeamTask;
		private bool isTaskComplete;
		private DateTime taskDateCompleted;
		/// <summary>
		/// Starts at -1 rather than 0, unlike the other numeric fields here, which start at their
		/// zero defaults.
		/// </summary>
		private int label = -1;
		uint noteWidth;
		uint noteHeight;
		uint noteLeft;
		uint noteTop;
		private DateTime journalStartTime;
		private DateTime journalEndTime;
		private string journalType;
		private string journalTypeDescription;
		private uint journalDuration;
		private DateTime birthday;
		private TaskStatus taskStatus = TaskStatus.None;
		private TaskOwnership taskOwnership = TaskOwnership.None;
		private TaskDelegationState taskDelegationState = TaskDelegationState.None;
		private NoteColor noteColor = NoteColor.None;
		private IList<string> children = new List<string>();
		private string assistantName;
		private string assistantPhone;
		private string businessPhone;
		private string businessPhone2;
		private string businessFax;
		private string businessHomePage;
		private string callbackPhone;
		private string carPhone;
		private string mobilePhone;
		private string companyMainPhone;
		private string companyName;
		private string computerNetworkName;
		private string customerId;
		private string departmentName;
		private string displayName;
		private string displayNamePrefix;
		private string ftpSite;
		private string generation;
		private string givenName;
		private string governmentIdNumber;
		private string hobbies;
		private string homePhone2;
		private string homeAddressCity;
		private string homeAddressCountry;
		private string homeAddressPostalCode;
		private string homeAddressPostOfficeBox;
		private string homeAddressState;
		private string homeAddressStreet;
		private string homeFax;
		private string homePhone;
		private string initials;
		private string isdn;
		private string managerName;
		private string middleName;
		private string nickname;
		private string officeLocation;
		private string otherAddressCity;
		private string otherAddressCountry;
		private string otherAddressPostalCode;
		private string otherAddressState;
		private string otherAddressStreet;
		private string otherPhone;
		private string pager;
		private string personalHomePage;
		private string postalAddress;
		private string businessAddressCountry;
		private string businessAddressCity;
		private string businessAddressPostalCode;
		private string businessAddressPostOfficeBox;
		private string businessAddressState;
		private string businessAddressStreet;
		private string primaryFax;
		private string primaryPhone;
		private string profession;
		private string radioPhone;
		private string spouseName;
		private string surname;
		private string telex;
		private string title;
		private string ttyTddPhone;
		private DateTime weddingAnniversary;
		private Gender gender = Gender.None;
		private SelectedMailingAddress selectedMailingAddress = SelectedMailingAddress.None;
		private bool hasPicture;
		private string fileAs;
		private string instantMessagingAddress;
		private string freeBusyLocation;
		private string businessAddress;
		private string homeAddress;
		private string otherAddress;
		private string email1Address;
		private string email2Address;
		private string email3Address;
		private string email1OriginalDisplayName;
		private string email2OriginalDisplayName;
		private string email3OriginalDisplayName;
		private string email1DisplayName;
		private string email2DisplayName;
		private string email3DisplayName;
		private string email1AddressType;
		private string email2AddressType;
		private string email3AddressType;
		private System.Collections.Generic.IList<Recipient> recipients = new System.Collections.Generic.List<Recipient>();
		private System.Collections.Generic.IList<Attachment> attachments = new System.Collections.Generic.List<Attachment>();
		private byte[] email1OriginalEntryId;
		private byte[] email2OriginalEntryId;
		private byte[] email3OriginalEntryId;
		/// <summary>
		/// Created once with the object and appended to by Parse, so it is not cleared between
		/// parses, unlike namedProperties, which Parse replaces.
		/// </summary>
		private ExtendedPropertyList extendedProperties = new ExtendedPropertyList();
		/// <summary>
		/// Holds one record per entry-stream record, in stream order, including records whose name
		/// or property set could not be resolved.
		/// </summary>
		private IList<NamedProperty> namedProperties = new List<NamedProperty>();
		/// <summary>
		/// UTF-8 unless something else assigns it.
		/// </summary>
		private System.Text.Encoding encoding = System.Text.Encoding.UTF8;
		bool isEmbedded;
		/// <summary>
		/// Each type code is kept both as a hex string and as a number: 0x001E is 30 and 0x101E is
		/// 4126. The multiple-value code is the single-value code with bit 0x1000 set.
		/// </summary>
		private string stringTypeHex = "001E";
		private uint stringType = 30;
		private string multipleStringTypeHex = "101E";
		private uint multipleStringType = 4126;
		#endregion

		/// <summary>
		/// Registers the code-pages provider once per process, so Encoding.GetEncoding can resolve
		/// legacy Windows code pages (such as those a message code page may name) on .NET Core,
		/// where only a few encodings are built in.
		/// </summary>
		static Message()
		{
			System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
		}

		/// <summary>
		/// Starts every new message with the same 19 store-support flags; the path and stream
		/// constructors chain here, so a parsed message starts with them too.
		/// </summary>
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

		/// <summary>
		/// Runs the parameterless constructor first so the default flags are in place before
		/// parsing begins.
		/// </summary>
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
			// The file is opened read-only and disposed when Open returns, so all reading from it
			// has to finish inside Parse.
			using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				Open(stream);
			}
		}

		/// <summary>
		/// The caller's stream is not disposed here; it stays owned by the caller.
		/// </summary>
		public void Open(System.IO.Stream stream)
		{
			Parse(stream);
		}

		private void Parse(System.IO.Stream stream)
		{
			CompoundFile rootFile = new CompoundFile(stream);
			// When this lookup gives null, the three streams below stay null, no named properties
			// are read, and the source-key map passed on is empty.
			Storage nameidStorage = (Storage)rootFile.Root.DirectoryEntries["__nameid_version1.0"];
			Independentsoft.IO.StructuredStorage.Stream guidStream = null;
			Independentsoft.IO.StructuredStorage.Stream entryStream = null;
			Independentsoft.IO.StructuredStorage.Stream stringStream = null;

			if (nameidStorage != null)
			{
				// The three streams hold property-set GUIDs, fixed 8-byte entry records, and
				// length-prefixed names, in that order.
				guidStream = (Independentsoft.IO.StructuredStorage.Stream)nameidStorage.DirectoryEntries["__substg1.0_00020102"];
				entryStream = (Independentsoft.IO.StructuredStorage.Stream)nameidStorage.DirectoryEntries["__substg1.0_00030102"];
				stringStream = (Independentsoft.IO.StructuredStorage.Stream)nameidStorage.DirectoryEntries["__substg1.0_00040102"];
			}

			// Maps a named property's key to its four-hex-digit source key; it is filled only from
			// the entry stream and handed to the final Parse call.
			IDictionary<string, string> sourceKeys = new Dictionary<string, string>();
			namedProperties = new List<NamedProperty>();

			if (entryStream != null)
			{
				// Each entry record is 8 bytes; the count is clamped below, so a declared size
				// larger than the actual buffer never reads past the buffer.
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
					// The first uint holds either a numeric id or an offset into the string
					// stream; the second packs the index with the kind bits.
					uint nameidValue = BitConverter.ToUInt32(buffer, i * 8);
					uint nameidType = BitConverter.ToUInt32(buffer, i * 8 + 4);

					// The high 16 bits give the index. From the low 16 bits, bit 0 picks string or
					// numeric and the rest give the property-set selector. For example, 0x00050007
					// gives index 5, low part 7, kindValue 3, and kindType 0x8000, so a string
					// entry whose GUID is at slot 0.
					ushort index = (ushort)(nameidType >> 16);
					ushort kindIndex = (ushort)((nameidType << 16) >> 16);
					ushort kindValue = (ushort)(kindIndex >> 1);
					ushort kindType = (ushort)((kindIndex << 15));

					NamedProperty namedProperty = new NamedProperty();

					// kindType is nonzero exactly when bit 0 of the low half is set, because the
					// shift by 15 keeps only that bit within the ushort.
					if (kindType == 0)
					{
						uint number = nameidValue;

						namedProperty.Id = number;
						namedProperty.Kind = NamedPropertyKind.Numeric;
					}
					else
					{
						// The offset is checked so that the 4-byte length prefix fits, and then so
						// that the length fits in what follows it. A bad offset or length leaves
						// Name null.
						int offsetString = (int)nameidValue;
						byte[] stringBuffer = stringStream != null ? stringStream.Buffer : null;

						if (stringBuffer != null && offsetString >= 0 && offsetString <= stringBuffer.Length - 4)
						{
							uint stringLength = BitConverter.ToUInt32(stringBuffer, offsetString);

							if (stringLength <= (uint)(stringBuffer.Length - offsetString - 4))
							{
								// The prefix is a byte count, so a prefix of 8 yields a
								// four-character UTF-16 name.
								string name = System.Text.Encoding.Unicode.GetString(stringBuffer, offsetString + 4, (int)stringLength);

								namedProperty.Name = name;
							}
						}

						// The kind is set to String even when the name could not be read.
						namedProperty.Kind = NamedPropertyKind.String;
					}

					// kindValue 0 leaves PropertySet at whatever NamedProperty starts with. Values
					// 1 and 2 pick the two standard sets, and larger values index the GUID stream.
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
						// Slots start at kindValue 3, so kindValue 4 reads bytes 16 to 31. A slot
						// past the end of the GUID stream leaves PropertySet unset.
						int offset = kindValue - 3;

						byte[] propertySetBuffer = guidStream != null ? guidStream.Buffer : null;

						if (propertySetBuffer != null && offset * 16 + 16 <= propertySetBuffer.Length)
						{
							byte[] propertySetValue = new byte[16];
							Array.Copy(propertySetBuffer, offset * 16, propertySetValue, 0, 16);

							namedProperty.PropertySet = propertySetValue;
						}
					}

					// Entries with id 0 and no name add nothing to the map, but they are still
					// added to namedProperties below.
					if (namedProperty.Id > 0)
					{
						string key = NamedPropertyKey.FromId(namedProperty.Id, namedProperty.PropertySet);
						// The source key is 32768 plus the index in four hex digits, so index 5
						// gives "8005".
						string sourceKeyValue = string.Format("{0:X4}", 32768 + index);

						// When two records produce the same key, the first record's source key is
						// kept.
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

					namedProperties.Add(namedProperty);
				}
			}

			// A name takes precedence over an id. A record with neither adds no extended property,
			// so this list can be shorter than namedProperties.
			for(int i = 0; i < namedProperties.Count; i++) 
			{
				NamedProperty namedProperty = namedProperties[i];
				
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
			
			// The whole root directory and the key map go to the overload that reads the rest of
			// the message.
			Parse(rootFile.Root.DirectoryEntries, sourceKeys);
		}

		/// <summary>
		/// Returns the position of the first item whose first 16 bytes match the first 16 bytes of
		/// sourceArray. It returns -1 when sourceArray is null or nothing matches.
		/// </summary>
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

				// Only 16 bytes are compared, so both arrays must hold at least 16 bytes or the
				// indexing throws.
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

		/// <summary>
		/// Used for a message stored inside another one. It does not chain to the public
		/// parameterless constructor, so the store-support list stays empty here and the other
		/// field defaults still apply.
		/// </summary>
		private Message(DirectoryEntryList directoryEntryList, bool v)
		{
			isEmbedded = v;
			Parse(directoryEntryList);
		}

		/// <summary>
		/// Passes null for the source-key map, since a directory-entry list alone comes with no
		/// name-to-id mapping read here.
		/// </summary>
		private void Parse(DirectoryEntryList directoryEntryList)
		{
			Parse(directoryEntryList, null);
		}
	}
}
