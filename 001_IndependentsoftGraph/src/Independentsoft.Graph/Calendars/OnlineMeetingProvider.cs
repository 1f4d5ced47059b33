namespace Independentsoft.Graph.Calendars
{
    public enum OnlineMeetingProvider
    {
        SkypeForBusiness,
        SkypeForConsumer,
        TeamsForBusiness,
        Unknown
    }
}
