internal partial class EnumStrings
{
	/// <summary>
	/// Tests the input against five keys in turn with ordinal, case-sensitive string equality, and
	/// returns at the first match. Parse and FormatLicenseAssignmentFailureError use the same key
	/// for each named member, so those members round-trip.
	/// </summary>
	internal static global::Independentsoft.Graph.Users.LicenseAssignmentFailureError ParseLicenseAssignmentFailureError(string value)
	{
		if (value == atj.qum(22460))
		{
			return global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.CountViolation;
		}
		if (value == atj.qum(22349))
		{
			return global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.MutuallyExclusiveViolation;
		}
		if (value == atj.qum(22358))
		{
			return global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.DependencyViolation;
		}
		if (value == atj.qum(22370))
		{
			return global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.ProhibitedInUsageLocationViolation;
		}
		if (value == atj.qum(22303))
		{
			return global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.UniquenessViolation;
		}
		// Null and any unmatched or differently cased string end here, because string == with null
		// is false.
		return global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.Others;
	}

	/// <summary>
	/// Others, and any value without its own case, are formatted with a key that is not among the
	/// five Parse tests, so parsing that output lands in the Others fallback.
	/// </summary>
	internal static string FormatLicenseAssignmentFailureError(global::Independentsoft.Graph.Users.LicenseAssignmentFailureError value)
	{
		switch (value)
		{
		case global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.DependencyViolation:
			return atj.qum(22358);
		case global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.ProhibitedInUsageLocationViolation:
			return atj.qum(22370);
		case global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.UniquenessViolation:
			return atj.qum(22303);
		case global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.MutuallyExclusiveViolation:
			return atj.qum(22349);
		case global::Independentsoft.Graph.Users.LicenseAssignmentFailureError.CountViolation:
			return atj.qum(22460);
		default:
			return atj.qum(22315);
		}
	}

	/// <summary>
	/// Unlike the parser above, the fallback here is a real member, Disabled. For example,
	/// ParseAutomaticRepliesStatus(null) fails both comparisons and returns Disabled.
	/// </summary>
	internal static global::Independentsoft.Graph.Users.AutomaticRepliesStatus ParseAutomaticRepliesStatus(string value)
	{
		if (value == atj.qum(22304))
		{
			return global::Independentsoft.Graph.Users.AutomaticRepliesStatus.AlwaysEnabled;
		}
		if (value == atj.qum(22813))
		{
			return global::Independentsoft.Graph.Users.AutomaticRepliesStatus.Scheduled;
		}
		// Disabled has no key of its own to test, so it is reached by every input except the two
		// matched keys.
		return global::Independentsoft.Graph.Users.AutomaticRepliesStatus.Disabled;
	}

	/// <summary>
	/// Disabled, and any value without a case, become the key returned by the default branch, which
	/// Parse does not test and so maps back to Disabled.
	/// </summary>
	internal static string FormatAutomaticRepliesStatus(global::Independentsoft.Graph.Users.AutomaticRepliesStatus value)
	{
		switch (value)
		{
		case global::Independentsoft.Graph.Users.AutomaticRepliesStatus.AlwaysEnabled:
			return atj.qum(22304);
		case global::Independentsoft.Graph.Users.AutomaticRepliesStatus.Scheduled:
			return atj.qum(22813);
		default:
			return atj.qum(26935);
		}
	}

	/// <summary>
	/// Works the same way as ParseAutomaticRepliesStatus, with None as the catch-all for null and
	/// unmatched input.
	/// </summary>
	internal static global::Independentsoft.Graph.Users.ExternalAudience ParseExternalAudience(string value)
	{
		if (value == atj.qum(22326))
		{
			return global::Independentsoft.Graph.Users.ExternalAudience.ContactsOnly;
		}
		if (value == atj.qum(20677))
		{
			return global::Independentsoft.Graph.Users.ExternalAudience.All;
		}
		return global::Independentsoft.Graph.Users.ExternalAudience.None;
	}

	/// <summary>
	/// The default key here is the same one FormatDayOfWeek uses for its default, so None formats
	/// identically in both enums.
	/// </summary>
	internal static string FormatExternalAudience(global::Independentsoft.Graph.Users.ExternalAudience value)
	{
		switch (value)
		{
		case global::Independentsoft.Graph.Users.ExternalAudience.ContactsOnly:
			return atj.qum(22326);
		case global::Independentsoft.Graph.Users.ExternalAudience.All:
			return atj.qum(20677);
		default:
			return atj.qum(27070);
		}
	}

	/// <summary>
	/// Checks the seven day keys in order and falls back to None.
	/// </summary>
	internal static global::Independentsoft.Graph.DayOfWeek ParseDayOfWeek(string value)
	{
		// Returns None before any comparison, the same result the final fallback would give for
		// null.
		if (value == null)
		{
			return global::Independentsoft.Graph.DayOfWeek.None;
		}
		if (value == atj.qum(20673))
		{
			return global::Independentsoft.Graph.DayOfWeek.Monday;
		}
		if (value == atj.qum(20716))
		{
			return global::Independentsoft.Graph.DayOfWeek.Tuesday;
		}
		if (value == atj.qum(20708))
		{
			return global::Independentsoft.Graph.DayOfWeek.Wednesday;
		}
		if (value == atj.qum(20734))
		{
			return global::Independentsoft.Graph.DayOfWeek.Thursday;
		}
		if (value == atj.qum(20702))
		{
			return global::Independentsoft.Graph.DayOfWeek.Friday;
		}
		if (value == atj.qum(20721))
		{
			return global::Independentsoft.Graph.DayOfWeek.Saturday;
		}
		if (value == atj.qum(20695))
		{
			return global::Independentsoft.Graph.DayOfWeek.Sunday;
		}
		return global::Independentsoft.Graph.DayOfWeek.None;
	}

	/// <summary>
	/// Uses the same key for each day as ParseDayOfWeek, so every named day round-trips.
	/// </summary>
	internal static string FormatDayOfWeek(global::Independentsoft.Graph.DayOfWeek value)
	{
		switch (value)
		{
		case global::Independentsoft.Graph.DayOfWeek.Monday:
			return atj.qum(20673);
		case global::Independentsoft.Graph.DayOfWeek.Tuesday:
			return atj.qum(20716);
		case global::Independentsoft.Graph.DayOfWeek.Wednesday:
			return atj.qum(20708);
		case global::Independentsoft.Graph.DayOfWeek.Thursday:
			return atj.qum(20734);
		case global::Independentsoft.Graph.DayOfWeek.Friday:
			return atj.qum(20702);
		case global::Independentsoft.Graph.DayOfWeek.Saturday:
			return atj.qum(20721);
		case global::Independentsoft.Graph.DayOfWeek.Sunday:
			return atj.qum(20695);
		// None and any undefined enum value both produce this key, which ParseDayOfWeek does not
		// test and so maps back to None.
		default:
			return atj.qum(27070);
		}
	}
}
