/*
 * Holds one page of contact delta results: the internal constructor reads the next and delta links
 * and turns each "value" element into a Contact; Contacts and Items return the same list.
 */
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Contacts
{
	public class ContactChanges
	{
		private string nextLink;
		private string deltaLink;
		private readonly IList < Contact > contacts = new List < Contact >();
		public string NextLink { get => nextLink; internal set => nextLink = value; }
		public string DeltaLink { get => deltaLink; internal set => deltaLink = value; }
		public IList < Contact > Contacts => contacts;
		public IList < Contact > Items => contacts;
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
			// Returns the next-page link when present, otherwise the delta link, and null when
			// neither was read.
			string result = NextLink ?? DeltaLink;
			return result;
		}

	}

}
