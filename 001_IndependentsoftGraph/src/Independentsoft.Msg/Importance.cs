namespace Independentsoft.Msg
{
    public enum Importance
    {
        None,
        Normal,
        High,
        Low
    }
}
