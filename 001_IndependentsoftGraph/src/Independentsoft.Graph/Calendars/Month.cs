namespace Independentsoft.Graph.Calendars
{
    public enum Month
    {
        None,
        April,
        August,
        December,
        February,
        January,
        July,
        June,
        March,
        May,
        November,
        October,
        September
    }
}
