namespace Independentsoft.Msg
{
    public enum ResponseStatus
    {
        None,
        Organized,
        Tentative,
        Accepted,
        Declined,
        NotResponded
    }
}
