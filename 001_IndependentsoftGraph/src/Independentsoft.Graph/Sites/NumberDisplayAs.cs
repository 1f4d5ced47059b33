namespace Independentsoft.Graph.Sites
{
    public enum NumberDisplayAs
    {
        Number,
        Percentage
    }
}
