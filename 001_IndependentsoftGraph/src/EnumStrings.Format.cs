internal partial class EnumStrings
{
	/// <summary>
	/// Turns a text value into a PermissionType by comparing it with the strings atj.qum returns
	/// for keys 27368, 27367 and 23399, in that order. The test uses string ==, which compares
	/// ordinally and case-sensitively, so text that differs only in letter case does not match.
	/// Null and any text that matches none of the keys fall back to Read, the same member the first
	/// test returns.
	/// </summary>
	internal static Independentsoft.Graph.Files.PermissionType ParsePermissionType(string value)
	{
		return ((value == atj.qum(27368)) ? Independentsoft.Graph.Files.PermissionType.Read : (((value == atj.qum(27367)) ? Independentsoft.Graph.Files.PermissionType.Write : ((value == atj.qum(23399)) ? Independentsoft.Graph.Files.PermissionType.Owner : Independentsoft.Graph.Files.PermissionType.Read))));
	}

	/// <summary>
	/// Formats with the same three keys that ParsePermissionType tests. Read has no case of its
	/// own: it shares the default branch with any value outside the enum, and both write the text
	/// for key 27368.
	/// </summary>
	internal static string FormatPermissionType(Independentsoft.Graph.Files.PermissionType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Files.PermissionType.Owner :
			return atj.qum(23399);
		case Independentsoft.Graph.Files.PermissionType.Write :
			return atj.qum(27367);
		default :
			return atj.qum(27368);
		}
	}

	/// <summary>
	/// Runs four tests in turn and returns Anonymous, Organization, ExistingAccess or Users on the
	/// first match. Null and any other text give None.
	/// </summary>
	internal static Independentsoft.Graph.Files.SharingLinkScope ParseSharingLinkScope(string value)
	{
		return ((value == atj.qum(24481)) ? Independentsoft.Graph.Files.SharingLinkScope.Anonymous : (((value == atj.qum(26907)) ? Independentsoft.Graph.Files.SharingLinkScope.Organization : ((value == atj.qum(23421)) ? Independentsoft.Graph.Files.SharingLinkScope.ExistingAccess : ((value == atj.qum(24507)) ? Independentsoft.Graph.Files.SharingLinkScope.Users : Independentsoft.Graph.Files.SharingLinkScope.None)))));
	}

	/// <summary>
	/// Uses the same key for each scope as ParseSharingLinkScope does. None and undefined values
	/// write key 27070, which ParseSharingLinkScope does not test. The same key 27070 is also the
	/// default text of FormatSensitivity, FormatImportance, FormatDayOfWeekIndex and
	/// FormatCategoryColor.
	/// </summary>
	internal static string FormatSharingLinkScope(Independentsoft.Graph.Files.SharingLinkScope value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Files.SharingLinkScope.Anonymous :
			return atj.qum(24481);
		case Independentsoft.Graph.Files.SharingLinkScope.Organization :
			return atj.qum(26907);
		case Independentsoft.Graph.Files.SharingLinkScope.ExistingAccess :
			return atj.qum(23421);
		case Independentsoft.Graph.Files.SharingLinkScope.Users :
			return atj.qum(24507);
		default :
			return atj.qum(27070);
		}
	}

	/// <summary>
	/// Only Edit and Embed have explicit tests. View is the fallback for every other input, null
	/// included, so unknown text becomes View without any error.
	/// </summary>
	internal static Independentsoft.Graph.Files.SharingLinkType ParseSharingLinkType(string value)
	{
		return ((value == atj.qum(23026)) ? Independentsoft.Graph.Files.SharingLinkType.Edit : ((value == atj.qum(23410)) ? Independentsoft.Graph.Files.SharingLinkType.Embed : Independentsoft.Graph.Files.SharingLinkType.View));
	}

	internal static string FormatSharingLinkType(Independentsoft.Graph.Files.SharingLinkType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Files.SharingLinkType.Edit :
			return atj.qum(23026);
		case Independentsoft.Graph.Files.SharingLinkType.Embed :
			return atj.qum(23410);
		// View's key 23031 is not among the keys ParseSharingLinkType tests, so its text is read
		// as View only through that parser's fallback.
		default :
			return atj.qum(23031);
		}
	}

	/// <summary>
	/// Follows the same pattern: Replace and Rename are matched explicitly, and everything else,
	/// including null, yields Fail.
	/// </summary>
	internal static Independentsoft.Graph.Files.ConflictBehavior ParseConflictBehavior(string value)
	{
		return ((value == atj.qum(23304)) ? Independentsoft.Graph.Files.ConflictBehavior.Replace : ((value == atj.qum(23296)) ? Independentsoft.Graph.Files.ConflictBehavior.Rename : Independentsoft.Graph.Files.ConflictBehavior.Fail));
	}

	internal static string FormatConflictBehavior(Independentsoft.Graph.Files.ConflictBehavior value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Files.ConflictBehavior.Replace :
			return atj.qum(23304);
		case Independentsoft.Graph.Files.ConflictBehavior.Rename :
			return atj.qum(23296);
		// Fail's key 23321 has no explicit test in ParseConflictBehavior; its text reaches Fail
		// there only as the fallback.
		default :
			return atj.qum(23321);
		}
	}

	/// <summary>
	/// Matches Business and DocumentLibrary. Personal is the fallback for all other input, so an
	/// empty or null string gives Personal.
	/// </summary>
	internal static Independentsoft.Graph.Files.DriveType ParseDriveType(string value)
	{
		return ((value == atj.qum(25639)) ? Independentsoft.Graph.Files.DriveType.Business : ((value == atj.qum(24280)) ? Independentsoft.Graph.Files.DriveType.DocumentLibrary : Independentsoft.Graph.Files.DriveType.Personal));
	}

	internal static string FormatDriveType(Independentsoft.Graph.Files.DriveType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Files.DriveType.Business :
			return atj.qum(25639);
		case Independentsoft.Graph.Files.DriveType.DocumentLibrary :
			return atj.qum(24280);
		// Key 22696 is also the key that FormatSensitivity writes for Sensitivity.Personal and
		// that ParseSensitivity tests, so the two enums share that string.
		default :
			return atj.qum(22696);
		}
	}

	/// <summary>
	/// Checks five keys in this order: Free, Tentative, Busy, OutOfOffice and WorkingElsewhere. It
	/// returns the first match, or None when nothing matches.
	/// </summary>
	internal static Independentsoft.Graph.Calendars.ShowAs ParseShowAs(string value)
	{
		return ((value == atj.qum(22710)) ? Independentsoft.Graph.Calendars.ShowAs.Free : ((value == atj.qum(22605)) ? Independentsoft.Graph.Calendars.ShowAs.Tentative : ((value == atj.qum(22599)) ? Independentsoft.Graph.Calendars.ShowAs.Busy : ((value == atj.qum(22594)) ? Independentsoft.Graph.Calendars.ShowAs.OutOfOffice : ((value == atj.qum(22622)) ? Independentsoft.Graph.Calendars.ShowAs.WorkingElsewhere : Independentsoft.Graph.Calendars.ShowAs.None)))));
	}

	internal static string FormatShowAs(Independentsoft.Graph.Calendars.ShowAs value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Calendars.ShowAs.Free :
			return atj.qum(22710);
		case Independentsoft.Graph.Calendars.ShowAs.Tentative :
			return atj.qum(22605);
		case Independentsoft.Graph.Calendars.ShowAs.Busy :
			return atj.qum(22599);
		case Independentsoft.Graph.Calendars.ShowAs.OutOfOffice :
			return atj.qum(22594);
		case Independentsoft.Graph.Calendars.ShowAs.WorkingElsewhere :
			return atj.qum(22622);
		// None and undefined values write key 22672, which is not among the keys ParseShowAs
		// tests.
		default :
			return atj.qum(22672);
		}
	}

	/// <summary>
	/// Has four explicit matches and falls back to None. Its key 27586 for Normal is the same key
	/// that ParseImportance uses for Importance.Normal, and key 22696 for Personal is shared with
	/// the DriveType methods.
	/// </summary>
	internal static Independentsoft.Graph.Sensitivity ParseSensitivity(string value)
	{
		return ((value == atj.qum(27586)) ? Independentsoft.Graph.Sensitivity.Normal : ((value == atj.qum(22696)) ? Independentsoft.Graph.Sensitivity.Personal : ((value == atj.qum(27619)) ? Independentsoft.Graph.Sensitivity.Private : ((value == atj.qum(23316)) ? Independentsoft.Graph.Sensitivity.Confidential : Independentsoft.Graph.Sensitivity.None))));
	}

	/// <summary>
	/// Uses the same key for each member as ParseSensitivity. None and undefined values fall to key
	/// 27070, like the other defaults listed at FormatSharingLinkScope.
	/// </summary>
	internal static string FormatSensitivity(Independentsoft.Graph.Sensitivity value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Sensitivity.Normal :
			return atj.qum(27586);
		case Independentsoft.Graph.Sensitivity.Personal :
			return atj.qum(22696);
		case Independentsoft.Graph.Sensitivity.Private :
			return atj.qum(27619);
		case Independentsoft.Graph.Sensitivity.Confidential :
			return atj.qum(23316);
		default :
			return atj.qum(27070);
		}
	}

	/// <summary>
	/// Matches Low, Normal and High, and gives None for other input. For example, the text for key
	/// 27586 yields Importance.Normal here, just as it yields Sensitivity.Normal in
	/// ParseSensitivity.
	/// </summary>
	internal static Independentsoft.Graph.Importance ParseImportance(string value)
	{
		return ((value == atj.qum(29146)) ? Independentsoft.Graph.Importance.Low : ((value == atj.qum(27586)) ? Independentsoft.Graph.Importance.Normal : ((value == atj.qum(29151)) ? Independentsoft.Graph.Importance.High : Independentsoft.Graph.Importance.None)));
	}

	/// <summary>
	/// Writes the same three keys that ParseImportance tests. None and values outside the enum
	/// share key 27070.
	/// </summary>
	internal static string FormatImportance(Independentsoft.Graph.Importance value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Importance.Low :
			return atj.qum(29146);
		case Independentsoft.Graph.Importance.Normal :
			return atj.qum(27586);
		case Independentsoft.Graph.Importance.High :
			return atj.qum(29151);
		default :
			return atj.qum(27070);
		}
	}

	/// <summary>
	/// Matches EndDate and NoEnd. Numbered is the fallback, so null or unrecognised text is read as
	/// a numbered range.
	/// </summary>
	internal static Independentsoft.Graph.Calendars.RecurrenceRangeType ParseRecurrenceRangeType(string value)
	{
		return ((value == atj.qum(23339)) ? Independentsoft.Graph.Calendars.RecurrenceRangeType.EndDate : ((value == atj.qum(23331)) ? Independentsoft.Graph.Calendars.RecurrenceRangeType.NoEnd : Independentsoft.Graph.Calendars.RecurrenceRangeType.Numbered));
	}

	internal static string FormatRecurrenceRangeType(Independentsoft.Graph.Calendars.RecurrenceRangeType value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Calendars.RecurrenceRangeType.EndDate :
			return atj.qum(23339);
		case Independentsoft.Graph.Calendars.RecurrenceRangeType.NoEnd :
			return atj.qum(23331);
		// Numbered's key 23353 has no explicit test in ParseRecurrenceRangeType; its text comes
		// back as Numbered there only through the fallback.
		default :
			return atj.qum(23353);
		}
	}

	/// <summary>
	/// Tests First, Second, Third, Fourth and Last in that order and returns None when nothing
	/// matches.
	/// </summary>
	internal static Independentsoft.Graph.DayOfWeekIndex ParseDayOfWeekIndex(string value)
	{
		return ((value == atj.qum(23344)) ? Independentsoft.Graph.DayOfWeekIndex.First : ((value == atj.qum(21710)) ? Independentsoft.Graph.DayOfWeekIndex.Second : ((value == atj.qum(21703)) ? Independentsoft.Graph.DayOfWeekIndex.Third : ((value == atj.qum(21725)) ? Independentsoft.Graph.DayOfWeekIndex.Fourth : ((value == atj.qum(21722)) ? Independentsoft.Graph.DayOfWeekIndex.Last : Independentsoft.Graph.DayOfWeekIndex.None)))));
	}

	/// <summary>
	/// Uses the same five keys as ParseDayOfWeekIndex. None and undefined values use key 27070.
	/// </summary>
	internal static string FormatDayOfWeekIndex(Independentsoft.Graph.DayOfWeekIndex value)
	{
		switch (value)
		{
		case Independentsoft.Graph.DayOfWeekIndex.First :
			return atj.qum(23344);
		case Independentsoft.Graph.DayOfWeekIndex.Second :
			return atj.qum(21710);
		case Independentsoft.Graph.DayOfWeekIndex.Third :
			return atj.qum(21703);
		case Independentsoft.Graph.DayOfWeekIndex.Fourth :
			return atj.qum(21725);
		case Independentsoft.Graph.DayOfWeekIndex.Last :
			return atj.qum(21722);
		default :
			return atj.qum(27070);
		}
	}

	/// <summary>
	/// Converts a 1-based month number into a Month, so 1 gives January and 12 gives December. Any
	/// other int, such as 0, 13 or a negative number, returns None instead of throwing.
	/// </summary>
	internal static Independentsoft.Graph.Calendars.Month ToMonth(int value)
	{
		switch (value)
		{
		case 1 :
			return Independentsoft.Graph.Calendars.Month.January;
		case 2 :
			return Independentsoft.Graph.Calendars.Month.February;
		case 3 :
			return Independentsoft.Graph.Calendars.Month.March;
		case 4 :
			return Independentsoft.Graph.Calendars.Month.April;
		case 5 :
			return Independentsoft.Graph.Calendars.Month.May;
		case 6 :
			return Independentsoft.Graph.Calendars.Month.June;
		case 7 :
			return Independentsoft.Graph.Calendars.Month.July;
		case 8 :
			return Independentsoft.Graph.Calendars.Month.August;
		case 9 :
			return Independentsoft.Graph.Calendars.Month.September;
		case 10 :
			return Independentsoft.Graph.Calendars.Month.October;
		case 11 :
			return Independentsoft.Graph.Calendars.Month.November;
		case 12 :
			return Independentsoft.Graph.Calendars.Month.December;
		default :
			return Independentsoft.Graph.Calendars.Month.None;
		}
	}

	/// <summary>
	/// Writes one of twelve keys, one for each month. None and values outside the enum use key
	/// 22633. ToMonth works from an int, not from text, so it does not read these strings back.
	/// </summary>
	internal static string FormatMonth(Independentsoft.Graph.Calendars.Month value)
	{
		switch (value)
		{
		case Independentsoft.Graph.Calendars.Month.January :
			return atj.qum(29135);
		case Independentsoft.Graph.Calendars.Month.February :
			return atj.qum(22635);
		case Independentsoft.Graph.Calendars.Month.March :
			return atj.qum(22629);
		case Independentsoft.Graph.Calendars.Month.April :
			return atj.qum(22631);
		case Independentsoft.Graph.Calendars.Month.May :
			return atj.qum(21713);
		case Independentsoft.Graph.Calendars.Month.June :
			return atj.qum(21715);
		case Independentsoft.Graph.Calendars.Month.July :
			return atj.qum(21741);
		case Independentsoft.Graph.Calendars.Month.August :
			return atj.qum(21743);
		case Independentsoft.Graph.Calendars.Month.September :
			return atj.qum(21737);
		case Independentsoft.Graph.Calendars.Month.October :
			return atj.qum(21739);
		case Independentsoft.Graph.Calendars.Month.November :
			return atj.qum(21732);
		case Independentsoft.Graph.Calendars.Month.December :
			return atj.qum(21729);
		default :
			return atj.qum(22633);
		}
	}

	/// <summary>
	/// Unlike the other parsers in this class, this one checks for null first. Without that check,
	/// null would still fall through to None, because string == returns false when comparing null
	/// with a non-null string. The tests run from top to bottom and return on the first match, so
	/// at most 25 comparisons are made; text that matches none of them gives None.
	/// </summary>
	internal static Independentsoft.Graph.OutlookCategoryColor ParseCategoryColor(string value)
	{
		if (value == null)
		{
			return Independentsoft.Graph.OutlookCategoryColor.None;
		}
		if (value == atj.qum(21730))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Red;
		}
		if (value == atj.qum(21754))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Orange;
		}
		if (value == atj.qum(21746))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Brown;
		}
		if (value == atj.qum(21642))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Yellow;
		}
		if (value == atj.qum(21634))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Green;
		}
		if (value == atj.qum(21658))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Teal;
		}
		if (value == atj.qum(21650))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Olive;
		}
		if (value == atj.qum(21674))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Blue;
		}
		if (value == atj.qum(21666))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Purple;
		}
		if (value == atj.qum(21690))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Cranberry;
		}
		if (value == atj.qum(21682))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Steel;
		}
		if (value == atj.qum(21596))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkSteel;
		}
		if (value == atj.qum(21614))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Gray;
		}
		if (value == atj.qum(21624))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkGray;
		}
		if (value == atj.qum(21514))
		{
			return Independentsoft.Graph.OutlookCategoryColor.Black;
		}
		if (value == atj.qum(21524))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkRed;
		}
		if (value == atj.qum(21551))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkOrange;
		}
		if (value == atj.qum(21542))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkBrown;
		}
		if (value == atj.qum(21561))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkYellow;
		}
		if (value == atj.qum(21552))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkGreen;
		}
		if (value == atj.qum(21573))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkTeal;
		}
		if (value == atj.qum(21591))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkOlive;
		}
		if (value == atj.qum(21601))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkBlue;
		}
		if (value == atj.qum(21619))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkPurple;
		}
		if (value == atj.qum(21533))
		{
			return Independentsoft.Graph.OutlookCategoryColor.DarkCranberry;
		}
		return Independentsoft.Graph.OutlookCategoryColor.None;
	}

	/// <summary>
	/// Uses the same key for each of the 25 named colors as ParseCategoryColor, so a change to a
	/// key must be made in both methods. None and undefined values write key 27070, which is not
	/// among the keys ParseCategoryColor tests.
	/// </summary>
	internal static string FormatCategoryColor(Independentsoft.Graph.OutlookCategoryColor value)
	{
		switch (value)
		{
		case Independentsoft.Graph.OutlookCategoryColor.Red :
			return atj.qum(21730);
		case Independentsoft.Graph.OutlookCategoryColor.Orange :
			return atj.qum(21754);
		case Independentsoft.Graph.OutlookCategoryColor.Brown :
			return atj.qum(21746);
		case Independentsoft.Graph.OutlookCategoryColor.Yellow :
			return atj.qum(21642);
		case Independentsoft.Graph.OutlookCategoryColor.Green :
			return atj.qum(21634);
		case Independentsoft.Graph.OutlookCategoryColor.Teal :
			return atj.qum(21658);
		case Independentsoft.Graph.OutlookCategoryColor.Olive :
			return atj.qum(21650);
		case Independentsoft.Graph.OutlookCategoryColor.Blue :
			return atj.qum(21674);
		case Independentsoft.Graph.OutlookCategoryColor.Purple :
			return atj.qum(21666);
		case Independentsoft.Graph.OutlookCategoryColor.Cranberry :
			return atj.qum(21690);
		case Independentsoft.Graph.OutlookCategoryColor.Steel :
			return atj.qum(21682);
		case Independentsoft.Graph.OutlookCategoryColor.DarkSteel :
			return atj.qum(21596);
		case Independentsoft.Graph.OutlookCategoryColor.Gray :
			return atj.qum(21614);
		case Independentsoft.Graph.OutlookCategoryColor.DarkGray :
			return atj.qum(21624);
		case Independentsoft.Graph.OutlookCategoryColor.Black :
			return atj.qum(21514);
		case Independentsoft.Graph.OutlookCategoryColor.DarkRed :
			return atj.qum(21524);
		case Independentsoft.Graph.OutlookCategoryColor.DarkOrange :
			return atj.qum(21551);
		case Independentsoft.Graph.OutlookCategoryColor.DarkBrown :
			return atj.qum(21542);
		case Independentsoft.Graph.OutlookCategoryColor.DarkYellow :
			return atj.qum(21561);
		case Independentsoft.Graph.OutlookCategoryColor.DarkGreen :
			return atj.qum(21552);
		case Independentsoft.Graph.OutlookCategoryColor.DarkTeal :
			return atj.qum(21573);
		case Independentsoft.Graph.OutlookCategoryColor.DarkOlive :
			return atj.qum(21591);
		case Independentsoft.Graph.OutlookCategoryColor.DarkBlue :
			return atj.qum(21601);
		case Independentsoft.Graph.OutlookCategoryColor.DarkPurple :
			return atj.qum(21619);
		case Independentsoft.Graph.OutlookCategoryColor.DarkCranberry :
			return atj.qum(21533);
		default :
			return atj.qum(27070);
		}
	}
}
