using System;
using System.Collections.Generic;
using System.Linq;

using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{	
	/// <summary>
	/// Contains properties indicates that this list tracks a special kind of information.
	/// </summary>
	public class ListInfo : ICreatable, IUpdatable
	{
		/// <summary>
		/// Specifies whether this list has content types.
		/// </summary>
		public bool ContentTypesEnabled;

		/// <summary>
		/// Specifies whether the list is hidden on the site.
		/// </summary>
		public bool Hidden;

		/// <summary>
		/// Identifies the type of SharePoint list. This enumeration is extensible.
		/// </summary>
		public ListTemplateType TemplateType = ListTemplateType.InvalidType;

		/// <summary>
		/// Initializes a new instance of the ListInfo class.
		/// </summary>
		public ListInfo()
		{
		}

		internal ListInfo(JsonObject node)
		{
			ContentTypesEnabled = node.GetBooleanValue("contentTypesEnabled");
			Hidden = node.GetBooleanValue("hidden");
			
			string templateType = node.GetStringValue("template");
			if (templateType != null)
			{
				TemplateType = EnumConverter.ParseListTemplateType(templateType);
			}
		}

		/// <summary>
		/// Converts fields to json representation used in creation.
		/// </summary>
		/// <returns>Returns the json representation.</returns>
		public string ToCreateJson()
		{
			string jsonString = string.Empty;
			
			if (ContentTypesEnabled != false)
			{
				jsonString += "\"contentTypesEnabled\":" + ContentTypesEnabled.ToString().ToLower() + ",";
			}
			
			if (Hidden != false)
			{
				jsonString += "\"hidden\":" + Hidden.ToString().ToLower() + ",";
			}
			
			if (TemplateType != ListTemplateType.InvalidType)
			{
				jsonString += "\"template\":\"" + EnumStrings.ListTemplateTypeToString(TemplateType) + "\",";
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
			
			if (propertyNames.Contains("contentTypesEnabled") || propertyNames.Count == 0)
			{
				jsonString += "\"contentTypesEnabled\":" + ContentTypesEnabled.ToString().ToLower() + ",";
			}
			
			if (propertyNames.Contains("hidden") || propertyNames.Count == 0)
			{
				jsonString += "\"hidden\":" + Hidden.ToString().ToLower() + ",";
			}
			
			if ((propertyNames.Contains("template") || (propertyNames.Count == 0 && TemplateType != ListTemplateType.InvalidType)))
			{
				jsonString += "\"template\":\"" + EnumStrings.ListTemplateTypeToString(TemplateType) + "\",";
			}

			jsonString = jsonString.TrimEnd(new char[] { ',' });

			return "{" + jsonString + "}";
		}
	}
}
