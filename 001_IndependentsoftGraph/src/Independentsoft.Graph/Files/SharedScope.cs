/*
 * Lists the sharing scopes; Anonymous has value 0 and is the default, and None comes last.
 */
namespace Independentsoft.Graph.Files
{
    public enum SharedScope
    {
        Anonymous,
        Organization,
        Users,
        None
    }
}
