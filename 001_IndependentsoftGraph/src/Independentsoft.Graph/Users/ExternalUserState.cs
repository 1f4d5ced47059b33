namespace Independentsoft.Graph.Users
{
    public enum ExternalUserState
    {
        None,
        Accepted,
        PendingAcceptance
    }
}
