/*
 * Converts several Microsoft Graph resource shapes between parsed JsonObject instances and JSON
 * text built by hand. Each internal JsonObject constructor copies named properties into fields and
 * turns enum strings into enum values through mapping helpers. The serializing methods work the
 * other way: they join property fragments from JsonWriter, strip trailing commas and wrap the
 * result in braces. PhysicalAddress has two payload kinds: a create payload that skips empty
 * values, and an update payload that can send chosen properties even when they are null.
 * SingleValueExtendedProperty splits a space-separated id string into one of three id kinds and
 * stores every value as an invariant-culture string.
 */
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.Globalization;
namespace Independentsoft.Graph
{
	public class PhysicalAddress : ICreatable, IUpdatable
	{
		public string City;

		public string Country;

		public string PostalCode;

		public string PostOfficeBox;

		public string State;

		public string Street;

		/// <summary>
		/// None means "not set", so the create payload and the default update payload leave the
		/// type out.
		/// </summary>
		public PhysicalAddressType Type = PhysicalAddressType.None;

		public PhysicalAddress()
		{
		}

		/// <summary>
		/// Type is converted only when the "type" key yields a non-null string; otherwise it keeps
		/// None.
		/// </summary>
		internal PhysicalAddress(JsonObject jsonObject)
		{
			City = jsonObject.GetStringValue("city");
			Country = jsonObject.GetStringValue("countryOrRegion");
			PostalCode = jsonObject.GetStringValue("postalCode");
			PostOfficeBox = jsonObject.GetStringValue("postOfficeBox");
			State = jsonObject.GetStringValue("state");
			Street = jsonObject.GetStringValue("street");
			string stringValue = jsonObject.GetStringValue("type");
			if (stringValue != null)
			{
				Type = GraphEnumMapping.ToPhysicalAddressType(stringValue);
			}
		}

		/// <summary>
		/// Null and empty strings are both skipped, so setting a field to "" never sends it here.
		/// If only City is set, the body holds just the city property; if nothing is set, it is
		/// "{}".
		/// </summary>
		public string ToCreateJson()
		{
			string json = "";
			if (!string.IsNullOrEmpty(City))
			{
				json += JsonWriter.CreateStringProperty("city", City);
			}
			if (!string.IsNullOrEmpty(Country))
			{
				json += JsonWriter.CreateStringProperty("countryOrRegion", Country);
			}
			if (!string.IsNullOrEmpty(PostalCode))
			{
				json += JsonWriter.CreateStringProperty("postalCode", PostalCode);
			}
			if (!string.IsNullOrEmpty(PostOfficeBox))
			{
				json += JsonWriter.CreateStringProperty("postOfficeBox", PostOfficeBox);
			}
			if (!string.IsNullOrEmpty(State))
			{
				json += JsonWriter.CreateStringProperty("state", State);
			}
			if (!string.IsNullOrEmpty(Street))
			{
				json += JsonWriter.CreateStringProperty("street", Street);
			}
			if (Type != PhysicalAddressType.None)
			{
				json += JsonWriter.CreateStringProperty("type", GraphEnumMapping.ToString(Type));
			}
			// Drops the comma left after the last fragment so the object is well formed; when no
			// fragment was added, this yields "{}".
			json = json.TrimEnd(',');
			return "{" + json + "}";
		}

		public string ToUpdateJson()
		{
			return ToUpdateJson(null);
		}

		/// <summary>
		/// Has two modes. A null or empty list sends every field that is non-null (for Type, not
		/// None), and unlike create this includes empty strings, which can clear a value. A
		/// non-empty list sends exactly the listed properties, even when their values are null. The
		/// list uses JSON names ("countryOrRegion", not "Country"), and names that match no branch
		/// are ignored. For example, ["state"] with State null writes only state, and the value
		/// passed is null.
		/// </summary>
		public string ToUpdateJson(IList<string> propertyNames)
		{
			if (propertyNames == null)
			{
				// Turning null into an empty list lets Count == 0 select the default mode below.
				propertyNames = new List<string>();
			}
			string json = "";
			if (propertyNames.Contains("city") || (propertyNames.Count == 0 && City != null))
			{
				json += JsonWriter.UpdateStringProperty("city", City);
			}
			if (propertyNames.Contains("countryOrRegion") || (propertyNames.Count == 0 && Country != null))
			{
				json += JsonWriter.UpdateStringProperty("countryOrRegion", Country);
			}
			if (propertyNames.Contains("postalCode") || (propertyNames.Count == 0 && PostalCode != null))
			{
				json += JsonWriter.UpdateStringProperty("postalCode", PostalCode);
			}
			if (propertyNames.Contains("postOfficeBox") || (propertyNames.Count == 0 && PostOfficeBox != null))
			{
				json += JsonWriter.UpdateStringProperty("postOfficeBox", PostOfficeBox);
			}
			if (propertyNames.Contains("state") || (propertyNames.Count == 0 && State != null))
			{
				json += JsonWriter.UpdateStringProperty("state", State);
			}
			if (propertyNames.Contains("street") || (propertyNames.Count == 0 && Street != null))
			{
				json += JsonWriter.UpdateStringProperty("street", Street);
			}
			if (propertyNames.Contains("type") || (propertyNames.Count == 0 && Type != PhysicalAddressType.None))
			{
				json += JsonWriter.UpdateStringProperty("type", GraphEnumMapping.ToString(Type));
			}
			json = json.TrimEnd(',');
			return "{" + json + "}";
		}
	}

	public class ReferenceAttachment : Attachment
	{
		public bool IsFolder;

		public string PreviewUrl;

		public string SourceUrl;

		public string ThumbnailUrl;

		public ReferenceAttachmentPermission Permission = ReferenceAttachmentPermission.None;

		public ReferenceAttachmentProvider ProviderType = ReferenceAttachmentProvider.None;

		public ReferenceAttachment()
		{
		}

		/// <summary>
		/// Permission and providerType are parsed only from non-empty strings, so a missing or
		/// empty value leaves None. These two use EnumStrings rather than GraphEnumMapping.
		/// </summary>
		internal ReferenceAttachment(JsonObject jsonObject)
		{
            Id = jsonObject.GetStringValue("id");
            ContentType = jsonObject.GetStringValue("contentType");
			IsInline = jsonObject.GetBooleanValue("isInline");
			LastModifiedTime = jsonObject.GetDateTimeValue("lastModifiedDateTime");
			Name = jsonObject.GetStringValue("name");
			Size = jsonObject.GetIntValue("size");
			IsFolder = jsonObject.GetBooleanValue("isFolder");
			string stringValue = jsonObject.GetStringValue("permission");
			if (stringValue != null && stringValue.Length > 0)
			{
				Permission = EnumStrings.ParseReferenceAttachmentPermission(stringValue);
			}
			PreviewUrl = jsonObject.GetStringValue("previewUrl");
			string stringValue2 = jsonObject.GetStringValue("providerType");
			if (stringValue2 != null && stringValue2.Length > 0)
			{
				ProviderType = EnumStrings.ParseReferenceAttachmentProvider(stringValue2);
			}
			SourceUrl = jsonObject.GetStringValue("sourceUrl");
			ThumbnailUrl = jsonObject.GetStringValue("thumbnailUrl");
		}

		public override string ToCreateJson()
		{
			string json = "";
            json += JsonWriter.CreateStringProperty("@odata.type", "#microsoft.graph.referenceAttachment");
            if (Name != null)
			{
				json += JsonWriter.CreateStringProperty("name", Name);
			}
			if (IsInline)
			{
				json += JsonWriter.CreateBoolProperty("isInline", IsInline);
			}
			if (ContentType != null)
			{
				json += JsonWriter.CreateStringProperty("contentType", ContentType);
			}
			if (IsFolder)
			{
				json += JsonWriter.CreateBoolProperty("isFolder", IsFolder);
			}
			if (Permission != ReferenceAttachmentPermission.None)
			{
				json += JsonWriter.CreateStringProperty("permission", EnumStrings.ReferenceAttachmentPermissionToString(Permission));
			}
			if (PreviewUrl != null)
			{
				json += JsonWriter.CreateStringProperty("previewUrl", PreviewUrl);
			}
			if (ProviderType != ReferenceAttachmentProvider.None)
			{
				json += JsonWriter.CreateStringProperty("providerType", EnumStrings.ReferenceAttachmentProviderToString(ProviderType));
			}
			if (SourceUrl != null)
			{
				json += JsonWriter.CreateStringProperty("sourceUrl", SourceUrl);
			}
			if (ThumbnailUrl != null)
			{
				json += JsonWriter.CreateStringProperty("thumbnailUrl", ThumbnailUrl);
			}
			json = json.TrimEnd(',');
			return "{" + json + "}";
		}
	}

	/// <summary>
	/// Subclasses supply Path; GetName returns the Id unchanged.
	/// </summary>
	public abstract class ResourceId
	{
		public abstract string Path
		{
			get;
		}

		public string Id
		{
			get;
			set;
		}

		protected ResourceId()
		{
		}

		public string GetName()
		{
			return Id;
		}
	}

	/// <summary>
	/// Values can be set only by the JSON constructor; the public constructor leaves every id null.
	/// </summary>
	public class SharePointIds
	{
		private readonly string listId;

		private readonly string listItemId;

		private readonly string listItemUniqueId;

		private readonly string siteId;

		private readonly string siteUrl;

		private readonly string tenantId;

		private readonly string webId;

		public string ListId => listId;

        public string ListItemId => listItemId;

        public string ListItemUniqueId => listItemUniqueId;

        public string SiteId => siteId;

        public string SiteUrl => siteUrl;

        public string TenantId => tenantId;

        public string WebId => webId;

		public SharePointIds()
		{
		}

		internal SharePointIds(JsonObject jsonObject)
		{
			listId = jsonObject.GetStringValue("listId");
			listItemId = jsonObject.GetStringValue("listItemId");
			listItemUniqueId = jsonObject.GetStringValue("listItemUniqueId");
			siteId = jsonObject.GetStringValue("siteId");
			siteUrl = jsonObject.GetStringValue("siteUrl");
			tenantId = jsonObject.GetStringValue("tenantId");
			webId = jsonObject.GetStringValue("webId");
		}
	}

	public class SingleValueExtendedProperty : ExtendedProperty
	{
		public string Value;

		public SingleValueExtendedProperty()
		{
		}

		public SingleValueExtendedProperty(ExtendedPropertyId id, string value)
		{
			Id = id;
			Value = value;
		}

		/// <summary>
		/// Invariant culture keeps '.' as the decimal separator and drops group separators whatever
		/// the machine locale.
		/// </summary>
		public SingleValueExtendedProperty(ExtendedPropertyId id, long value)
		{
			Id = id;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		public SingleValueExtendedProperty(ExtendedPropertyId id, double value)
		{
			Id = id;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Invariant formatting of a bool gives "True" or "False".
		/// </summary>
		public SingleValueExtendedProperty(ExtendedPropertyId id, bool value)
		{
			Id = id;
			Value = value.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The value is converted to UTC first, so a value of Unspecified kind is treated as local
		/// time. The format has seconds precision only, so any fractional seconds are dropped.
		/// </summary>
		public SingleValueExtendedProperty(ExtendedPropertyId id, DateTime value)
		{
			Id = id;
			Value = value.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// The id string is split on spaces with empty entries removed. Four tokens with "Name"
		/// third give type, set and name. Four tokens with "Id" third give type, set and a hex
		/// number. Two tokens give a MAPI tag whose second token is parsed as hex. Any other shape,
		/// such as a name containing spaces, leaves Id null.
		/// </summary>
		internal SingleValueExtendedProperty(JsonObject jsonObject)
		{
			string stringValue = jsonObject.GetStringValue("id");
			if (stringValue != null)
			{
				string[] array = stringValue.Split(new char[1]
				{
					' '
				}, StringSplitOptions.RemoveEmptyEntries);
				if (array.Length == 4 && array[2] == "Name")
				{
					ExtendedPropertyName extendedPropertyName = new ExtendedPropertyName();
					extendedPropertyName.Type = EnumConverter.ParseExtendedPropertyType(array[0]);
					extendedPropertyName.Set = array[1];
					extendedPropertyName.Name = array[3];
					Id = extendedPropertyName;
				}
				else if (array.Length == 4 && array[2] == "Id")
				{
					ExtendedPropertyNumericId extendedPropertyNumericId = new ExtendedPropertyNumericId();
					extendedPropertyNumericId.Type = EnumConverter.ParseExtendedPropertyType(array[0]);
					extendedPropertyNumericId.Set = array[1];
					// Base-16 parsing turns "8005" into 32773; a token that is not valid hex
					// throws FormatException.
					extendedPropertyNumericId.Id = Convert.ToInt32(array[3], 16);
					Id = extendedPropertyNumericId;
				}
				else if (array.Length == 2)
				{
					Id = new MapiPropertyTag(Convert.ToInt32(array[1], 16), array[0]);
				}
			}
			Value = jsonObject.GetStringValue("value");
		}

		/// <summary>
		/// Produces the JSON object rather than display text. A null id or value is left out, so
		/// when both are null the result is "{}".
		/// </summary>
		public override string ToString()
		{
			string json = "";
			if (Id != null)
			{
				json += JsonWriter.StringProperty("id", Id.ToString());
			}
			if (Value != null)
			{
				json += JsonWriter.StringProperty("value", Value);
			}
			json = json.TrimEnd(',');
			return "{" + json + "}";
		}
	}
}
