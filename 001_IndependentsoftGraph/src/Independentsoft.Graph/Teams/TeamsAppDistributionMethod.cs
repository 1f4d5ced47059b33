namespace Independentsoft.Graph.Teams
{
    public enum TeamsAppDistributionMethod
    {
        Organization,
        Sideloaded,
        Store
    }
}
