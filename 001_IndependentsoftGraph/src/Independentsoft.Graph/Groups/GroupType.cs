/*
 * Lists the group types; Unified has value 0 and is the default, and DynamicMembership is 1.
 */
namespace Independentsoft.Graph.Groups
{
    public enum GroupType
    {
        Unified,
        DynamicMembership
    }
}
