using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Contacts
{
	public class ContactChanges
	{
		private readonly string nextLink;
		private readonly string deltaLink;
		private readonly IList < Contact > contacts = new List < Contact >();
		public string NextLink => nextLink;
		public string DeltaLink => deltaLink;
		public IList < Contact > Contacts => contacts;
		public ContactChanges()
		{
		}
		internal ContactChanges(JsonObject r)
		{
			nextLink = r.GetStringValue("@odata.nextLink");
			deltaLink = r.GetStringValue("@odata.deltaLink");
			foreach(JsonValue item in r.GetArrayValues("value"))
			{
				Contact contact = new Contact((JsonObject)item);
				Contacts.Add(contact);
			}
		}

		public override string ToString()
		{
			string result = NextLink ?? DeltaLink;
			return result;
		}

	}

}
