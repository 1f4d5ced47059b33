/*
 * Lists the link scopes; Organization has value 0 and is the default, and None is 4.
 */
namespace Independentsoft.Graph.Files
{
    public enum SharingLinkScope
    {
        Organization,
        Anonymous,
        ExistingAccess,
        Users,
        None
    }
}
