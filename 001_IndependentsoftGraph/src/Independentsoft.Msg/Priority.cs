namespace Independentsoft.Msg
{
    public enum Priority
    {
        None,
        Low,
        High,
        Normal
    }
}
