namespace Independentsoft.Graph.ChangeNotifications
{
    public enum LifecycleEventType
    {
        None,
        Missed,
        ReauthorizationRequired,
        SubscriptionRemoved
    }
}
