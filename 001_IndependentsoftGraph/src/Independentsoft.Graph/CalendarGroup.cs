using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using static System.FormattableString;

namespace Independentsoft.Graph
{
	namespace Calendars
	{
		/// <summary>
		/// A calendar group holds zero or more calendars
		/// </summary>
		public class CalendarGroup : ICreatable, IUpdatable
		{
			/// <summary>
			/// The unique identifier for the calendar group
			/// </summary>
			public string Id;

			private readonly string changeKey;

			/// <summary>
			/// The class identifier
			/// </summary>
			private readonly string classId;

			/// <summary>
			/// The group name
			/// </summary>
			public string Name;

			/// <summary>
			/// The ChangeKey used to update calendar group properties
			/// </summary>
			public string ChangeKey => this.changeKey;

			/// <summary>
			/// The class identifier
			/// </summary>
			public string ClassId => this.classId;

			public CalendarGroup()
			{
			}

			public CalendarGroup(string name)
			{
				if (name == null)
				{
					throw new ArgumentNullException("name");
				}
				this.Name = name;
			}

			internal CalendarGroup(JsonObject source)
			{
				this.Id = source.GetStringValue("id");
				this.changeKey = source.GetStringValue("changeKey");
				this.classId = source.GetStringValue("classId");
				this.Name = source.GetStringValue("name");
			}

			/// <summary>
			/// Convert to create json
			/// </summary>
			/// <returns>Json format as string</returns>
			public string ToCreateJson()
			{
				string text = "{";
				if (!string.IsNullOrEmpty(Name))
				{
					text += JsonWriter.StringProperty("name", Name);
				}
				text = text.TrimEnd(',');
				return text + "}";
			}

			/// <summary>
			/// Convert to json
			/// </summary>
			/// <returns>Json format as string</returns>
			public string ToUpdateJson()
			{
				return ToUpdateJson(null);
			}

			/// <summary>
			/// Convert to update json
			/// </summary>
			/// <param name="propertyNames">List of property names that are updated. Only the specified property names will be used in json</param>
			/// <returns>Json format as string</returns>
			public string ToUpdateJson(IList<string> propertyNames)
			{
				if (propertyNames == null)
				{
					propertyNames = new List<string>();
				}
				string text = "{";
				if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
				{
					text += JsonWriter.StringProperty("name", Name);
				}
				text = text.TrimEnd(',');
				return text + "}";
			}

			public override string ToString()
			{
				return this.Name;
			}
		}
	}
}
