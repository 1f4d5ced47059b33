using System;
using System.Collections;
using System.Collections.Generic;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents outlookCategory.
	/// </summary>
	public class OutlookCategory : ICreatable, IUpdatable
	{
		/// <summary>
		/// A unique identifier for the outlook category.
		/// </summary>
		public string Id;

		/// <summary>
		/// A unique name that identifies a category in the user's mailbox. After a category is created, the name can't be changed. Required.
		/// </summary>
		public string DisplayName;

		/// <summary>
		/// Represents the color associated with the category. You can set a limit of 25 custom categories per account. Default value: none. <see cref="Independentsoft.Graph.OutlookCategoryColor"/>
		/// </summary>
		public OutlookCategoryColor Color = OutlookCategoryColor.None;


		/// <summary>
		/// Initializes a new instance of the <see cref="OutlookCategory"/> class.
		/// </summary>
		public OutlookCategory()
		{
		}

		public OutlookCategory(string displayName)
		{
			DisplayName = displayName;
		}

		public OutlookCategory(string displayName, OutlookCategoryColor color)
		{
			DisplayName = displayName;
			Color = color;
		}

		internal OutlookCategory(JsonObject json)
		{
			Id = json.GetStringValue("id");

			DisplayName = json.GetStringValue("displayName");

			string valueInProgress2 = json.GetStringValue("color");
			if (!String.IsNullOrEmpty(valueInProgress2))
			{
				Color = EnumStrings.ParseCategoryColor(valueInProgress2);
			}
		}

		public string ToCreateJson()
		{
			string jsonText = "{";

			if (!String.IsNullOrEmpty(DisplayName))
			{
				jsonText += JsonWriter.CreateStringProperty("displayName", DisplayName);
			}

			if (Color != OutlookCategoryColor.None)
			{
				jsonText += JsonWriter.CreateStringProperty("color", EnumStrings.FormatCategoryColor(Color));
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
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

		    string jsonText = "{";

			if (propertyNames.Contains("color") || (propertyNames.Count == 0 && Color != OutlookCategoryColor.None))
			{
				jsonText += JsonWriter.UpdateStringProperty("color", EnumStrings.FormatCategoryColor(Color));
			}

			jsonText = jsonText.TrimEnd(new char[] { ',' });
			jsonText += "}";
			return jsonText;
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
