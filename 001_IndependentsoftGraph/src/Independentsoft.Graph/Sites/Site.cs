/*
 * Holds a read-only snapshot of a site as parsed from JSON. Every field is readonly and set only
 * in the internal constructor. Instances made with the public constructor therefore keep default
 * values: null strings and objects, default DateTime and false IsRoot. The nested sharepointIds
 * and siteCollection objects are wrapped in their own types only when present.
 */
using System;

namespace Independentsoft.Graph.Sites
{
	public class Site
	{
        private readonly string id;
        private readonly DateTime createdTime;
        private readonly string description;
        private readonly string eTag;
        private readonly string displayName;
        private readonly DateTime lastModifiedTime;
        private readonly string name;
        private readonly bool isRoot;
        private readonly SharePointIds sharePointIds;
        private readonly SiteCollection siteCollection;
        private readonly string webUrl;

        public string Id { get { return id; } }
        public DateTime CreatedTime { get { return createdTime; } }
        public string Description { get { return description; } }
        public string ETag { get { return eTag; } }
        public string DisplayName { get { return displayName; } }
        public DateTime LastModifiedTime { get { return lastModifiedTime; } }
        public string Name { get { return name; } }
        public bool IsRoot { get { return isRoot; } }
        public SharePointIds SharePointIds { get { return sharePointIds; } }
        public SiteCollection SiteCollection { get { return siteCollection; } }
        public string WebUrl { get { return webUrl; } }

        public Site()
        {
        }

        internal Site(Independentsoft.Json.Parser.JsonObject value)
        {
            id = value.GetStringValue("id");
            createdTime = value.GetDateTimeValue("createdDateTime");
            description = value.GetStringValue("description");
            eTag = value.GetStringValue("eTag");
            displayName = value.GetStringValue("displayName");
            lastModifiedTime = value.GetDateTimeValue("lastModifiedDateTime");
            name = value.GetStringValue("name");

            // IsRoot depends only on whether a root object is present; its contents are not read.
            if (value.GetObjectValue("root") != null)
            {
                isRoot = true;
            }

            // When the key is absent the nested wrapper stays null, so callers must check
            // SharePointIds and SiteCollection before use.
            Independentsoft.Json.Parser.JsonObject sharepointIds = value.GetObjectValue("sharepointIds");

            if(sharepointIds != null)
            {
                this.sharePointIds = new SharePointIds(sharepointIds);
            }

            Independentsoft.Json.Parser.JsonObject siteCollection = value.GetObjectValue("siteCollection");

            if (siteCollection != null)
            {
                this.siteCollection = new SiteCollection(siteCollection);
            }

            webUrl = value.GetStringValue("webUrl");
        }

        /// <summary>
        /// Returns the display name, which may be null, for example for a site built with the
        /// public constructor.
        /// </summary>
        public override string ToString()
        {
            return displayName;
        }
    }
}
