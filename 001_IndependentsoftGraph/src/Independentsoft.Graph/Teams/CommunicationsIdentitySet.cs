using System;
using System.Collections.Generic;
using System.Linq;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class CommunicationsIdentitySet : ICreatable, IUpdatable
    {
		public CommunicationsApplicationIdentity Application { get; set; }
		public CommunicationsUserIdentity User { get; set; }
		public CommunicationsPhoneIdentity Phone { get; set; }
		public CommunicationsGuestIdentity Guest { get; set; }
		public CommunicationsEncryptedIdentity Encrypted { get; set; }
		public AzureCommunicationServicesUserIdentity AzureCommunicationServicesUser { get; set; }
		public CommunicationsApplicationInstanceIdentity ApplicationInstance { get; set; }
		public CommunicationsUserIdentity OnPremises { get; set; }

		public CommunicationsIdentitySet()
		{
		}

		internal CommunicationsIdentitySet(JsonObject parameters)
		{
			JsonObject applicationObject = parameters.GetObjectValue("application");
			
			if (applicationObject != null)
			{
				Application = new CommunicationsApplicationIdentity(applicationObject);
			}
			
			JsonObject userObject = parameters.GetObjectValue("user");
			
			if (userObject != null)
			{
				User = new CommunicationsUserIdentity(userObject);
			}
			
			JsonObject phoneObject = parameters.GetObjectValue("phone");
			
			if (phoneObject != null)
			{
				Phone = new CommunicationsPhoneIdentity(phoneObject);
			}
			
			JsonObject guestObject = parameters.GetObjectValue("guest");
			
			if (guestObject != null)
			{
				Guest = new CommunicationsGuestIdentity(guestObject);
			}
			
			JsonObject encryptedObject = parameters.GetObjectValue("encrypted");
			
			if (encryptedObject != null)
			{
				Encrypted = new CommunicationsEncryptedIdentity(encryptedObject);
			}
			
			JsonObject azureCommunicationServicesUserObject = parameters.GetObjectValue("azureCommunicationServicesUser");
			
			if (azureCommunicationServicesUserObject != null)
			{
				AzureCommunicationServicesUser = new AzureCommunicationServicesUserIdentity(azureCommunicationServicesUserObject);
			}
			
			JsonObject applicationInstanceObject = parameters.GetObjectValue("applicationInstance");
			
			if (applicationInstanceObject != null)
			{
				ApplicationInstance = new CommunicationsApplicationInstanceIdentity(applicationInstanceObject);
			}
			
			JsonObject onPremisesObject = parameters.GetObjectValue("onPremises");
			
			if (onPremisesObject != null)
			{
				OnPremises = new CommunicationsUserIdentity(onPremisesObject);
			}
		}

		public string ToCreateJson()
		{
			string returnValue = "{";

			if (Application != null)
			{
				returnValue += JsonHelper.GetJsonString("application", Application);
			}
			if (User != null)
			{
				returnValue += JsonHelper.GetJsonString("user", User);
			}
			if (Phone != null)
			{
				returnValue += JsonHelper.GetJsonString("phone", Phone);
			}
			if (Guest != null)
			{
				returnValue += JsonHelper.GetJsonString("guest", Guest);
			}
			if (Encrypted != null)
			{
				returnValue += JsonHelper.GetJsonString("encrypted", Encrypted);
			}
			if (AzureCommunicationServicesUser != null)
			{
				returnValue += JsonHelper.GetJsonString("azureCommunicationServicesUser", AzureCommunicationServicesUser);
			}
			if (ApplicationInstance != null)
			{
				returnValue += JsonHelper.GetJsonString("applicationInstance", ApplicationInstance);
			}
			if (OnPremises != null)
			{
				returnValue += JsonHelper.GetJsonString("onPremises", OnPremises);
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

			if (propertyNames.Contains("application") || (propertyNames.Count == 0 && Application != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("application", Application);
			}
			if (propertyNames.Contains("user") || (propertyNames.Count == 0 && User != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("user", User);
			}
			if (propertyNames.Contains("phone") || (propertyNames.Count == 0 && Phone != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("phone", Phone);
			}
			if (propertyNames.Contains("guest") || (propertyNames.Count == 0 && Guest != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("guest", Guest);
			}
			if (propertyNames.Contains("encrypted") || (propertyNames.Count == 0 && Encrypted != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("encrypted", Encrypted);
			}
			if (propertyNames.Contains("azureCommunicationServicesUser") || (propertyNames.Count == 0 && AzureCommunicationServicesUser != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("azureCommunicationServicesUser", AzureCommunicationServicesUser);
			}
			if (propertyNames.Contains("applicationInstance") || (propertyNames.Count == 0 && ApplicationInstance != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("applicationInstance", ApplicationInstance);
			}
			if (propertyNames.Contains("onPremises") || (propertyNames.Count == 0 && OnPremises != null))
			{
				returnValue += JsonHelper.GetJsonStringForUpdate("onPremises", OnPremises);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}
    }
}
