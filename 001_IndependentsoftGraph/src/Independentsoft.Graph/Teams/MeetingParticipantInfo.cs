/*
 * Describes a meeting participant by identity set, user principal name (the "upn" key) and role,
 * parsed from JSON and written back for create or update requests. Role has no setter. It starts
 * as UnknownFutureValue, which both writers treat as unset, and it changes only when the parsing
 * constructor finds a "role" string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class MeetingParticipantInfo : ICreatable, IUpdatable
    {
		public CommunicationsIdentitySet Identity { get; set; }
		public OnlineMeetingRole Role { get { return role; } }
		public string UserPrincipalName { get; set; }

		/// <summary>
		/// Because the field is readonly, only this initializer or a constructor can assign it, so
		/// objects made with the public constructor keep UnknownFutureValue.
		/// </summary>
		private readonly OnlineMeetingRole role = OnlineMeetingRole.UnknownFutureValue;

		public MeetingParticipantInfo()
		{
		}

		internal MeetingParticipantInfo(JsonObject parameters)
		{
			JsonObject identityObject = parameters.GetObjectValue("identity");
			
			if (identityObject != null)
			{
				Identity = new CommunicationsIdentitySet(identityObject);
			}
			
			UserPrincipalName = parameters.GetStringValue("upn");
			
			string roleString = parameters.GetStringValue("role");
			
			// A null role string keeps the UnknownFutureValue default; any other string goes to
			// EnumUtil.ParseOnlineMeetingRole.
			if (roleString != null)
			{
				role = EnumUtil.ParseOnlineMeetingRole(roleString);
			}
		}

		public string ToCreateJson()
		{
			string returnValue = "{";

			if (Identity != null)
			{
				returnValue += JsonWriter.CreatableProperty("identity", Identity);
			}
			if (!string.IsNullOrEmpty(UserPrincipalName))
			{
				returnValue += JsonWriter.CreateStringProperty("upn", UserPrincipalName);
			}
			if (Role != OnlineMeetingRole.UnknownFutureValue)
			{
				returnValue += JsonWriter.CreateStringProperty("role", EnumUtil.FormatOnlineMeetingRole(Role));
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

			if (propertyNames.Contains("identity") || (propertyNames.Count == 0 && Identity != null))
			{
				returnValue += JsonWriter.UpdatableProperty("identity", Identity);
			}
			if (propertyNames.Contains("upn") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(UserPrincipalName)))
			{
				returnValue += JsonWriter.UpdateStringProperty("upn", UserPrincipalName);
			}
			// Naming "role" explicitly writes it even while it is still UnknownFutureValue,
			// passing that value through EnumUtil.FormatOnlineMeetingRole. The default mode leaves
			// it out, as ToCreateJson does.
			if (propertyNames.Contains("role") || (propertyNames.Count == 0 && Role != OnlineMeetingRole.UnknownFutureValue))
			{
				returnValue += JsonWriter.UpdateStringProperty("role", EnumUtil.FormatOnlineMeetingRole(Role));
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}
    }
}
