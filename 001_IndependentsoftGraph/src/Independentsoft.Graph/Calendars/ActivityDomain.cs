namespace Independentsoft.Graph.Calendars
{
    public enum ActivityDomain
    {
        Personal,
        Unrestricted,
        Work
    }
}
