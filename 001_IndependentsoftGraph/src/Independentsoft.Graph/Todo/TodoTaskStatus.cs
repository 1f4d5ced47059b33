namespace Independentsoft.Graph.Todo
{
    public enum TodoTaskStatus
    {
        None,
        Completed,
        Deferred,
        InProgress,
        NotStarted,
        WaitingOnOthers
    }
}
