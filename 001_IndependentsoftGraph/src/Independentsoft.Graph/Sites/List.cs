using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Independentsoft.Json.Parser;
using Independentsoft.Graph.Files;

namespace Independentsoft.Graph.Sites
{	
	/// <summary>
	/// Represents the metadata for a SharePoint list.
	/// </summary>
	public class List : ICreatable, IUpdatable
	{		
		/// <summary>
		/// Specifies read-only identifier of the list.
		/// </summary>
		public string Id;

		/// <summary>
		/// Specifies unique name of the list.
		/// </summary>
		public string Name;

		private readonly IdentitySet createdBy;

		/// <summary>
		/// Specifies identity of the user which has created the list.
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
		/// Specifies date time value which indicated when the list was created.
		/// </summary>
		public DateTime CreatedTime
		{
			get
			{
				return createdTime;
			}
		}

		/// <summary>
		/// Specifies description of the list.
		/// </summary>
		public string Description;

		private readonly string eTag;

		/// <summary>
		/// Indicates view version of the list.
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
		/// Specifies identity of the user which has last modified the list.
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
		/// Specifies date time value which indicates when the list was last modified.
		/// </summary>
		public DateTime LastModifiedTime
		{
			get
			{
				return lastModifiedTime;
			}
		}

		/// <summary>
		/// Required. Displayname for the list.
		/// </summary>
		public string DisplayName;

		private readonly IList<ColumnDefinition> columns = new List<ColumnDefinition>();

		/// <summary>
		/// Specifies set of columns which is exposed on this list.
		/// </summary>
		public IList<ColumnDefinition> Columns
		{
			get
			{
				return columns;
			}
		}

		private readonly IList<ContentType> contentTypes = new List<ContentType>();

		/// <summary>
		/// Specifies collection of content type resources available for the list.
		/// </summary>
		public IList<ContentType> ContentTypes
		{
			get
			{
				return contentTypes;
			}
		}

		/// <summary>
		/// Required. Includes special list behaviors that define the type of list.
		/// </summary>
		public ListInfo Info;

		private readonly bool isSystem;

		/// <summary>
		/// Specifies whether this list is a system list.
		/// </summary>
		public bool IsSystem
		{
			get
			{
				return isSystem;
			}
		}

		private readonly IList<ListItem> items = new List<ListItem>();

		/// <summary>
		/// Specifies items in this list.
		/// </summary>
		public IList<ListItem> Items
		{
			get
			{
				return items;
			}
		}

		private readonly string webUrl;

		/// <summary>
		/// Specifies url that display list in browser.
		/// </summary>
		public string WebUrl
		{
			get
			{
				return webUrl;
			}
		}

		/// <summary>
		/// Initializes a new instance of the List class.
		/// </summary>
		public List()
		{
		}

		internal List(JsonObject node)
		{
			Id = node.GetStringValue("id");
			Name = node.GetStringValue("name");

			JsonObject createdBy = node.GetObjectValue("createdBy");
			if (createdBy != null)
			{
				this.createdBy = new IdentitySet(createdBy);
			}

			createdTime = node.GetDateTimeValue("createdDateTime");
			Description = node.GetStringValue("description");
			eTag = node.GetStringValue("eTag");

			JsonObject lastModifiedBy = node.GetObjectValue("lastModifiedBy");
			if (lastModifiedBy != null)
			{
				this.lastModifiedBy = new IdentitySet(lastModifiedBy);
			}

			lastModifiedTime = node.GetDateTimeValue("lastModifiedDateTime");
			webUrl = node.GetStringValue("webUrl");

			foreach (JsonObject item in node.GetArrayValues("columns"))
			{
				ColumnDefinition column = new ColumnDefinition(item);
				Columns.Add(column);
			}

			foreach (JsonObject item in node.GetArrayValues("contentTypes"))
			{
				ContentType contentType = new ContentType(item);
				ContentTypes.Add(contentType);
			}

			DisplayName = node.GetStringValue("displayName");

			JsonObject list = node.GetObjectValue("list");
			if (list != null)
			{
				Info = new ListInfo(list);
			}

			if (node.GetObjectValue("system") != null)
			{
				isSystem = true;
			}

			foreach (JsonObject item in node.GetArrayValues("items"))
			{
				ListItem listItem = new ListItem(item);
				Items.Add(listItem);
			}
		}

		/// <summary>
		/// Converts fields to json representation used in creation.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public string ToCreateJson()
		{
			string jsonString = string.Empty;
			
			if (!string.IsNullOrEmpty(Name))
			{
				jsonString += "\"name\":\"" + EscapeJson(Name) + "\",";
			}
			if (!string.IsNullOrEmpty(Description))
			{
				jsonString += "\"description\":\"" + EscapeJson(Description) + "\",";
			}
			if (!string.IsNullOrEmpty(DisplayName))
			{
				jsonString += "\"displayName\":\"" + EscapeJson(DisplayName) + "\",";
			}
			
			if (Info != null)
			{
				jsonString += "\"list\":" + Info.ToCreateJson() + ",";
			}
			if (Columns.Count > 0)
			{
				jsonString += JsonWriter.CreatableObjectProperty("columns", Columns);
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
			
			if ((propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null)))
			{
				jsonString += "\"name\":\"" + EscapeJson(Name) + "\",";
			}
			
			if ((propertyNames.Contains("description") || (propertyNames.Count == 0 && Description != null)))
			{
				jsonString += "\"description\":\"" + EscapeJson(Description) + "\",";
			}
			
			if ((propertyNames.Contains("displayName") || (propertyNames.Count == 0 && DisplayName != null)))
			{
				jsonString += "\"displayName\":\"" + EscapeJson(DisplayName) + "\",";
			}
			
			if ((propertyNames.Contains("list") || (propertyNames.Count == 0 && Info != null)))
			{
				jsonString += "\"list\":" + Info.ToUpdateJson() + ",";
			}
			if ((propertyNames.Contains("columns") || (propertyNames.Count == 0 && Columns.Count > 0)))
			{
				jsonString += JsonWriter.UpdatableObjectProperty("columns", Columns);
			}

			jsonString = jsonString.TrimEnd(new char[] { ',' });

			return "{" + jsonString + "}";
		}

		/// <summary>
		/// Returns the display name of the list.
		/// </summary>
		/// <returns>Returns the display name of the list.</returns>
		public override string ToString()
		{
			return DisplayName;
		}

		private static string EscapeJson(string value)
		{
			if (value == null)
			{
				return null;
			}

			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				if (c == '"' || c == '\\')
				{
					sb.Append('\\').Append(c);
				}
				else if (c < ' ')
				{
					sb.Append("\\u").Append(((int)c).ToString("x4"));
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
