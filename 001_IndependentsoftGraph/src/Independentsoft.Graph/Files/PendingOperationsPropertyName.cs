/*
 * Holds the single property-name string for a pending content update.
 */
namespace Independentsoft.Graph.Files
{
    public static class PendingOperationsPropertyName
    {
        public const string PendingContentUpdate = "pendingContentUpdate";
    }
}
