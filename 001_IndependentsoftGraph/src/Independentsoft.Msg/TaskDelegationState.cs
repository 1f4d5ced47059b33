namespace Independentsoft.Msg
{
    public enum TaskDelegationState
    {
        None,
        Owned,
        OwnNew,
        Accepted,
        Declined,
        NoMatch
    }
}
