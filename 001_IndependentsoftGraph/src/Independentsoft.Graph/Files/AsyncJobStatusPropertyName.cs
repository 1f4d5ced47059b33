/*
 * Holds the property-name strings for an asynchronous job status; each string is its member name
 * with the first letter lowered.
 */
namespace Independentsoft.Graph.Files
{
    public static class AsyncJobStatusPropertyName
    {
        public const string PercentageComplete = "percentageComplete";
        public const string Status = "status";
        public const string Operation = "operation";
        public const string ResourceId = "resourceId";
    }
}
