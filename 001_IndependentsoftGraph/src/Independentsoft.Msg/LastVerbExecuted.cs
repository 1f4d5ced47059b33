namespace Independentsoft.Msg
{
    public enum LastVerbExecuted
    {
        None,
        ReplyToSender,
        ReplyToAll,
        Forward
    }
}
