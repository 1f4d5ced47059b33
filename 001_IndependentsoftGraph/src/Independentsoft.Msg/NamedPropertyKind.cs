namespace Independentsoft.Msg
{
    public enum NamedPropertyKind
    {
        Numeric,
        String
    }
}
