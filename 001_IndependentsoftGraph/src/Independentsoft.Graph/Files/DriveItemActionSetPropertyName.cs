/*
 * Holds the property-name strings for a drive item's set of actions, one for each kind from
 * comment to version. Each string is the member name in lower case.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemActionSetPropertyName
    {
        public const string Comment = "comment";
        public const string Create = "create";
        public const string Delete = "delete";
        public const string Edit = "edit";
        public const string Mention = "mention";
        public const string Move = "move";
        public const string Rename = "rename";
        public const string Restore = "restore";
        public const string Share = "share";
        public const string Version = "version";
    }
}
