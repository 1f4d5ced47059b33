namespace Independentsoft.Graph.Calendars
{
    public enum ResponseType
    {
        None,
        Accepted,
        Declined,
        NotResponded,
        Organizer,
        TentativelyAccepted
    }
}
