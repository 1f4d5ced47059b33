/*
 * Lists the permission levels; Read has value 0 and is therefore the default.
 */
namespace Independentsoft.Graph.Files
{
    public enum PermissionType
    {
        Read,
        Write,
        Owner
    }
}
