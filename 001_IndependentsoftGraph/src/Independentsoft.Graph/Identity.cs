using Independentsoft.Json.Parser;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents the basic identity type.
	/// </summary>
	public class Identity
	{
		/// <summary>
        /// Unique identifier for the item.
        /// </summary>
		public string Id;

		/// <summary>
        /// The identity's display name.
        /// </summary>
		public string DisplayName;

		/// <summary>
        /// For Accounts users, this property is the identifier of the Azure Active Directory (Azure AD) tenant that the user is a member of.
        /// </summary>
		public string TenantId;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Identity()
        {
        }
		
		internal Identity(JsonObject jsonObject)
		{
			Id = jsonObject.GetStringValue("id");
			DisplayName = jsonObject.GetStringValue("displayName");
			TenantId = jsonObject.GetStringValue("tenantId");
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
