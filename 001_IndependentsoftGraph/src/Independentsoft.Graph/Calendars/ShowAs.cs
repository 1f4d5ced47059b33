namespace Independentsoft.Graph.Calendars
{
    public enum ShowAs
    {
        None,
        Busy,
        Free,
        OutOfOffice,
        Tentative,
        WorkingElsewhere
    }
}
