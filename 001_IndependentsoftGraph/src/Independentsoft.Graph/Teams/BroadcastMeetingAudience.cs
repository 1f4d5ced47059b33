namespace Independentsoft.Graph.Teams
{
    public enum BroadcastMeetingAudience
    {
        Everyone,
        Organization,
        RoleIsAttendee,
        UnknownFutureValue
    }
}
