using System;
using Independentsoft.Json.Parser;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.Serialization.Json;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents the item body.
	/// </summary>
	public class ItemBody : ICreatable, IUpdatable
	{
		/// <summary>
		/// The content of the item.
		/// </summary>
		public string Content;

		/// <summary>
		/// The type of the content. Possible values are text and html.
		/// </summary>
		public ContentType ContentType = ContentType.Text;

        /// <summary>
        /// Default constructor.
        /// </summary>
		public ItemBody()
		{
		}

		/// <summary>
        /// Constructor using content.
        /// </summary>
		public ItemBody(string content)
		{
			this.Content = content;
		}

		/// <summary>
        /// Constructor using parameters.
        /// </summary>
		public ItemBody(string content, ContentType contentType)
		{
			this.Content = content;
			this.ContentType = contentType;
		}

		internal ItemBody(JsonObject jsonObject)
		{
			Content = jsonObject.GetStringValue("content");
			
			string contentTypeValue = jsonObject.GetStringValue("contentType");
			if (contentTypeValue != null)
			{
				ContentType = GraphEnumMapping.ToContentType(contentTypeValue);
			}
		}

		/// <summary>
		/// Gets the object data in the json format.
		/// </summary>
		public string ToCreateJson()
		{
	        string jsonString = "{";
			
			if (Content != null)
			{
				jsonString += JsonWriter.CreateStringProperty("content", Content);
				jsonString += JsonWriter.CreateStringProperty("contentType", GraphEnumMapping.ToString(ContentType));
			}

			jsonString = jsonString.TrimEnd(',');
			jsonString += "}";
			
			return jsonString;
		}

		/// <summary>
		/// Gets the object data in the json format.
		/// </summary>
		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Gets the object data in the json format.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				propertyNames = new List<string>();
			}

	        string jsonString = "{";
			
			if (propertyNames.Contains("content") || propertyNames.Count == 0 && Content != null)
			{
				jsonString += JsonWriter.UpdateStringProperty("content", Content);
			}

			if (propertyNames.Contains("contentType") || propertyNames.Count == 0)
			{
				jsonString += JsonWriter.UpdateStringProperty("contentType", GraphEnumMapping.ToString(ContentType));
			}

			jsonString = jsonString.TrimEnd(',');
			jsonString += "}";
			
			return jsonString;
		}
	}
}
