/*
 * Holds a contact id and turns it into a resource path under the contacts collection.
 */
using System.IO;

namespace Independentsoft.Graph.Contacts
{
    /// <exclude />
    public class ContactId : OutlookResourceId
    {
        /// <exclude />
        public ContactId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                // For example, id "42" gives "/Contacts/42"; a null Id gives "/Contacts/".
                return "/Contacts/" + Id;
            }
        }
    }
}
