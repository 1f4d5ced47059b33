/*
 * Holds one attendee's free/busy availability as read from a JSON object; both values are set only
 * by the internal constructor and exposed read-only. The nested attendee object is parsed by
 * Attendee's own JSON constructor, and the availability string by EnumStrings.ParseFreeBusyStatus.
 */
using Independentsoft.Graph.ChangeNotifications;

namespace Independentsoft.Graph.Calendars
{
    /// <summary>
    /// Represents a Attendee Availability.</summary>
    public class AttendeeAvailability
	{
        /// <summary>
        /// Attendee
        /// </summary>
        public Attendee Attendee 
        {
			get { return attendee; }			
		}

		private readonly Attendee attendee;

        /// <summary>
        /// Availability
        /// </summary>
        public FreeBusyStatus Availability 
        {
			get { return availability; }			
		}

		/// <summary>
		/// Stays Unknown when the JSON has no "availability" string, or when the public
		/// parameterless constructor is used.
		/// </summary>
		private readonly FreeBusyStatus availability = FreeBusyStatus.Unknown;
		
		public AttendeeAvailability()
		{
		}

		internal AttendeeAvailability(Json.Parser.JsonObject jsonObject)
        {
			Json.Parser.JsonObject attendeeJsonObject = jsonObject.GetObjectValue("attendee");

			// Without an "attendee" object the Attendee property stays null.
			if (attendeeJsonObject != null)
			{
				attendee = new Attendee(attendeeJsonObject);
			}

			string availabilityValue = jsonObject.GetStringValue("availability");
			
			if (availabilityValue != null)
			{
				availability = EnumStrings.ParseFreeBusyStatus(availabilityValue);
			}
		}
	}
}
