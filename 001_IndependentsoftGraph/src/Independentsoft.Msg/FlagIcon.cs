namespace Independentsoft.Msg
{
    public enum FlagIcon
    {
        None,
        Purple,
        Orange,
        Green,
        Yellow,
        Blue,
        Red
    }
}
