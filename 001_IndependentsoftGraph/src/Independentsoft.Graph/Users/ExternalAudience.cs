namespace Independentsoft.Graph.Users
{
    public enum ExternalAudience
    {
        None,
        All,
        ContactsOnly
    }
}
