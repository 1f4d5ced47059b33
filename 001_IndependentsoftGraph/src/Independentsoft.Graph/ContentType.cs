namespace Independentsoft.Graph
{
    public enum ContentType
    {
        Html,
        Text
    }
}
