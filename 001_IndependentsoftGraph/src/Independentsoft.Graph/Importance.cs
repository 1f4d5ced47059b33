namespace Independentsoft.Graph
{
    public enum Importance
    {
        None,
        High,
        Low,
        Normal
    }
}
