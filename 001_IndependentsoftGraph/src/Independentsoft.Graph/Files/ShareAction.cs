/*
 * Lists the identities a share went to, building one IdentitySet per object in the "recipients"
 * JSON array.
 */
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class ShareAction
    {
        private readonly IList<IdentitySet> recipients = new List<IdentitySet>();

        public IList<IdentitySet> Recipients
        {
            get { return recipients; }
        }

        public ShareAction()
        {
        }

        internal ShareAction(JsonObject jObject)
        {
            foreach (JsonValue jValue in jObject.GetArrayValues("recipients"))
            {
                JsonObject recipient = (JsonObject)jValue;
                // Entries that are null after the cast are skipped, so Recipients can hold fewer
                // items than the array.
                if (recipient != null)
                {
                    IdentitySet identity = new IdentitySet(recipient);
                    Recipients.Add(identity);
                }
            }
        }
    }
}
