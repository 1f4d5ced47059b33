using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class ConversationMember : ICreatable, IUpdatable
    {
		public string Id { get; set; }
		public string DisplayName { get; set; }
		public IList<string> Roles { get { return roles; } }
		public DateTime VisibleHistoryStartTime { get; set; }
		public string UserId { get; set; }

		private readonly IList<string> roles = new List<string>();

		public ConversationMember()
		{
		}

		internal ConversationMember(JsonObject parameters)
		{
			Id = parameters.GetStringValue("id");
			DisplayName = parameters.GetStringValue("displayName");
			
			foreach (string item in parameters.GetStringArrayValues("roles"))
			{
				Roles.Add(item);
			}
			VisibleHistoryStartTime = parameters.GetDateTimeValue("visibleHistoryStartDateTime");
			UserId = parameters.GetStringValue("userId");
		}

		public virtual string ToCreateJson()
		{
			string returnValue = "{";

			returnValue += JsonHelper.GetJsonStringValue("@odata.type", "#microsoft.graph.aadUserConversationMember");
			if (!string.IsNullOrEmpty(DisplayName))
			{
				returnValue += JsonHelper.GetJsonStringValue("displayName", DisplayName);
			}
			if (Roles.Count > 0)
			{
				returnValue += JsonHelper.GetJsonStringValues("roles", Roles);
			}
			if (VisibleHistoryStartTime.CompareTo(DateTime.MinValue) > 0)
			{
				returnValue += JsonHelper.GetJsonStringValue("visibleHistoryStartDateTime", VisibleHistoryStartTime, false);
			}
			if (UserId != null)
			{
				returnValue += JsonHelper.GetJsonStringValue("userId", UserId);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}

		public virtual string ToUpdateJson()
        {
			return ToUpdateJson(null);
        }
		
		public virtual string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}
			
			string returnValue = "{";

			returnValue += JsonHelper.GetJsonStringValueForUpdate("@odata.type", "#microsoft.graph.aadUserConversationMember");
			if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
			{
				returnValue += JsonHelper.GetJsonStringValueForUpdate("displayName", DisplayName);
			}
			if (propertyNames.Contains("roles") || (propertyNames.Count == 0 && Roles.Count > 0))
			{
				returnValue += JsonHelper.GetJsonStringValuesForUpdate("roles", Roles);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}
		
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
