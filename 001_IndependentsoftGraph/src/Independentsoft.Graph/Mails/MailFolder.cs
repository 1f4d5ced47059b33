using Independentsoft.Graph;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Mails
{
    /// <summary>
    /// Represents a mail folder.
    /// </summary>
    public class MailFolder : ICreatable, IUpdatable
    {
        /// <summary>
        /// Gets or sets the mailFolder's display name.
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Gets or sets the unique identifier for the mail folder
        /// </summary>
        public string Id;

        /// <summary>
        /// Gets the number of immediate child mailFolders in the current mailFolder.
        /// </summary>
        public int ChildFolderCount
        {
            get { return childFolderCount; }
        }

        private readonly int childFolderCount;

        /// <summary>
        /// Gets the identifier for the folder that is the immediate parent of the current mail folder.
        /// </summary>
        public string ParentFolderId
        {
            get { return parentFolderId; }
        }

        private readonly string parentFolderId;

        /// <summary>
        /// Gets the number of items in the mailFolder.
        /// </summary>
        public int TotalItemCount
        {
            get { return totalItemCount; }
        }

        private readonly int totalItemCount;

        /// <summary>
        /// Gets the number of items in the mailFolder marked as unread.
        /// </summary>
        public int UnreadItemCount
        {
            get { return unreadItemCount; }
        }

        private readonly int unreadItemCount;

        /// <summary>
        ///  The well-known name of a default mail folder. 
        /// </summary>
        public StandardMailboxFolder StandardFolder
        {
            get { return standardFolder; }
        }

        private readonly StandardMailboxFolder standardFolder = StandardMailboxFolder.None;

        public MailFolder()
        { 
        
        }

        public MailFolder(string displayName)
        {
            if (displayName == null)
            {
                throw new ArgumentNullException("displayName");
            }

            DisplayName = displayName;
        }

        internal MailFolder(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            DisplayName = jsonObject.GetStringValue("displayName");
            childFolderCount = jsonObject.GetIntValue("childFolderCount");
            parentFolderId = jsonObject.GetStringValue("parentFolderId");
            totalItemCount = jsonObject.GetIntValue("totalItemCount");
            unreadItemCount = jsonObject.GetIntValue("unreadItemCount");

            string standardFolderValue = jsonObject.GetStringValue("wellKnownName");

            if (!string.IsNullOrEmpty(standardFolderValue))
            {
                standardFolder = EnumStrings.ParseStandardMailboxFolder(standardFolderValue);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            if (!string.IsNullOrEmpty(DisplayName))
            {
                json += JsonWriter.CreateStringProperty("displayName", DisplayName);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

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

            if (propertyNames.Contains("displayName") || ((propertyNames.Count == 0) && DisplayName != null))
            {
                json += JsonWriter.UpdateStringProperty("displayName", DisplayName);
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns a string that represents the current MailFolder object.
        /// </summary>
        /// <returns>A string that represents the current MailFolder object.</returns>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
