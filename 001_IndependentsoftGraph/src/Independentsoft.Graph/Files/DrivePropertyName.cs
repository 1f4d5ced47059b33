/*
 * Holds the property-name strings for a drive, covering its identity, audit fields, owner, quota
 * and links.
 */
namespace Independentsoft.Graph.Files
{
    public static class DrivePropertyName
    {
        public const string Id = "id";
        public const string CreatedBy = "createdBy";
        public const string CreatedTime = "createdDateTime";
        public const string Description = "description";
        /// <summary>
        /// Type is stored as "driveType", the only member here whose string adds a prefix.
        /// </summary>
        public const string Type = "driveType";
        public const string LastModifiedBy = "lastModifiedBy";
        public const string LastModifiedTime = "lastModifiedDateTime";
        public const string Name = "name";
        public const string Owner = "owner";
        public const string Quota = "quota";
        /// <summary>
        /// Here the member is spelled SharepointIds, while DriveItemPropertyName spells it
        /// SharePointIds; both map to "sharepointIds".
        /// </summary>
        public const string SharepointIds = "sharepointIds";
        public const string WebUrl = "webUrl";
    }
}
