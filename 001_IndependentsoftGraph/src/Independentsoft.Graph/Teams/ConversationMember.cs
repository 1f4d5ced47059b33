/*
 * Represents a conversation member, parsed either from a single JSON object or from a "value"
 * array, and serialized for create and update requests. Both writers always begin the body with an
 * @odata.type of microsoft.graph.aadUserConversationMember, so every body has at least one
 * property. Id is read but never written, and the update body covers only displayName and roles.
 */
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

		/// <summary>
		/// Initialized at declaration so the list exists before the parsing constructor adds to it.
		/// Roles has no setter, so callers change roles by adding to or clearing this list.
		/// </summary>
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

			returnValue += JsonWriter.CreateStringProperty("@odata.type", "#microsoft.graph.aadUserConversationMember");
			if (!string.IsNullOrEmpty(DisplayName))
			{
				returnValue += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}
			if (Roles.Count > 0)
			{
				returnValue += JsonWriter.CreateStringListProperty("roles", Roles);
			}
			// DateTime.MinValue is the struct's default, so a member whose start time was never
			// assigned leaves the key out.
			if (VisibleHistoryStartTime.CompareTo(DateTime.MinValue) > 0)
			{
				returnValue += JsonWriter.CreateDateTimeProperty("visibleHistoryStartDateTime", VisibleHistoryStartTime, false);
			}
			// Unlike displayName, an empty UserId is still written; only null is skipped.
			if (UserId != null)
			{
				returnValue += JsonWriter.CreateStringProperty("userId", UserId);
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

			returnValue += JsonWriter.UpdateStringProperty("@odata.type", "#microsoft.graph.aadUserConversationMember");
			// In the default mode, displayName is written whenever it is non-null, including when
			// it is empty. visibleHistoryStartDateTime and userId are never part of an update.
			if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null))
			{
				returnValue += JsonWriter.UpdateStringProperty("displayName", DisplayName);
			}
			if (propertyNames.Contains("roles") || (propertyNames.Count == 0 && Roles.Count > 0))
			{
				returnValue += JsonWriter.UpdateStringListProperty("roles", Roles);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}
		
		internal string ToJsonString()
		{
			return ToCreateJson();
		}

		internal static ConversationMember readValue(string json)
		{
			return new ConversationMember((JsonObject)new JsonParser(json).Parse());
		}

		/// <summary>
		/// Expects a top-level object whose "value" array holds member objects, and casts each
		/// entry to JsonObject.
		/// </summary>
		internal static IList<ConversationMember> readValues(string json)
		{
			IList<ConversationMember> members = new List<ConversationMember>();

			foreach (JsonValue item in ((JsonObject)new JsonParser(json).Parse()).GetArrayValues("value"))
			{
				members.Add(new ConversationMember((JsonObject)item));
			}

			return members;
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
