/*
 * Holds the property-name strings for a drive item activity: id, access, action, actor, the drive
 * and list items, location and times.
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemActivityPropertyName
    {
        public const string Id = "id";
        public const string Access = "access";
        public const string Action = "action";
        public const string Actor = "actor";
        public const string DriveItem = "driveItem";
        public const string ListItem = "listItem";
        public const string Location = "location";
        public const string Times = "times";
    }
}
