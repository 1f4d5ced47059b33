/*
 * Lists the visibility settings; Private has value 0 and is the default, and None comes last.
 */
namespace Independentsoft.Graph.Groups
{
    public enum GroupVisibility
    {
        Private,
        Public,
        HiddenMembership,
        None
    }
}
