namespace Independentsoft.Graph.Users
{
    public enum AutomaticRepliesStatus
    {
        AlwaysEnabled,
        Disabled,
        Scheduled
    }
}
