/*
 * Lists the invitation roles; Read has value 0 and is the default, and Write is 1.
 */
namespace Independentsoft.Graph.Files
{
    public enum SharingInvitationRole
    {
        Read,
        Write
    }
}
