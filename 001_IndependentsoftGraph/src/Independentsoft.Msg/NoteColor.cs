namespace Independentsoft.Msg
{
    public enum NoteColor
    {
        None,
        Blue,
        Green,
        Pink,
        Yellow,
        White
    }
}
