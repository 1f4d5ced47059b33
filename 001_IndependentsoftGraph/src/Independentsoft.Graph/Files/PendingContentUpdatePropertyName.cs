/*
 * Holds the property-name string for when a content update was queued; it ends in "DateTime".
 */
namespace Independentsoft.Graph.Files
{
    public static class PendingContentUpdatePropertyName
    {
        public const string QueuedTime = "queuedDateTime";
    }
}
