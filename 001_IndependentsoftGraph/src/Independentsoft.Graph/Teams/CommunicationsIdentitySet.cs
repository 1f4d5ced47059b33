/*
 * Models a communications identity as eight optional slots: application, user, phone, guest,
 * encrypted, Azure Communication Services user, application instance and on-premises user. The
 * internal constructor maps a parsed JSON object onto these slots, handing each sub-object to that
 * identity type's own parsing constructor. ToCreateJson and ToUpdateJson turn the set back into
 * JSON text by passing each slot to JsonWriter.CreatableProperty or JsonWriter.UpdatableProperty.
 * No slot is required and the slots are not checked against each other, so any combination,
 * including none, is accepted.
 */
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
		/// <summary>
		/// Filled from the "onPremises" key but uses the same CommunicationsUserIdentity type as
		/// User, so both slots serialize with the same id, displayName and tenantId fields.
		/// </summary>
		public CommunicationsUserIdentity OnPremises { get; set; }

		public CommunicationsIdentitySet()
		{
		}

		/// <summary>
		/// A slot is built only when its key holds a JSON object. Missing keys leave the property
		/// null, so callers must null-check every slot. Each key is read on its own, so the order
		/// of keys in the input does not matter.
		/// </summary>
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

		/// <summary>
		/// Writes only non-null slots, in a fixed order. TrimEnd drops any commas left at the end
		/// before the brace is closed. With every slot null, the result is "{}".
		/// </summary>
		public string ToCreateJson()
		{
			string returnValue = "{";

			if (Application != null)
			{
				returnValue += JsonWriter.CreatableProperty("application", Application);
			}
			if (User != null)
			{
				returnValue += JsonWriter.CreatableProperty("user", User);
			}
			if (Phone != null)
			{
				returnValue += JsonWriter.CreatableProperty("phone", Phone);
			}
			if (Guest != null)
			{
				returnValue += JsonWriter.CreatableProperty("guest", Guest);
			}
			if (Encrypted != null)
			{
				returnValue += JsonWriter.CreatableProperty("encrypted", Encrypted);
			}
			if (AzureCommunicationServicesUser != null)
			{
				returnValue += JsonWriter.CreatableProperty("azureCommunicationServicesUser", AzureCommunicationServicesUser);
			}
			if (ApplicationInstance != null)
			{
				returnValue += JsonWriter.CreatableProperty("applicationInstance", ApplicationInstance);
			}
			if (OnPremises != null)
			{
				returnValue += JsonWriter.CreatableProperty("onPremises", OnPremises);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}

		/// <summary>
		/// Same as passing null: the default mode, which writes every non-null slot.
		/// </summary>
		public string ToUpdateJson()
        {
			return ToUpdateJson(null);
        }
		
		/// <summary>
		/// A null or empty propertyNames list means write each non-null slot. A non-empty list
		/// switches to explicit mode, where only the listed JSON keys are written and a listed slot
		/// is written even if null. For example, passing ["phone"] while Phone is null sends a
		/// phone entry that JsonWriter.UpdatableProperty builds from null. Names must be the JSON
		/// keys, such as "azureCommunicationServicesUser", not the C# property names.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}
			
			string returnValue = "{";

			if (propertyNames.Contains("application") || (propertyNames.Count == 0 && Application != null))
			{
				returnValue += JsonWriter.UpdatableProperty("application", Application);
			}
			if (propertyNames.Contains("user") || (propertyNames.Count == 0 && User != null))
			{
				returnValue += JsonWriter.UpdatableProperty("user", User);
			}
			if (propertyNames.Contains("phone") || (propertyNames.Count == 0 && Phone != null))
			{
				returnValue += JsonWriter.UpdatableProperty("phone", Phone);
			}
			if (propertyNames.Contains("guest") || (propertyNames.Count == 0 && Guest != null))
			{
				returnValue += JsonWriter.UpdatableProperty("guest", Guest);
			}
			if (propertyNames.Contains("encrypted") || (propertyNames.Count == 0 && Encrypted != null))
			{
				returnValue += JsonWriter.UpdatableProperty("encrypted", Encrypted);
			}
			if (propertyNames.Contains("azureCommunicationServicesUser") || (propertyNames.Count == 0 && AzureCommunicationServicesUser != null))
			{
				returnValue += JsonWriter.UpdatableProperty("azureCommunicationServicesUser", AzureCommunicationServicesUser);
			}
			if (propertyNames.Contains("applicationInstance") || (propertyNames.Count == 0 && ApplicationInstance != null))
			{
				returnValue += JsonWriter.UpdatableProperty("applicationInstance", ApplicationInstance);
			}
			if (propertyNames.Contains("onPremises") || (propertyNames.Count == 0 && OnPremises != null))
			{
				returnValue += JsonWriter.UpdatableProperty("onPremises", OnPremises);
			}
			returnValue = returnValue.TrimEnd(',');

			returnValue += "}";

			return returnValue;
		}
    }
}
