namespace Independentsoft.Graph
{
    public enum FlagStatus
    {
        Complete,
        Flagged,
        NotFlagged
    }
}
