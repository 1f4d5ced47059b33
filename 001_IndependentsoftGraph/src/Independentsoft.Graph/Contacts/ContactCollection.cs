using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Contacts
{
    /// <summary>
    /// Reads a collection of contacts from a service response.
    /// </summary>
    internal static class ContactCollection
    {
        internal static IList<Contact> Parse(string json)
        {
            IList<Contact> contacts = new List<Contact>();
            JsonObject response = (JsonObject)new JsonParser(json).Parse();

            if (response != null)
            {
                foreach (JsonValue value in response.GetArrayValues("value"))
                {
                    contacts.Add(new Contact((JsonObject)value));
                }
            }

            return contacts;
        }
    }
}
