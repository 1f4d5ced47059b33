namespace Independentsoft.Graph.Users
{
    public enum AssignmentState
    {
        Active,
        ActiveWithError,
        Disabled,
        Error
    }
}
