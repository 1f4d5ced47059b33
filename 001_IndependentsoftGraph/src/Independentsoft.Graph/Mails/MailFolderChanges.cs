using Independentsoft.Graph;
using Independentsoft.Json.Parser;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    /// <summary>
    /// Represents a changes of deltas.
    /// </summary>
    public class MailFolderChanges
    {
        /// <summary>
        /// Gets mail folders' collection.
        /// </summary>
        public IList<MailFolder> MailFolders
        {
            get { return mailFolders; }
        }

        /// <summary>
        /// Created at construction, so MailFolders is never null, even from the parameterless
        /// constructor.
        /// </summary>
        private readonly IList<MailFolder> mailFolders = new List<MailFolder>();

        /// <summary>
        /// URL to use to request the next set of changes.
        /// </summary>
        public string NextLink
        {
            get { return nextLink; }
        }

        private readonly string nextLink;

        /// <summary>
        /// URL to use in the next synchronization to get all changes that occured in this synchronization.
        /// </summary>
        public string DeltaLink
        {
            get { return deltaLink; }
        }

        private readonly string deltaLink;

        public MailFolderChanges()
        { 
        
        }

        /// <summary>
        /// Reads one page of a delta response: both paging links and every folder in the "value"
        /// array.
        /// </summary>
        internal MailFolderChanges(JsonObject jsonObject)
        {
            nextLink = jsonObject.GetStringValue("@odata.nextLink");
            deltaLink = jsonObject.GetStringValue("@odata.deltaLink");

            foreach (JsonValue value in jsonObject.GetArrayValues("value"))
            {
                // Each array element is cast to JsonObject, so a non-object entry throws
                // InvalidCastException.
                MailFolder item = new MailFolder((JsonObject)value);
                mailFolders.Add(item);
            }
        }

        /// <summary>
        /// Returns a string that represents the current MailFolderChanges object.
        /// </summary>
        /// <returns>A string that represents the current MailFolderChanges object.</returns>
        public override string ToString()
        {
            // A next link is reported in preference to the delta link; when both are null the
            // result is null.
            string url = this.NextLink;

            if (url == null)
            {
                url = this.DeltaLink;
            }

            return url;
        }
    }
}
