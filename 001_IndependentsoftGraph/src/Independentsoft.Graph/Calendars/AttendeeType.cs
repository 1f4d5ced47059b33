namespace Independentsoft.Graph.Calendars
{
    public enum AttendeeType
    {
        Optional,
        Required,
        Resource
    }
}
