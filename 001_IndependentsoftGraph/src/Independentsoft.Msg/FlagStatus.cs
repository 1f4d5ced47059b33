namespace Independentsoft.Msg
{
    public enum FlagStatus
    {
        None,
        Complete,
        Marked
    }
}
