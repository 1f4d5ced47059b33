/*
 * Lists the link types; View has value 0, so an unset field reads as View.
 */
namespace Independentsoft.Graph.Files
{
    public enum SharingLinkType
    {
        View,
        Edit,
        Embed
    }
}
