/*
 * Lists the job states; NotStarted has value 0, so an unset field reads as NotStarted.
 */
namespace Independentsoft.Graph.Files
{
    public enum JobStatus
    {
        NotStarted,
        InProgress,
        Completed,
        Updating,
        Failed,
        DeletePending,
        DeleteFailed,
        Waiting
    }
}
