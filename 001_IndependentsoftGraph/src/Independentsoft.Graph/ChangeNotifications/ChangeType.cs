namespace Independentsoft.Graph.ChangeNotifications
{
    public enum ChangeType
    {
        Created,
        Deleted,
        Updated
    }
}
