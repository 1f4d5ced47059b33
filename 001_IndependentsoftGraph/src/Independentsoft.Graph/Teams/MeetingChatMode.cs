namespace Independentsoft.Graph.Teams
{
    public enum MeetingChatMode
    {
        Disabled,
        Enabled,
        Limited,
        UnknownFutureValue
    }
}
