namespace Independentsoft.Msg
{
    public enum TaskOwnership
    {
        None,
        New,
        Delegated,
        Own
    }
}
