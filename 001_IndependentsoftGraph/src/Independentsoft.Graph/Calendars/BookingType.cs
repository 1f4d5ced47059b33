namespace Independentsoft.Graph.Calendars
{
    public enum BookingType
    {
        None,
        Reserved,
        Standard
    }
}
