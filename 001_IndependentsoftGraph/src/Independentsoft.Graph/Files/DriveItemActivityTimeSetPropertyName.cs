/*
 * Holds the property-name strings for activity times; both strings end in "DateTime", not "Time".
 */
namespace Independentsoft.Graph.Files
{
    public static class DriveItemActivityTimeSetPropertyName
    {
        public const string ObservedTime = "observedDateTime";
        public const string RecordedTime = "recordedDateTime";
    }
}
