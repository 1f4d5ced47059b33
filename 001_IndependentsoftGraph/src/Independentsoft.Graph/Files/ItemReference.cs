/*
 * Points to an item in a drive by drive id, drive type, item id, name, path, share id and
 * SharePoint ids. The internal constructor fills it from JSON, and ToUpdateJson writes a small
 * JSON object back out for update requests. All properties are settable, so a caller can also
 * build one by hand.
 */
namespace Independentsoft.Graph.Files
{
    using System;

    public class ItemReference
    {
        private string driveId;
        /// <summary>
        /// Defaults to Business; the JSON constructor overwrites it only when "driveType" is
        /// present.
        /// </summary>
        private DriveType driveType = DriveType.Business;
        private string id;
        private string name;
        private string path;
        private string shareId;
        private SharePointIds sharePointIds;

        public string DriveId
        {
            get { return driveId; }
            set { driveId = value; }
        }

        public DriveType DriveType
        {
            get { return driveType; }
            set { driveType = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Path
        {
            get { return path; }
            set { path = value; }
        }

        public string ShareId
        {
            get { return shareId; }
            set { shareId = value; }
        }

        public SharePointIds SharePointIds
        {
            get { return sharePointIds; }
            set { sharePointIds = value; }
        }

        public ItemReference()
        {
        }

        internal ItemReference(Json.Parser.JsonObject jsonObject)
        {
            this.DriveId = jsonObject.GetStringValue("driveId");

            string driveTypeValue = jsonObject.GetStringValue("driveType");

            if (driveTypeValue != null)
            {
                this.DriveType = EnumStrings.ParseDriveType(driveTypeValue);
            }

            this.Id = jsonObject.GetStringValue("id");
            this.Name = jsonObject.GetStringValue("name");
            this.Path = jsonObject.GetStringValue("path");
            this.ShareId = jsonObject.GetStringValue("shareId");

            // The JSON key is read as "sharepointIds" with a lowercase p, and SharePointIds stays
            // null when no object is found under it.
            Json.Parser.JsonObject sharePointIdsValue = jsonObject.GetObjectValue("sharepointIds");

            if (sharePointIdsValue != null)
            {
                this.SharePointIds = new SharePointIds(sharePointIdsValue);
            }
        }

        /// <summary>
        /// Only driveId and id are written; name, path, shareId, driveType and SharePointIds are
        /// left out even when set. Each present pair gets a trailing comma, which TrimEnd removes
        /// before the closing brace. For example, driveId "d1" with id null gives {"driveId":"d1"},
        /// and both null gives {}. Values are concatenated as they are, without escaping.
        /// </summary>
        internal string ToUpdateJson()
        {
            string json = "{";

            if (driveId != null)
            {
                json += "\"driveId\":\"" + driveId + "\",";
            }

            if (id != null)
            {
                json += "\"id\":\"" + id + "\",";
            }

            json = json.TrimEnd(new char[] { ',' });

            json += "}";

            return json;
        }

        public override string ToString()
        {
            return name;
        }
    }
}
