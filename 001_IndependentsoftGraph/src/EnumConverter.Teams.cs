internal partial class EnumConverter
{
	/// <summary>
	/// Maps importance text to the enum by exact, case-sensitive string equality against
	/// atj.qum(29151) and atj.qum(28712). FormatChatMessageImportance reverses the mapping, and
	/// both methods must use the same keys for High and Urgent or a value will not survive a
	/// format-then-parse round trip.
	/// </summary>
	internal static Independentsoft.Graph.Teams.ChatMessageImportance ParseChatMessageImportance(string value)
	{
		// A null value is not equal to either key, so null falls through to the Normal result
		// below rather than throwing.
		if (value == atj.qum(29151))
		{
			return Independentsoft.Graph.Teams.ChatMessageImportance.High;
		}
		if (value == atj.qum(28712))
		{
			return Independentsoft.Graph.Teams.ChatMessageImportance.Urgent;
		}
		// No test is made for key 27586, which FormatChatMessageImportance emits for Normal.
		// Normal therefore parses back only because it matches neither High nor Urgent, and every
		// unrecognised string also becomes Normal.
		return Independentsoft.Graph.Teams.ChatMessageImportance.Normal;
	}

	/// <summary>
	/// Emits the text that ParseChatMessageImportance checks for, using the same two keys for High
	/// and Urgent.
	/// </summary>
	internal static string FormatChatMessageImportance(Independentsoft.Graph.Teams.ChatMessageImportance value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Teams.ChatMessageImportance.High:
		{
			return atj.qum(29151);
		}
		case Independentsoft.Graph.Teams.ChatMessageImportance.Urgent:
		{
			return atj.qum(28712);
		}
		// Reached for Normal and for any integer cast to the enum that is not a named member, so
		// such values are written as Normal's text.
		default:
		{
			return atj.qum(27586);
		}
		}
	}

	/// <summary>
	/// Tries the three known chat kinds in turn with exact string equality, and anything else,
	/// including null, becomes UnknownFutureValue.
	/// </summary>
	internal static Independentsoft.Graph.Teams.ChatType ParseChatType(string value)
	{
		if (value == atj.qum(27611))
		{
			return Independentsoft.Graph.Teams.ChatType.OneOnOne;
		}
		if (value == atj.qum(27602))
		{
			return Independentsoft.Graph.Teams.ChatType.Group;
		}
		if (value == atj.qum(27310))
		{
			return Independentsoft.Graph.Teams.ChatType.Meeting;
		}
		// UnknownFutureValue is a catch-all here: input that matches none of the three keys lands
		// here, so unexpected text never throws.
		return Independentsoft.Graph.Teams.ChatType.UnknownFutureValue;
	}

	/// <summary>
	/// The inverse of ParseChatType for the three named kinds; each case returns the same key its
	/// parse branch compares against.
	/// </summary>
	internal static string FormatChatType(Independentsoft.Graph.Teams.ChatType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Teams.ChatType.OneOnOne:
		{
			return atj.qum(27611);
		}
		case Independentsoft.Graph.Teams.ChatType.Group:
		{
			return atj.qum(27602);
		}
		case Independentsoft.Graph.Teams.ChatType.Meeting:
		{
			return atj.qum(27310);
		}
		// Key 26975 is shared with the other "unknown" fallbacks in this class, and ParseChatType
		// has no explicit branch for it, so it parses back to UnknownFutureValue only through the
		// final fallback.
		default:
		{
			return atj.qum(26975);
		}
		}
	}

	/// <summary>
	/// Recognises two membership kinds. Key 27619 is also used by ParseTeamVisibilityType for
	/// Private, so changing that key affects both enums.
	/// </summary>
	internal static Independentsoft.Graph.Teams.ChannelMembershipType ParseChannelMembershipType(string value)
	{
		if (value == atj.qum(27624))
		{
			return Independentsoft.Graph.Teams.ChannelMembershipType.Standard;
		}
		if (value == atj.qum(27619))
		{
			return Independentsoft.Graph.Teams.ChannelMembershipType.Private;
		}
		// Null and any text other than the two keys end here.
		return Independentsoft.Graph.Teams.ChannelMembershipType.UnknownFutureValue;
	}

	/// <summary>
	/// Written with if statements rather than a switch but follows the same pattern: two named
	/// members, and everything else, including undefined casts, gets key 26975.
	/// </summary>
	internal static string FormatChannelMembershipType(Independentsoft.Graph.Teams.ChannelMembershipType value)
	{
		if (value == Independentsoft.Graph.Teams.ChannelMembershipType.Standard)
		{
			return atj.qum(27624);
		}
		if (value == Independentsoft.Graph.Teams.ChannelMembershipType.Private)
		{
			return atj.qum(27619);
		}
		return atj.qum(26975);
	}

	/// <summary>
	/// Key 26880 for Everyone is shared with ParseChannelReplyRestriction, so the same input text
	/// means Everyone in both restriction enums.
	/// </summary>
	internal static Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction ParseChannelUserNewMessageRestriction(string value)
	{
		if (value == atj.qum(26880))
		{
			return Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction.Everyone;
		}
		if (value == atj.qum(27643))
		{
			return Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction.EveryoneExceptGuests;
		}
		if (value == atj.qum(27526))
		{
			return Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction.Moderators;
		}
		// Unmatched or null input falls back to UnknownFutureValue, the same as the other channel
		// parsers.
		return Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction.UnknownFutureValue;
	}

	/// <summary>
	/// Each named case returns the key its counterpart in ParseChannelUserNewMessageRestriction
	/// tests; any other value, including UnknownFutureValue, is written with key 26975.
	/// </summary>
	internal static string FormatChannelUserNewMessageRestriction(Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction.Everyone:
		{
			return atj.qum(26880);
		}
		case Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction.EveryoneExceptGuests:
		{
			return atj.qum(27643);
		}
		case Independentsoft.Graph.Teams.ChannelUserNewMessageRestriction.Moderators:
		{
			return atj.qum(27526);
		}
		default:
		{
			return atj.qum(26975);
		}
		}
	}

	/// <summary>
	/// Only two reply restrictions are recognised before the UnknownFutureValue fallback.
	/// </summary>
	internal static Independentsoft.Graph.Teams.ChannelReplyRestriction ParseChannelReplyRestriction(string value)
	{
		// Same key as Everyone in ParseChannelUserNewMessageRestriction.
		if (value == atj.qum(26880))
		{
			return Independentsoft.Graph.Teams.ChannelReplyRestriction.Everyone;
		}
		if (value == atj.qum(27547))
		{
			return Independentsoft.Graph.Teams.ChannelReplyRestriction.AuthorAndModerators;
		}
		return Independentsoft.Graph.Teams.ChannelReplyRestriction.UnknownFutureValue;
	}

	/// <summary>
	/// Mirrors ParseChannelReplyRestriction; keys 26880 and 27547 must stay in step with it.
	/// </summary>
	internal static string FormatChannelReplyRestriction(Independentsoft.Graph.Teams.ChannelReplyRestriction value)
	{
		if (value == Independentsoft.Graph.Teams.ChannelReplyRestriction.Everyone)
		{
			return atj.qum(26880);
		}
		if (value == Independentsoft.Graph.Teams.ChannelReplyRestriction.AuthorAndModerators)
		{
			return atj.qum(27547);
		}
		return atj.qum(26975);
	}

	/// <summary>
	/// Only Moderate is tested, so Strict is the default for everything else, including null and
	/// the text FormatGiphyContentRating writes for Strict (key 27582).
	/// </summary>
	internal static Independentsoft.Graph.Teams.GiphyContentRating ParseGiphyContentRating(string value)
	{
		if (value == atj.qum(27559))
		{
			return Independentsoft.Graph.Teams.GiphyContentRating.Moderate;
		}
		// Because there is no unknown member, an unrecognised rating silently becomes Strict
		// rather than a separate value.
		return Independentsoft.Graph.Teams.GiphyContentRating.Strict;
	}

	/// <summary>
	/// Any value other than Moderate, including out-of-range casts, is written as Strict's text.
	/// </summary>
	internal static string FormatGiphyContentRating(Independentsoft.Graph.Teams.GiphyContentRating value)
	{
		if (value == Independentsoft.Graph.Teams.GiphyContentRating.Moderate)
		{
			return atj.qum(27559);
		}
		return atj.qum(27582);
	}

	/// <summary>
	/// Shares key 27619 with ChannelMembershipType.Private; only Private is tested, so Public is
	/// the fallback for all other input.
	/// </summary>
	internal static Independentsoft.Graph.Teams.TeamVisibilityType ParseTeamVisibilityType(string value)
	{
		// For example, null fails this comparison and the method returns Public.
		if (value == atj.qum(27619))
		{
			return Independentsoft.Graph.Teams.TeamVisibilityType.Private;
		}
		return Independentsoft.Graph.Teams.TeamVisibilityType.Public;
	}

	/// <summary>
	/// Public and any undefined cast value produce key 27575, which the parser never compares
	/// against but still maps to Public through its fallback.
	/// </summary>
	internal static string FormatTeamVisibilityType(Independentsoft.Graph.Teams.TeamVisibilityType value)
	{
		if (value == Independentsoft.Graph.Teams.TeamVisibilityType.Private)
		{
			return atj.qum(27619);
		}
		return atj.qum(27575);
	}

	/// <summary>
	/// Unlike the channel parsers, this one tests key 26975 explicitly, so UnknownFutureValue is a
	/// distinct result and the fallback is None instead.
	/// </summary>
	internal static Independentsoft.Graph.Teams.TeamSpecialization ParseTeamSpecialization(string value)
	{
		if (value == atj.qum(27468))
		{
			return Independentsoft.Graph.Teams.TeamSpecialization.EducationStandard;
		}
		if (value == atj.qum(27486))
		{
			return Independentsoft.Graph.Teams.TeamSpecialization.EducationClass;
		}
		if (value == atj.qum(27503))
		{
			return Independentsoft.Graph.Teams.TeamSpecialization.EducationProfessionalLearningCommunity;
		}
		if (value == atj.qum(27396))
		{
			return Independentsoft.Graph.Teams.TeamSpecialization.EducationStaff;
		}
		// Without this branch the UnknownFutureValue text written by FormatTeamSpecialization
		// would parse back as None.
		if (value == atj.qum(26975))
		{
			return Independentsoft.Graph.Teams.TeamSpecialization.UnknownFutureValue;
		}
		// Null, the None text (key 27070, which is not tested) and any other string all yield
		// None.
		return Independentsoft.Graph.Teams.TeamSpecialization.None;
	}

	/// <summary>
	/// Covers the four education kinds and UnknownFutureValue explicitly so each round-trips
	/// through ParseTeamSpecialization.
	/// </summary>
	internal static string FormatTeamSpecialization(Independentsoft.Graph.Teams.TeamSpecialization value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Teams.TeamSpecialization.EducationStandard:
		{
			return atj.qum(27468);
		}
		case Independentsoft.Graph.Teams.TeamSpecialization.EducationClass:
		{
			return atj.qum(27486);
		}
		case Independentsoft.Graph.Teams.TeamSpecialization.EducationProfessionalLearningCommunity:
		{
			return atj.qum(27503);
		}
		case Independentsoft.Graph.Teams.TeamSpecialization.EducationStaff:
		{
			return atj.qum(27396);
		}
		case Independentsoft.Graph.Teams.TeamSpecialization.UnknownFutureValue:
		{
			return atj.qum(26975);
		}
		// None and any undefined cast value are written with key 27070.
		default:
		{
			return atj.qum(27070);
		}
		}
	}

	/// <summary>
	/// A long chain of exact string comparisons, one per enum member except String, which serves as
	/// the default for null and any unmatched text.
	/// </summary>
	internal static Independentsoft.Graph.ExtendedPropertyType ParseExtendedPropertyType(string value)
	{
		// Null is handled before the comparisons and gives the same String result the final
		// fallback would.
		if (value == null)
		{
			return Independentsoft.Graph.ExtendedPropertyType.String;
		}
		if (value == atj.qum(27413))
		{
			return Independentsoft.Graph.ExtendedPropertyType.ApplicationTime;
		}
		if (value == atj.qum(27445))
		{
			return Independentsoft.Graph.ExtendedPropertyType.ApplicationTimeArray;
		}
		if (value == atj.qum(25792))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Binary;
		}
		if (value == atj.qum(25839))
		{
			return Independentsoft.Graph.ExtendedPropertyType.BinaryArray;
		}
		if (value == atj.qum(25759))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Boolean;
		}
		if (value == atj.qum(25775))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Clsid;
		}
		if (value == atj.qum(25783))
		{
			return Independentsoft.Graph.ExtendedPropertyType.ClsidArray;
		}
		if (value == atj.qum(25707))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Currency;
		}
		if (value == atj.qum(25698))
		{
			return Independentsoft.Graph.ExtendedPropertyType.CurrencyArray;
		}
		if (value == atj.qum(25817))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Double;
		}
		if (value == atj.qum(25827))
		{
			return Independentsoft.Graph.ExtendedPropertyType.DoubleArray;
		}
		if (value == atj.qum(25765))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Error;
		}
		if (value == atj.qum(25763))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Float;
		}
		if (value == atj.qum(25672))
		{
			return Independentsoft.Graph.ExtendedPropertyType.FloatArray;
		}
		if (value == atj.qum(25751))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Integer;
		}
		if (value == atj.qum(25712))
		{
			return Independentsoft.Graph.ExtendedPropertyType.IntegerArray;
		}
		if (value == atj.qum(25607))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Long;
		}
		if (value == atj.qum(25625))
		{
			return Independentsoft.Graph.ExtendedPropertyType.LongArray;
		}
		if (value == atj.qum(25602))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Null;
		}
		if (value == atj.qum(25814))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Object;
		}
		if (value == atj.qum(25847))
		{
			return Independentsoft.Graph.ExtendedPropertyType.ObjectArray;
		}
		if (value == atj.qum(25785))
		{
			return Independentsoft.Graph.ExtendedPropertyType.Short;
		}
		if (value == atj.qum(25693))
		{
			return Independentsoft.Graph.ExtendedPropertyType.ShortArray;
		}
		if (value == atj.qum(25739))
		{
			return Independentsoft.Graph.ExtendedPropertyType.StringArray;
		}
		if (value == atj.qum(25686))
		{
			return Independentsoft.Graph.ExtendedPropertyType.SystemTime;
		}
		if (value == atj.qum(27429))
		{
			return Independentsoft.Graph.ExtendedPropertyType.SystemTimeArray;
		}
		// String has no key of its own in this method, so its text from FormatExtendedPropertyType
		// (key 25619) reaches this line only because it matches none of the listed keys.
		return Independentsoft.Graph.ExtendedPropertyType.String;
	}

	/// <summary>
	/// Each case returns the key the matching branch of ParseExtendedPropertyType tests, so adding
	/// a member means adding both a parse branch and a case here with the same key.
	/// </summary>
	internal static string FormatExtendedPropertyType(Independentsoft.Graph.ExtendedPropertyType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.ExtendedPropertyType.ApplicationTime:
		{
			return atj.qum(27413);
		}
		case Independentsoft.Graph.ExtendedPropertyType.ApplicationTimeArray:
		{
			return atj.qum(27445);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Binary:
		{
			return atj.qum(25792);
		}
		case Independentsoft.Graph.ExtendedPropertyType.BinaryArray:
		{
			return atj.qum(25839);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Boolean:
		{
			return atj.qum(25759);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Clsid:
		{
			return atj.qum(25775);
		}
		case Independentsoft.Graph.ExtendedPropertyType.ClsidArray:
		{
			return atj.qum(25783);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Currency:
		{
			return atj.qum(25707);
		}
		case Independentsoft.Graph.ExtendedPropertyType.CurrencyArray:
		{
			return atj.qum(25698);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Double:
		{
			return atj.qum(25817);
		}
		case Independentsoft.Graph.ExtendedPropertyType.DoubleArray:
		{
			return atj.qum(25827);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Error:
		{
			return atj.qum(25765);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Float:
		{
			return atj.qum(25763);
		}
		case Independentsoft.Graph.ExtendedPropertyType.FloatArray:
		{
			return atj.qum(25672);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Integer:
		{
			return atj.qum(25751);
		}
		case Independentsoft.Graph.ExtendedPropertyType.IntegerArray:
		{
			return atj.qum(25712);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Long:
		{
			return atj.qum(25607);
		}
		case Independentsoft.Graph.ExtendedPropertyType.LongArray:
		{
			return atj.qum(25625);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Null:
		{
			return atj.qum(25602);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Object:
		{
			return atj.qum(25814);
		}
		case Independentsoft.Graph.ExtendedPropertyType.ObjectArray:
		{
			return atj.qum(25847);
		}
		case Independentsoft.Graph.ExtendedPropertyType.Short:
		{
			return atj.qum(25785);
		}
		case Independentsoft.Graph.ExtendedPropertyType.ShortArray:
		{
			return atj.qum(25693);
		}
		case Independentsoft.Graph.ExtendedPropertyType.StringArray:
		{
			return atj.qum(25739);
		}
		case Independentsoft.Graph.ExtendedPropertyType.SystemTime:
		{
			return atj.qum(25686);
		}
		case Independentsoft.Graph.ExtendedPropertyType.SystemTimeArray:
		{
			return atj.qum(27429);
		}
		// Handles String and any value not named above; key 25619 is the only text this method
		// emits that the parser has no explicit branch for.
		default:
		{
			return atj.qum(25619);
		}
		}
	}

	/// <summary>
	/// Nine phone kinds are matched exactly, and Other is returned for null, for unmatched text and
	/// for Other's own text (key 26080), which is never tested.
	/// </summary>
	internal static Independentsoft.Graph.PhoneType ParsePhoneType(string value)
	{
		// Returns Other before any comparison; the fallback at the end would give the same result.
		if (value == null)
		{
			return Independentsoft.Graph.PhoneType.Other;
		}
		if (value == atj.qum(25640))
		{
			return Independentsoft.Graph.PhoneType.Home;
		}
		if (value == atj.qum(25639))
		{
			return Independentsoft.Graph.PhoneType.Business;
		}
		if (value == atj.qum(25649))
		{
			return Independentsoft.Graph.PhoneType.Mobile;
		}
		if (value == atj.qum(26062))
		{
			return Independentsoft.Graph.PhoneType.Assistant;
		}
		if (value == atj.qum(26048))
		{
			return Independentsoft.Graph.PhoneType.HomeFax;
		}
		if (value == atj.qum(26072))
		{
			return Independentsoft.Graph.PhoneType.BusinessFax;
		}
		if (value == atj.qum(25662))
		{
			return Independentsoft.Graph.PhoneType.OtherFax;
		}
		if (value == atj.qum(26092))
		{
			return Independentsoft.Graph.PhoneType.Pager;
		}
		if (value == atj.qum(26090))
		{
			return Independentsoft.Graph.PhoneType.Radio;
		}
		// Also reached for OtherFax's neighbour Other, since Other has no explicit branch.
		return Independentsoft.Graph.PhoneType.Other;
	}

	/// <summary>
	/// Key 25640 for Home is shared with FormatWebsiteType, and key 26080 for the default is shared
	/// too, so edits to either key change both enums' text.
	/// </summary>
	internal static string FormatPhoneType(Independentsoft.Graph.PhoneType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.PhoneType.Home:
		{
			return atj.qum(25640);
		}
		case Independentsoft.Graph.PhoneType.Business:
		{
			return atj.qum(25639);
		}
		case Independentsoft.Graph.PhoneType.Mobile:
		{
			return atj.qum(25649);
		}
		case Independentsoft.Graph.PhoneType.Assistant:
		{
			return atj.qum(26062);
		}
		case Independentsoft.Graph.PhoneType.HomeFax:
		{
			return atj.qum(26048);
		}
		case Independentsoft.Graph.PhoneType.BusinessFax:
		{
			return atj.qum(26072);
		}
		case Independentsoft.Graph.PhoneType.OtherFax:
		{
			return atj.qum(25662);
		}
		case Independentsoft.Graph.PhoneType.Pager:
		{
			return atj.qum(26092);
		}
		case Independentsoft.Graph.PhoneType.Radio:
		{
			return atj.qum(26090);
		}
		// Other and any undefined cast value are written with key 26080.
		default:
		{
			return atj.qum(26080);
		}
		}
	}

	/// <summary>
	/// Four website kinds are recognised; Other is the fallback for null and for everything else.
	/// </summary>
	internal static Independentsoft.Graph.WebsiteType ParseWebsiteType(string value)
	{
		// Same key as PhoneType.Home, so the same input text means Home for both phone and website
		// types.
		if (value == atj.qum(25640))
		{
			return Independentsoft.Graph.WebsiteType.Home;
		}
		if (value == atj.qum(26110))
		{
			return Independentsoft.Graph.WebsiteType.Work;
		}
		if (value == atj.qum(26101))
		{
			return Independentsoft.Graph.WebsiteType.Blog;
		}
		if (value == atj.qum(26096))
		{
			return Independentsoft.Graph.WebsiteType.Profile;
		}
		return Independentsoft.Graph.WebsiteType.Other;
	}

	/// <summary>
	/// Mirrors ParseWebsiteType for its four named kinds.
	/// </summary>
	internal static string FormatWebsiteType(Independentsoft.Graph.WebsiteType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.WebsiteType.Home:
		{
			return atj.qum(25640);
		}
		case Independentsoft.Graph.WebsiteType.Work:
		{
			return atj.qum(26110);
		}
		case Independentsoft.Graph.WebsiteType.Blog:
		{
			return atj.qum(26101);
		}
		case Independentsoft.Graph.WebsiteType.Profile:
		{
			return atj.qum(26096);
		}
		// Other and any undefined cast value get key 26080, which ParseWebsiteType maps back to
		// Other only through its final fallback.
		default:
		{
			return atj.qum(26080);
		}
		}
	}
}
