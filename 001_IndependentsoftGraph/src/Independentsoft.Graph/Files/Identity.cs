namespace Independentsoft.Graph.Files
{
    public class Identity
    {
        private readonly string id;
        private readonly string displayName;
        private readonly string tenantId;
        private readonly ThumbnailSet thumbnails;

        public string Id
        {
            get { return id; }
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public string TenantId
        {
            get { return tenantId; }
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
