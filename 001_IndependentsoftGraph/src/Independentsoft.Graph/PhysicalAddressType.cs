namespace Independentsoft.Graph
{
    public enum PhysicalAddressType
    {
        None,
        Business,
        Home,
        Other
    }
}
