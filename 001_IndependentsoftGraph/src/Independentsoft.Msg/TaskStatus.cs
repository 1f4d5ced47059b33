namespace Independentsoft.Msg
{
    public enum TaskStatus
    {
        None,
        NotStarted,
        InProgress,
        Completed,
        WaitingOnOthers,
        Deferred
    }
}
