/*
 * Models a site page that can be read from JSON and written back for create and update requests.
 * Caller-editable settings are public fields. Server-assigned values such as creator, times, eTag,
 * parent reference, web URL and content type are readonly and set only by the internal
 * constructor. The two serializers skip values differently: create omits null or empty strings,
 * while update omits only nulls and sends a property whenever it is named. Publishing state is
 * handed to its own serializer, while content type is written inline.
 */
using Independentsoft.Graph.Files;
using System;

namespace Independentsoft.Graph.Sites
{
	public class SitePage : ICreatable, IUpdatable
	{
        /// <summary>
        /// Id is parsed from JSON but is written by neither serializer.
        /// </summary>
        public string Id;
        public string Name;
        private readonly IdentitySet createdBy;
        private readonly DateTime createdTime;
        public string Description;
        private readonly string eTag;
        private readonly IdentitySet lastModifiedBy;
        private readonly DateTime lastModifiedTime;
        private readonly ItemReference parentReference;
        private readonly string webUrl;
        public string Title;
        public string PageLayout;        
        /// <summary>
        /// ContentType has no setter and the public constructor never sets it, so only pages parsed
        /// from JSON can include a contentType in their request bodies.
        /// </summary>
        private readonly ContentTypeInfo contentType;
        public PublicationProperties PublishingState;

        public IdentitySet CreatedBy { get { return createdBy; } }
        public DateTime CreatedTime { get { return createdTime; } }
        public string ETag { get { return eTag; } }
        public IdentitySet LastModifiedBy { get { return lastModifiedBy; } }
        public DateTime LastModifiedTime { get { return lastModifiedTime; } }
        public ItemReference ParentReference { get { return parentReference; } }
        public string WebUrl { get { return webUrl; } }
        public ContentTypeInfo ContentType { get { return contentType; } }

        public SitePage()
        {
        }

        internal SitePage(Independentsoft.Json.Parser.JsonObject value)
        {
            Id = value.GetStringValue("id");
            Name = value.GetStringValue("name");

            Independentsoft.Json.Parser.JsonObject createdBy = value.GetObjectValue("createdBy");

            if (createdBy != null)
            {
                this.createdBy = new IdentitySet(createdBy);
            }

            createdTime = value.GetDateTimeValue("createdDateTime");
            Description = value.GetStringValue("description");
            eTag = value.GetStringValue("eTag");

            Independentsoft.Json.Parser.JsonObject lastModifiedBy = value.GetObjectValue("lastModifiedBy");

            if (lastModifiedBy != null)
            {
                this.lastModifiedBy = new IdentitySet(lastModifiedBy);
            }

            lastModifiedTime = value.GetDateTimeValue("lastModifiedDateTime");

            Independentsoft.Json.Parser.JsonObject parentReference = value.GetObjectValue("parentReference");

            if (parentReference != null)
            {
                this.parentReference = new ItemReference(parentReference);
            }

            webUrl = value.GetStringValue("webUrl");
            Title = value.GetStringValue("title");
            PageLayout = value.GetStringValue("pageLayout");

            Independentsoft.Json.Parser.JsonObject contentType = value.GetObjectValue("contentType");

            if (contentType != null)
            {
                this.contentType = new ContentTypeInfo(contentType);
            }

            Independentsoft.Json.Parser.JsonObject publishingState = value.GetObjectValue("publishingState");

            // PublishingState stays null when the key is absent, which keeps it out of both
            // request bodies unless it is named in an update list.
            if (publishingState != null)
            {
                this.PublishingState = new PublicationProperties(publishingState);
            }
        }

        public string ToCreateJson()
        {
            string json = "{";

            // IsNullOrEmpty drops an empty string here, whereas ToUpdateJson sends an empty Name
            // because it only tests for null.
            if (!String.IsNullOrEmpty(Name))
            {
                json += JsonWriter.CreateStringProperty("name", Name);
            }

            if (!String.IsNullOrEmpty(Description))
            {
                json += JsonWriter.CreateStringProperty("description", Description);
            }

            if (!String.IsNullOrEmpty(Title))
            {
                json += JsonWriter.CreateStringProperty("title", Title);
            }

            if (!String.IsNullOrEmpty(PageLayout))
            {
                json += JsonWriter.CreateStringProperty("pageLayout", PageLayout);
            }

            if (this.ContentType != null)
            {
                // The content type object is built inline from its Id and Name. Trimming the comma
                // before the inner closing brace keeps the nested object well-formed.
                json += JsonWriter.RawProperty("contentType", "{" + (JsonWriter.StringProperty("id", this.ContentType.Id) + JsonWriter.StringProperty("name", this.ContentType.Name)).TrimEnd(',') + "}");
            }
            
            if (PublishingState != null)
            {
                json += JsonWriter.CreatableProperty("publishingState", PublishingState);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        public string ToUpdateJson()
        {
            return ToUpdateJson(null);
        }

        public string ToUpdateJson(System.Collections.Generic.IList<string> propertyNames)
        {
            string json = "{";

            // Null is treated as an empty list, and an empty list selects every non-null property.
            if (propertyNames == null)
            {
                propertyNames = new System.Collections.Generic.List<string>();
            }

            // For example, with an empty list, Name = "Home" and Title null, only name is sent.
            // Passing the list {"title"} sends only title, even though it is null.
            if (propertyNames.Contains("name") || (propertyNames.Count == 0 & Name != null))
            {
                json += JsonWriter.UpdateStringProperty("name", Name);
            }

            if (propertyNames.Contains("description") || (propertyNames.Count == 0 & Description != null))
            {
                json += JsonWriter.UpdateStringProperty("description", Description);
            }

            if (propertyNames.Contains("title") || (propertyNames.Count == 0 & Title != null))
            {
                json += JsonWriter.UpdateStringProperty("title", Title);
            }

            if (propertyNames.Contains("pageLayout") || (propertyNames.Count == 0 & PageLayout != null))
            {
                json += JsonWriter.UpdateStringProperty("pageLayout", PageLayout);
            }

            // Naming contentType when ContentType is null still writes the property, passing null
            // as its raw value instead of an object.
            if (propertyNames.Contains("contentType") || (propertyNames.Count == 0 & this.ContentType != null))
            {
                json += JsonWriter.RawProperty("contentType", this.ContentType != null ? "{" + (JsonWriter.StringProperty("id", this.ContentType.Id) + JsonWriter.StringProperty("name", this.ContentType.Name)).TrimEnd(',') + "}" : null);
            }

            if (propertyNames.Contains("publishingState") || (propertyNames.Count == 0 & PublishingState != null))
            {
                json += JsonWriter.UpdatableProperty("publishingState", PublishingState);
            }

            json = json.TrimEnd(',');

            json += "}";

            return json;
        }

        /// <summary>
        /// Returns Name, which is null for a page that has none.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
}
