namespace Independentsoft.Graph.Teams
{
    public enum ChannelReplyRestriction
    {
        AuthorAndModerators,
        Everyone,
        UnknownFutureValue
    }
}
