using Independentsoft.Json.Parser;
using System.Collections.Generic;
using static System.FormattableString;

namespace Independentsoft.Graph
{
	namespace Calendars
	{
		/// <summary>
		/// The primary resource for Calendars is the calendar resource. It lets you access and modify properties and content of a calendar, including the events in the calendar
		/// </summary>
		public class Calendar : ICreatable, IUpdatable
		{
			/// <summary>
			/// The unique identifier for the calendar
			/// </summary>
			public string Id;

			private readonly string changeKey;

			private readonly IList<OnlineMeetingProvider> allowedOnlineMeetingProviders = new List<OnlineMeetingProvider>();

			private readonly bool canEdit;

			private readonly bool canShare;

			private readonly bool canViewPrivateItems;

			/// <summary>
			/// The category color of the calendar
			/// </summary>
			public CalendarColor Color = CalendarColor.None;

			/// <summary>
			/// The default online meeting provider for meetings sent from this calendar
			/// </summary>
			public OnlineMeetingProvider DefaultOnlineMeetingProvider = OnlineMeetingProvider.Unknown;

			/// <summary>
			/// The calendar color, expressed in a hex color code of three hexadecimal values, each ranging from 00 to FF and representing the red, green, or blue components of the color in the RGB color space
			/// </summary>
			public string HexColor;

			/// <summary>
			/// True if this calendar is the default calendar for new items, otherwise false
			/// </summary>
			public bool IsDefaultCalendar;

			/// <summary>
			/// True if the calendar can be removed, otherwise false
			/// </summary>
			public bool IsRemovable;

			private readonly bool isShared;

			private readonly bool isSharedWithMe;

			/// <summary>
			/// True if the calendar tracks meeting responses, otherwise false
			/// </summary>
			public bool IsTallyingResponses;

			/// <summary>
			/// The calendar name
			/// </summary>
			public string Name;

			private readonly EmailAddress owner;

			/// <summary>
			/// The ChangeKey used to update calendar properties
			/// </summary>
			public string ChangeKey => this.changeKey;

			/// <summary>
			/// Specifies the online meeting providers that can be used to create online meetings in this calendar. Possible values are: unknown, teamsForBusiness, skypeForBusiness, skypeForConsumer. This is a read-only property
			/// </summary>
			public IList<OnlineMeetingProvider> AllowedOnlineMeetingProviders => this.allowedOnlineMeetingProviders;

			/// <summary>
			/// True if the user can write to the calendar, false otherwise. This property is true for the user who created the calendar. This property is also true for a user who shared a calendar and granted write access
			/// </summary>
			public bool CanEdit => this.canEdit;

			/// <summary>
			/// true if the user can share the calendar, false otherwise
			/// </summary>
			public bool CanShare => this.canShare;

			/// <summary>
			/// true if the user can read the calendar's items that are marked private, false otherwise
			/// </summary>
			public bool CanViewPrivateItems => this.canViewPrivateItems;

			/// <summary>
			/// True if the calendar is shared with other users, otherwise false. Indicates if the owner has shared the calendar with other users
			/// </summary>
			public bool IsShared => this.isShared;

			/// <summary>
			/// True if the calendar was shared with the calendar owner, otherwise false
			/// </summary>
			public bool IsSharedWithMe => this.isSharedWithMe;

			/// <summary>
			/// If the calendar is not owned by the user, the owner of the calendar
			/// </summary>
			public EmailAddress Owner => this.owner;

			public Calendar()
			{
			}

			internal Calendar(string json) : this((JsonObject)new JsonParser(json).Parse())
			{
			}

			internal Calendar(JsonObject source)
			{
				this.Id = source.GetStringValue("id");
				this.changeKey = source.GetStringValue("changeKey");
				foreach (string item in source.GetStringArrayValues("allowedOnlineMeetingProviders"))
				{
					if (!string.IsNullOrEmpty(item))
					{
						OnlineMeetingProvider value = EnumStrings.ParseOnlineMeetingProvider(item);
						this.AllowedOnlineMeetingProviders.Add(value);
					}
				}
				this.canEdit = source.GetBooleanValue("canEdit");
				this.canShare = source.GetBooleanValue("canShare");
				this.canViewPrivateItems = source.GetBooleanValue("canViewPrivateItems");
				string value2 = source.GetStringValue("color");
				if (!string.IsNullOrEmpty(value2))
				{
					this.Color = EnumStrings.ParseCalendarColor(value2);
				}
				string value3 = source.GetStringValue("defaultOnlineMeetingProvider");
				if (!string.IsNullOrEmpty(value3))
				{
					this.DefaultOnlineMeetingProvider = EnumStrings.ParseOnlineMeetingProvider(value3);
				}
				this.HexColor = source.GetStringValue("hexColor");
				this.IsDefaultCalendar = source.GetBooleanValue("isDefaultCalendar");
				this.IsRemovable = source.GetBooleanValue("isRemovable");
				this.isShared = source.GetBooleanValue("isShared");
				this.isSharedWithMe = source.GetBooleanValue("isSharedWithMe");
				this.IsTallyingResponses = source.GetBooleanValue("isTallyingResponses");
				this.Name = source.GetStringValue("name");
				JsonObject objectValue = source.GetObjectValue("owner");
				if (objectValue != null)
				{
					this.owner = new EmailAddress(objectValue);
				}
			}

			/// <summary>
			/// Convert to create json
			/// </summary>
			/// <returns>Json format as string</returns>
			public string ToCreateJson()
			{
				string text = "{";
				if (AllowedOnlineMeetingProviders.Count > 0)
				{
					text += JsonWriter.StringListProperty("allowedOnlineMeetingProviders", new List<OnlineMeetingProvider>(AllowedOnlineMeetingProviders).ConvertAll(EnumStrings.OnlineMeetingProviderToString));
				}
				if (Color != CalendarColor.None)
				{
					text += JsonWriter.StringProperty("color", EnumStrings.CalendarColorToString(Color));
				}
				if (DefaultOnlineMeetingProvider != OnlineMeetingProvider.Unknown)
				{
					text += JsonWriter.StringProperty("defaultOnlineMeetingProvider", EnumStrings.OnlineMeetingProviderToString(DefaultOnlineMeetingProvider));
				}
				if (!string.IsNullOrEmpty(HexColor))
				{
					text += JsonWriter.StringProperty("hexColor", HexColor);
				}
				if (!string.IsNullOrEmpty(Name))
				{
					text += JsonWriter.StringProperty("name", Name);
				}
				if (IsDefaultCalendar)
				{
					text += JsonWriter.BoolProperty("isDefaultCalendar", IsDefaultCalendar);
				}
				if (IsRemovable)
				{
					text += JsonWriter.BoolProperty("isRemovable", IsRemovable);
				}
				if (IsTallyingResponses)
				{
					text += JsonWriter.BoolProperty("isTallyingResponses", IsTallyingResponses);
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
				if (propertyNames.Contains("color") || (propertyNames.Count == 0 && Color != CalendarColor.None))
				{
					text += JsonWriter.StringProperty("color", EnumStrings.CalendarColorToString(Color));
				}
				if (propertyNames.Contains("name") || (propertyNames.Count == 0 && Name != null))
				{
					text += JsonWriter.StringProperty("name", Name);
				}
				if (propertyNames.Contains("isDefaultCalendar") || propertyNames.Count == 0)
				{
					text += JsonWriter.BoolProperty("isDefaultCalendar", IsDefaultCalendar);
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
