/*
 * Lists the conflict behaviours; Replace has value 0, so it is what an unset field holds.
 */
namespace Independentsoft.Graph.Files
{
    public enum ConflictBehavior
    {
        Replace,
        Rename,
        Fail
    }
}
