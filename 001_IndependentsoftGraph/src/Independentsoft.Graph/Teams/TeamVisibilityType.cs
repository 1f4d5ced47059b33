namespace Independentsoft.Graph.Teams
{
    public enum TeamVisibilityType
    {
        Private,
        Public
    }
}
