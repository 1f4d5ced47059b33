namespace Independentsoft.Graph
{
    public enum Sensitivity
    {
        None,
        Confidential,
        Normal,
        Personal,
        Private
    }
}
