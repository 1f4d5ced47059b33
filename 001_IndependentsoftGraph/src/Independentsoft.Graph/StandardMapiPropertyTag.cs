namespace Independentsoft.Graph
{
	/// <summary>
	/// The standard MAPI property tags of a message (MS-OXPROPS) that a .msg file is made from.
	/// </summary>
	public static class StandardMapiPropertyTag
	{
		public static readonly MapiPropertyTag PR_MESSAGE_CLASS = new MapiPropertyTag(0x001A, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_SUBJECT_PREFIX = new MapiPropertyTag(0x003D, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_REPLY_RECIPIENT_NAMES = new MapiPropertyTag(0x0050, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_CONVERSATION_TOPIC = new MapiPropertyTag(0x0070, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_TRANSPORT_MESSAGE_HEADERS = new MapiPropertyTag(0x007D, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_DISPLAY_BCC = new MapiPropertyTag(0x0E02, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_DISPLAY_CC = new MapiPropertyTag(0x0E03, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_DISPLAY_TO = new MapiPropertyTag(0x0E04, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_MESSAGE_FLAGS = new MapiPropertyTag(0x0E07, ExtendedPropertyType.Integer);
		public static readonly MapiPropertyTag PR_NORMALIZED_SUBJECT = new MapiPropertyTag(0x0E1D, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_RTF_COMPRESSED = new MapiPropertyTag(0x1009, ExtendedPropertyType.Binary);
		public static readonly MapiPropertyTag PR_INTERNET_MESSAGE_ID = new MapiPropertyTag(0x1035, ExtendedPropertyType.String);
		public static readonly MapiPropertyTag PR_INTERNET_CPID = new MapiPropertyTag(0x3FDE, ExtendedPropertyType.Integer);
		public static readonly MapiPropertyTag PR_MESSAGE_CODEPAGE = new MapiPropertyTag(0x3FFD, ExtendedPropertyType.Integer);
	}
}
