/*
 * Lists the license processing states; QueuedForProcessing has value 0 and is the default, and
 * None is last.
 */
namespace Independentsoft.Graph.Groups
{
    public enum LicenseProcessingState
    {
        QueuedForProcessing,
        ProcessingInProgress,
        ProcessingComplete,
        None
    }
}
