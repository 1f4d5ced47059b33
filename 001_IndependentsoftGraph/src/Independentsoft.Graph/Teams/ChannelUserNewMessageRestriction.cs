namespace Independentsoft.Graph.Teams
{
    public enum ChannelUserNewMessageRestriction
    {
        Everyone,
        EveryoneExceptGuests,
        Moderators,
        UnknownFutureValue
    }
}
