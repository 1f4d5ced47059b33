namespace Independentsoft.Graph.Mails
{
    public enum MessageActionFlag
    {
        Any,
        Call,
        DoNotForward,
        FollowUp,
        ForYourInformation,
        Forward,
        NoResponseNecessary,
        Read,
        Reply,
        ReplyToAll,
        Review,
        None
    }
}
