namespace Independentsoft.Graph.Teams
{
    public enum OnlineMeetingPresenters
    {
        Everyone,
        Organization,
        Organizer,
        RoleIsPresenter,
        UnknownFutureValue
    }
}
