namespace Independentsoft.Graph
{
    public enum WebsiteType
    {
        Blog,
        Home,
        Other,
        Profile,
        Work
    }
}
