using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph.Sites
{	
	/// <summary>
	/// Represents an item in a SharePoint list.
	/// </summary>
	public class ListItem : ICreatable, IUpdatable
	{
		private readonly string id;

		/// <summary>
		/// The unique identifier for the item in the list.
		/// </summary>
		public string Id
		{
			get
			{
				return id;
			}
		}

		private readonly string name;

		/// <summary>
		/// The name of the item.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		private readonly IdentitySet createdBy;

		/// <summary>
		/// Indicates who created the item.
		/// </summary>
		public IdentitySet CreatedBy
		{
			get
			{
				return createdBy;
			}
		}

		private readonly DateTime createdTime;

		/// <summary>
		/// Indicates when the item in the list was created.
		/// </summary>
		public DateTime CreatedTime
		{
			get
			{
				return createdTime;
			}
		}

		/// <summary>
		/// Optional. The descriptive text for the item in the list.
		/// </summary>
		public string Description;

		private readonly string eTag;

		/// <summary>
		/// The version number of the item in the list.
		/// </summary>
		public string ETag
		{
			get
			{
				return eTag;
			}
		}

		private readonly IdentitySet lastModifiedBy;

		/// <summary>
		/// Indicates the user who last modified the item.
		/// </summary>
		public IdentitySet LastModifiedBy
		{
			get
			{
				return lastModifiedBy;
			}
		}

		private readonly DateTime lastModifiedTime;

		/// <summary>
		/// Indicates when the item in the list was last modified.
		/// </summary>
		public DateTime LastModifiedTime
		{
			get
			{
				return lastModifiedTime;
			}
		}

		private readonly Files.ItemReference parentReference;

		/// <summary>
		/// The reference to the parent of this item in the list.
		/// </summary>
		public Files.ItemReference ParentReference
		{
			get
			{
				return parentReference;
			}
		}

		private readonly SharePointIds sharePointIds;

		/// <summary>
		/// Returns identifiers related to the list, using SharePoint REST API-compatible identifier formats.
		/// </summary>
		public SharePointIds SharePointIds
		{
			get
			{
				return sharePointIds;
			}
		}

		private readonly string webUrl;

		/// <summary>
		/// URL that displays the item in the browser.
		/// </summary>
		public string WebUrl
		{
			get
			{
				return webUrl;
			}
		}

		private readonly IList<ListItemField> fields = new List<ListItemField>();

		/// <summary>
		/// Collection of field/value pairs for the item.
		/// </summary>
		public IList<ListItemField> Fields
		{
			get
			{
				return fields;
			}
		}

		/// <summary>
		/// Initializes a new instance of the ListItem class.
		/// </summary>
		public ListItem()
		{
		}

		internal ListItem(JsonObject node)
		{
			this.id = node.GetStringValue("id");
			this.name = node.GetStringValue("name");

			JsonObject createdBy = node.GetObjectValue("createdBy");
			if (createdBy != null)
			{
				this.createdBy = new IdentitySet(createdBy);
			}

			createdTime = node.GetDateTimeValue("createdDateTime");
			Description = node.GetStringValue("description");
			this.eTag = node.GetStringValue("eTag");

			JsonObject lastModifiedBy = node.GetObjectValue("lastModifiedBy");
			if (lastModifiedBy != null)
			{
				this.lastModifiedBy = new IdentitySet(lastModifiedBy);
			}

			lastModifiedTime = node.GetDateTimeValue("lastModifiedDateTime");

			JsonObject parentReference = node.GetObjectValue("parentReference");
			if (parentReference != null)
			{
				this.parentReference = new Files.ItemReference(parentReference);
			}

			JsonObject sharePointIds = node.GetObjectValue("sharePointIds");
			if (sharePointIds != null)
			{
				this.sharePointIds = new SharePointIds(sharePointIds);
			}

			webUrl = node.GetStringValue("webUrl");

			JsonObject fields = node.GetObjectValue("fields");
			if (fields != null)
			{
				foreach (Member member in fields.Members)
				{
					ListItemField field = new ListItemField();
					field.Name = member.Name;
					field.Value = member.Value is JsonString ? ((JsonString)member.Value).Value : member.Value.ToString();
					Fields.Add(field);
				}
			}
		}

		/// <summary>
		/// Converts fields to json representation used in creation.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public string ToCreateJson()
		{
			string jsonString = string.Empty;
			
			if (Fields.Count > 0)
			{
				string fieldsJsonString = "{";

				for (int j = 0; j < Fields.Count; j++)
				{
					fieldsJsonString += Fields[j].ToString();
					if (j < Fields.Count - 1)
					{
						fieldsJsonString += ",";
					}
				}
				
				fieldsJsonString += "}";
				
				jsonString += "\"fields\":" + fieldsJsonString;
			}

			jsonString = jsonString.TrimEnd(new char[] { ',' });

			return "{" + jsonString + "}";
		}

		/// <summary>
		/// Converts fields to json representation used in update.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Converts fields to json representation used in update.
		/// </summary>
		/// <param name="propertyNames">The list of names of properties that should be updated. Fields with the specified names are added to the json result. Other fields are ignored.</param>
		/// <returns>Returns the json representation.</returns>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

			string jsonString = string.Empty;
			
			if (propertyNames.Contains("fields") || (propertyNames.Count == 0 && Fields.Count > 0))
			{
				if (Fields.Count > 0)
				{
					for (int j = 0; j < Fields.Count; j++)
					{
						jsonString += Fields[j].ToString();
						if (j < Fields.Count - 1)
						{
							jsonString += ",";
						}
					}
				}
			}

			jsonString = jsonString.TrimEnd(new char[] { ',' });

			return "{" + jsonString + "}";
		}

		/// <summary>
		/// Returns the name of the item.
		/// </summary>
		/// <returns>Returns the name of the item.</returns>
		public override string ToString()
		{
			return Name;
		}
	}
}
