using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
	/// <summary>
	/// Represents an instance of an application identity.
	/// </summary>
	/// <example> 
	/// Required setup in Global.asax.cs:
	/// GraphManager.SetCredentials("{access-token}");
	/// 
	/// Code Snippet:
	/// CommunicationsApplicationInstanceIdentity communicationsApplicationInstanceIdentity = new CommunicationsApplicationInstanceIdentity();
	///			
	/// communicationsApplicationInstanceIdentity.Id = "TestId";
	/// communicationsApplicationInstanceIdentity.DisplayName = "TestDisplayName";
	/// communicationsApplicationInstanceIdentity.ApplicationType = "TestApplicationType";
	/// communicationsApplicationInstanceIdentity.IsHidden = true;
	/// </example>
	public class CommunicationsApplicationInstanceIdentity : ICreatable, IUpdatable
	{
		/// <summary> 
		/// The identifier of the instance of an application. 
		/// </summary>
		public string Id;
		/// <summary> 
		/// The display name of the instance of an application. 
		/// </summary>
		public string DisplayName;
		/// <summary> 
		/// The application type. Each type could have different billing and metering rates. Possible values are: interactiveVoice, bot, pstnBridge, captionBot, unknownFutureValue, liveTranscriptionBot, confinedClient. 
		/// </summary>
		public string ApplicationType;
		/// <summary> 
		/// Set only for specific application types if the application should be hidden; otherwise it would be FALSE even if a value is not explicitly set. E.g. captionBot. 
		/// </summary>
		public bool IsHidden;

		/// <summary>
		/// Initializes a new instance of the <strong>CommunicationsApplicationInstanceIdentity</strong>.
		/// </summary>
		public CommunicationsApplicationInstanceIdentity()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <strong>CommunicationsApplicationInstanceIdentity</strong>.
		/// </summary>
		/// <param name="jsonObject">JSON object.</param>
		internal CommunicationsApplicationInstanceIdentity(JsonObject jsonObject)
		{
            // Same JSON shape as CommunicationsApplicationIdentity. IsHidden comes from the hidden
            // key.
            Id = jsonObject.GetStringValue("id");
            DisplayName = jsonObject.GetStringValue("displayName");
            ApplicationType = jsonObject.GetStringValue("applicationType");
            IsHidden = jsonObject.GetBooleanValue("hidden");
        }

		/// <summary>
		/// Creates JSON request.
		/// </summary>
		public string ToCreateJson()
		{
			string json = "{";

			// Null and empty strings are both skipped, so a blank value cannot be sent on create.
			if (!String.IsNullOrEmpty(Id))
			{
				json += JsonWriter.CreateStringProperty("id", Id);
			}

			if (!String.IsNullOrEmpty(DisplayName))
			{
				json += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}

			if (!String.IsNullOrEmpty(ApplicationType))
			{
				json += JsonWriter.CreateStringProperty("applicationType", ApplicationType);
			}

			// Only true is written. An instance with IsHidden false sends no hidden key at all.
			if (IsHidden != false)
			{
				json += JsonWriter.CreateBoolProperty("hidden", IsHidden);
			}

			// Drops the comma after the last property. An object with nothing set becomes {}.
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
			// No list, or an empty one, means every non-empty string field is sent and hidden
			// always is.
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}
			string json = "{";

			// A named property is written regardless of its value; this is the only way to send
			// null or empty. Names are matched against the JSON keys exactly.
			if (propertyNames.Contains("id") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(Id))))
			{
				json += JsonWriter.UpdateStringProperty("id", Id);
			}

			if (propertyNames.Contains("displayName") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(DisplayName))))
			{
				json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
			}

			if (propertyNames.Contains("applicationType") || ((propertyNames.Count == 0) && (!String.IsNullOrEmpty(ApplicationType))))
			{
				json += JsonWriter.UpdateStringProperty("applicationType", ApplicationType);
			}

			// hidden is sent on every update without a name list. For example, a default instance
			// plus ToUpdateJson() gives a body carrying only hidden set to false.
			if (propertyNames.Contains("hidden") || (propertyNames.Count == 0))
			{
				json += JsonWriter.UpdateBoolProperty("hidden", IsHidden);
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
			// Returns DisplayName as is, null if it was never set.
			return DisplayName;
		}
	}
}
