using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
	/// <summary>
	/// Represents an identity of a guest user.
	/// </summary>
	/// <example> 
	/// Required setup in Global.asax.cs:
	/// GraphManager.SetCredentials("{access-token}");
	/// 
	/// Code Snippet:
	/// CommunicationsGuestIdentity communicationsGuestIdentity = new CommunicationsGuestIdentity();
	///			
	/// communicationsGuestIdentity.Id = "TestId";
	/// communicationsGuestIdentity.DisplayName = "TestDisplayName";
	/// </example>
	public class CommunicationsGuestIdentity : ICreatable, IUpdatable
	{
		/// <summary> 
		/// Read-Only. The identifier of the guest user. 
		/// </summary>
		public string Id;
		/// <summary> 
		/// The display name of the guest user. 
		/// </summary>
		public string DisplayName;

		/// <summary>
		/// Initializes a new instance of the <strong>CommunicationsGuestIdentity</strong>.
		/// </summary>
		public CommunicationsGuestIdentity()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <strong>CommunicationsGuestIdentity</strong>.
		/// </summary>
		/// <param name="jsonObject">JSON object.</param>
		internal CommunicationsGuestIdentity(JsonObject jsonObject)
		{
            // Reads just id and displayName; nothing else in the object is kept.
            Id = jsonObject.GetStringValue("id");
            DisplayName = jsonObject.GetStringValue("displayName");
        }

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		public string ToCreateJson()
		{
			string json = "{";

			// Each string is written only when non-empty, so a blank Id or DisplayName is simply
			// omitted.
			if (!String.IsNullOrEmpty(Id))
			{
				json += JsonWriter.CreateStringProperty("id", Id);
			}

			if (!String.IsNullOrEmpty(DisplayName))
			{
				json += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}

			// The last property leaves a trailing comma, which is stripped here. An empty object
			// stays {}.
			json = json.TrimEnd(new char[] { ',' });
			json += "}";

			return json;
		}

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		/// <param name="propertyNames">A List(of string) parameter used to specify json property names that should be included in json request.</param>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			// A missing list is treated as empty, which switches to sending every non-empty field.
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}
			string json = "{";

			// An explicit name wins over the emptiness check, so a listed field is sent even when
			// null or empty. Matching is against id and displayName as spelled.
			if (propertyNames.Contains("id") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(Id))))
			{
				json += JsonWriter.UpdateStringProperty("id", Id);
			}

			if (propertyNames.Contains("displayName") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(DisplayName))))
			{
				json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
			}

			json = json.TrimEnd(new char[] { ',' });
			json += "}";

			return json;
		}

		/// <summary>
		/// A string that represents the object.
		/// </summary>
		public override string ToString()
		{
			// Null when no display name was set.
			return DisplayName;
		}
	}
}
