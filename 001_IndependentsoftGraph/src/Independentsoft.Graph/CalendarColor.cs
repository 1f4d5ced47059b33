/*
 * Lists calendar category colors with fixed values 0 to 11.
 */
using System;
using static System.FormattableString;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	namespace Calendars
	{
		/// <summary>
		/// The category color of the calendar
		/// </summary>
		public enum CalendarColor
		{
			/// <summary>
			/// Calendar treats None as unset and leaves color out of its create JSON.
			/// </summary>
			None = 0,
			Auto = 1,
			LightBlue = 2,
			LightGreen = 3,
			LightOrange = 4,
			LightGray = 5,
			LightYellow = 6,
			LightTeal = 7,
			LightPink = 8,
			LightBrown = 9,
			LightRed = 10,
			MaxColor = 11
		}
	}
}
