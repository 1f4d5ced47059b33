namespace Independentsoft.Graph.Teams
{
    public enum ChannelMembershipType
    {
        Private,
        Standard,
        UnknownFutureValue
    }
}
