namespace Independentsoft.Graph.Calendars
{
    public enum RecurrenceRangeType
    {
        EndDate,
        NoEnd,
        Numbered
    }
}
