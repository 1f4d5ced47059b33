using Independentsoft.Graph.ChangeNotifications;
using System;
using System.Collections.Generic;

namespace Independentsoft.Graph.Contacts
{
    /// <summary>
    /// Represents a ContactFolder.</summary>
    public class ContactFolder : ICreatable, IUpdatable
    {
        /// <summary>
        /// The ID for the contact folder.
        /// </summary>
        public string Id;

        /// <summary>
        /// The folder’s display name.
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// The ID of the folder's parent folder.
        /// </summary>
        public string ParentFolderId;

        /// <summary>
        /// Identifies a contact folder (under the root contact folder) that is returned from the list childFolders operation.
        /// </summary>
        public StandardMailboxFolder StandardMailboxFolder 
        {
			get { return standardMailboxFolder; }			
		}

		private StandardMailboxFolder standardMailboxFolder = StandardMailboxFolder.None;

		public ContactFolder()
        {
        }

        /// <summary>
        /// Initializes a new instance of the ContactFolder class.
        /// </summary>
        /// <param name="displayName">The folder's display name</param>
        public ContactFolder(string displayName)
        {
            DisplayName = displayName;
        }

		internal ContactFolder(Json.Parser.JsonObject jsonObject)
        {
			Id = jsonObject.GetStringValue(ContactFolderPropertyName.Id);
			DisplayName = jsonObject.GetStringValue(ContactFolderPropertyName.DisplayName);
			ParentFolderId = jsonObject.GetStringValue(ContactFolderPropertyName.ParentFolderId);

			string standardMailboxFolderValue = jsonObject.GetStringValue(ContactFolderPropertyName.StandardMailboxFolder);

			if(!string.IsNullOrEmpty(standardMailboxFolderValue))
			{
				standardMailboxFolder = EnumStrings.ParseStandardMailboxFolder(standardMailboxFolderValue);
			}
		}

		 /// <exclude />
		public string ToCreateJson()
		{
			string content = "{";

			if (!string.IsNullOrEmpty(DisplayName))
			{
				content = content + JsonWriter.CreateStringProperty(ContactFolderPropertyName.DisplayName, DisplayName);
			}

			if ((string.IsNullOrEmpty(ParentFolderId) ? false : true))
			{
				content = content + JsonWriter.CreateStringProperty(ContactFolderPropertyName.ParentFolderId, ParentFolderId);
			}
			
			content = content.TrimEnd(',');
			content = content + "}";

			return content;
        }

		 /// <exclude />
        public string ToUpdateJson()
        {
			return ToUpdateJson(null);
		}


		 /// <exclude />
        public string ToUpdateJson(IList<string> propertyNames)
        {
			if(propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string content = "{";

			if (propertyNames.Contains(ContactFolderPropertyName.DisplayName) || (propertyNames.Count == 0 && DisplayName != null))
			{
				content = content + JsonWriter.UpdateStringProperty(ContactFolderPropertyName.DisplayName, DisplayName);
			}            

			content = content.TrimEnd(',');
			content = content + "}";

            return content;
		}

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
