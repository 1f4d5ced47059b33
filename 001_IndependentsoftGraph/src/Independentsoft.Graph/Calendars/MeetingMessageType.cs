namespace Independentsoft.Graph.Calendars
{
    public enum MeetingMessageType
    {
        None,
        MeetingAccepted,
        MeetingCancelled,
        MeetingDeclined,
        MeetingRequest,
        MeetingTentativelyAccepted
    }
}
