/*
 * Lists the rule processing states; On has value 0 and is the default, and None is last.
 */
namespace Independentsoft.Graph.Groups
{
    public enum MembershipRuleProcessingState
    {
        On,
        Paused,
        None
    }
}
