namespace Independentsoft.Msg
{
    public enum MeetingStatus
    {
        None,
        NonMeeting,
        Meeting,
        Received,
        CanceledOrganizer,
        Canceled
    }
}
