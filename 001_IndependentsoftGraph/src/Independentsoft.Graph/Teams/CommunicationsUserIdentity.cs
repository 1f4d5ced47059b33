/*
 * Holds a user's id, display name and tenant id, parsed from a JSON object and written back as
 * JSON text. CommunicationsIdentitySet uses this same type for both its user slot and its
 * onPremises slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class CommunicationsUserIdentity : ICreatable, IUpdatable
    {
		public string Id { get; set; }
		public string DisplayName { get; set; }
		public string TenantId { get; set; }

		public CommunicationsUserIdentity()
		{
		}

		/// <summary>
		/// Reads the three string keys directly; no key is required and none is validated.
		/// </summary>
		internal CommunicationsUserIdentity(JsonObject parameters)
		{
			Id = parameters.GetStringValue("id");
			DisplayName = parameters.GetStringValue("displayName");
			TenantId = parameters.GetStringValue("tenantId");
		}

		/// <summary>
		/// Skips null and empty strings, so setting only TenantId yields a body with just tenantId.
		/// </summary>
		public string ToCreateJson()
		{
			string returnValue = "{";

			if (!string.IsNullOrEmpty(Id))
			{
				returnValue += JsonWriter.CreateStringProperty("id", Id);
			}
			if (!string.IsNullOrEmpty(DisplayName))
			{
				returnValue += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}
			if (!string.IsNullOrEmpty(TenantId))
			{
				returnValue += JsonWriter.CreateStringProperty("tenantId", TenantId);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}

		public string ToUpdateJson()
        {
			return ToUpdateJson(null);
        }
		
		/// <summary>
		/// A non-empty propertyNames list writes exactly the named keys, even when a value is null
		/// or empty, so an update can send a cleared field. An empty or null list writes only the
		/// non-empty fields.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}
			
			string returnValue = "{";

			if (propertyNames.Contains("id") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(Id)))
			{
				returnValue += JsonWriter.UpdateStringProperty("id", Id);
			}
			if (propertyNames.Contains("displayName") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(DisplayName)))
			{
				returnValue += JsonWriter.UpdateStringProperty("displayName", DisplayName);
			}
			if (propertyNames.Contains("tenantId") || (propertyNames.Count == 0 && !string.IsNullOrEmpty(TenantId)))
			{
				returnValue += JsonWriter.UpdateStringProperty("tenantId", TenantId);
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
