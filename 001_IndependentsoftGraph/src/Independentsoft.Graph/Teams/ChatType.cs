namespace Independentsoft.Graph.Teams
{
    public enum ChatType
    {
        Group,
        Meeting,
        OneOnOne,
        UnknownFutureValue
    }
}
