using System;
using System.Globalization;

internal static class DateUtil
{
	// A date and time as Graph writes it: ISO 8601 in UTC.
	internal static string FormatDateTime(DateTime value)
	{
		return value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
	}

	// A date without its time, as Graph writes a date.
	internal static string FormatDate(DateTime value)
	{
		return value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
	}
}
