namespace Independentsoft.Graph.Users
{
    public enum LicenseAssignmentFailureError
    {
        CountViolation,
        DependencyViolation,
        MutuallyExclusiveViolation,
        Others,
        ProhibitedInUsageLocationViolation,
        UniquenessViolation
    }
}
