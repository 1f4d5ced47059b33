namespace Independentsoft.Graph.Calendars
{
    public enum FreeBusyStatus
    {
        Busy,
        Free,
        OutOfOffice,
        Tentative,
        Unknown,
        WorkingElsewhere
    }
}
