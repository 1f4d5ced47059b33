using System;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents the provisioning errors associated with the on-premises Active Directory object.
	/// </summary>
	public class OnPremisesProvisioningError
	{
		/// <summary>
		/// Assigned only by the JSON constructor; with no setters, the parameterless constructor
		/// leaves them null and DateTime.MinValue.
		/// </summary>
		private string category;
		private DateTime occurredTime;
		private string propertyCausingError;
		private string value;

		/// <summary>
		/// Category of error, for example, PropertyConflict.
		/// </summary>
		public string Category
		{
			get
			{
				return category;
			}
		}

		/// <summary>
		/// Occurred time.
		/// </summary>
		public DateTime OccurredTime
		{
			get
			{
				return occurredTime;
			}
		}

		/// <summary>
		/// Property causing the error, for example, ProxyAddress.
		/// </summary>
		public string PropertyCausingError
		{
			get
			{
				return propertyCausingError;
			}
		}

		/// <summary>
		/// Value of the property causing the error.
		/// </summary>
		public string Value
		{
			get
			{
				return this.value;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OnPremisesProvisioningError"/> class.
		/// </summary>
		public OnPremisesProvisioningError()
		{
		}

		/// <summary>
		/// Fills the read-only fields from a parsed provisioning error object.
		/// </summary>
		internal OnPremisesProvisioningError(JsonObject json)
		{
			category = json.GetStringValue("category");
			// The JSON key is occurredDateTime, not occurredTime.
			occurredTime = json.GetDateTimeValue("occurredDateTime");
			propertyCausingError = json.GetStringValue("propertyCausingError");
			this.value = json.GetStringValue("value");
		}
	}
}
