namespace Independentsoft.Graph.Teams
{
    public enum OnlineMeetingRole
    {
        Attendee,
        Coorganizer,
        Presenter,
        Producer,
        UnknownFutureValue
    }
}
