/*
 * Represents one party, with an id, a display name and a tenant id, read from a JSON object. The
 * JSON constructor fills the fields, while the public constructor leaves them null for callers to
 * set. ThumbnailSet can only come from JSON.
 */
namespace Independentsoft.Graph.Files
{
    public class Identity
    {
        private string id;
        private string displayName;
        private string tenantId;
        /// <summary>
        /// Readonly and without a setter, so it is non-null only when the JSON held a "thumbnails"
        /// object.
        /// </summary>
        private readonly ThumbnailSet thumbnails;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }

        public string TenantId
        {
            get { return tenantId; }
            set { tenantId = value; }
        }

        public ThumbnailSet Thumbnails
        {
            get { return thumbnails; }
        }

        public Identity()
        {
        }

        internal Identity(Json.Parser.JsonObject jsonObject)
        {
            id = jsonObject.GetStringValue("id");
            displayName = jsonObject.GetStringValue("displayName");
            tenantId = jsonObject.GetStringValue("tenantId");

            Json.Parser.JsonObject thumbnailsValue = jsonObject.GetObjectValue("thumbnails");

            if (thumbnailsValue != null)
            {
                this.thumbnails = new ThumbnailSet(thumbnailsValue);
            }
        }

        public override string ToString()
        {
            return displayName;
        }
    }
}
