/*
 * Carries a meeting's join id, its passcode and whether a passcode is required, parsed from JSON
 * and written back for create or update requests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class JoinMeetingIdSettings : ICreatable, IUpdatable
    {
		public bool IsPasscodeRequired { get; set; }
		public string JoinMeetingId { get; set; }
		public string Passcode { get; set; }

		public JoinMeetingIdSettings()
		{
		}

		internal JoinMeetingIdSettings(JsonObject parameters)
		{
			IsPasscodeRequired = parameters.GetBooleanValue("isPasscodeRequired");
			JoinMeetingId = parameters.GetStringValue("joinMeetingId");
			Passcode = parameters.GetStringValue("passcode");
		}

		/// <summary>
		/// isPasscodeRequired is written only when true, so false and unset look the same and the
		/// key is left out. For example, JoinMeetingId "123" with all other values at their
		/// defaults gives just the joinMeetingId property.
		/// </summary>
		public string ToCreateJson()
		{
			string returnValue = "{";

			if (IsPasscodeRequired)
			{
				returnValue += JsonWriter.CreateBoolProperty("isPasscodeRequired", IsPasscodeRequired);
			}
			if (!string.IsNullOrEmpty(JoinMeetingId))
			{
				returnValue += JsonWriter.CreateStringProperty("joinMeetingId", JoinMeetingId);
			}
			if (!string.IsNullOrEmpty(Passcode))
			{
				returnValue += JsonWriter.CreateStringProperty("passcode", Passcode);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}

		public string ToUpdateJson()
        {
			return ToUpdateJson(null);
        }
		
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}
			
			string returnValue = "{";

			// A bool has no unset state, so the default mode always writes isPasscodeRequired. The
			// settings from the example above therefore produce isPasscodeRequired false plus
			// joinMeetingId, unlike the create body.
			if (propertyNames.Contains("isPasscodeRequired") || (propertyNames.Count == 0))
			{
				returnValue += JsonWriter.UpdateBoolProperty("isPasscodeRequired", IsPasscodeRequired);
			}
			if (propertyNames.Contains("joinMeetingId") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(JoinMeetingId)))
			{
				returnValue += JsonWriter.UpdateStringProperty("joinMeetingId", JoinMeetingId);
			}
			if (propertyNames.Contains("passcode") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(Passcode)))
			{
				returnValue += JsonWriter.UpdateStringProperty("passcode", Passcode);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}
	}
}
