namespace Independentsoft.Graph.Calendars
{
    public enum AvailabilityView
    {
        Busy,
        Free,
        OutOfOffice,
        Tentative,
        WorkingElsewhere
    }
}
