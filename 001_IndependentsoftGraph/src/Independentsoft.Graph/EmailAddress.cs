using System;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{

    /// <summary>
    /// Represents email addresses associated with a user or group.
    ///
    /// For a user, the emailAddresses property is automatically populated in Azure AD with proxyAddresses. 
    /// You can filter on emailAddresses with the alias represented in an emailAddresses instance. 
    /// In the response, to see an emailAddresses instance of a type other than SMTP, you must use the $select query parameter to select the property. 
    /// This returns only one emailAddress instance of type SMTP (the primary email alias) or nothing, even if there are other email alias of a type different from SMTP. 
    /// This is because Exchange populates emailAddresses with proxyAddresses, some of which are not SMTP address types. 
    /// In particular, it uses the prefix x500 for the X500 proxyAddress Type. To query for accounts with x500 type, make a GET request where the $filter is endswith(emailAddresses/address,'x500:').
    ///</summary>
	public class EmailAddress : ICreatable, IUpdatable
    {
        /// <summary>
        /// Addressee or recipient email address.
        ///</summary>
		public string Address;

        /// <summary>
        /// Display name of addressee or recipient.
        ///</summary>
		public string Name;

		public EmailAddress()
        {
        }

		public EmailAddress(string address)
        {
            Address = address;
        }

		public EmailAddress(string address, string name)
        {
            Address = address;
            Name = name;
        }

        internal EmailAddress(JsonObject node)
        {
            Address = node.GetStringValue("address");
            Name = node.GetStringValue("name");
        }

		public string ToCreateJson()
        {
            string json = "{";

            if (!string.IsNullOrEmpty(Address))
            {
                json = json + JsonWriter.CreateStringProperty("address", Address);
            }

            if (!string.IsNullOrEmpty(Name))
            {
                json = json + JsonWriter.CreateStringProperty("name", Name);
            }

            json = json.TrimEnd(new char[] { ',' });

            json = json + "}";

            return json;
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

            string json = "{";

            if (propertyNames.Contains("address") || (propertyNames.Count == 0 && Address != null))
            {
                json = json + JsonWriter.UpdateStringProperty("address", Address);
            }

            if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
            {
                json = json + JsonWriter.UpdateStringProperty("name", Name);
            }

            json = json.TrimEnd(new char[] { ',' });

            json = json + "}";

            return json;
        }

		public override string ToString()
        {
            return Address;
        }
    }
}
