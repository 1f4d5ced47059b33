namespace Independentsoft.Graph.Calendars
{
    public enum EventType
    {
        Exception,
        Occurrence,
        SeriesMaster,
        SingleInstance
    }
}
