/*
 * Lists the view types; default(ViewType) is Icons, value 0, not the member called Default.
 */
namespace Independentsoft.Graph.Files
{
    public enum ViewType
    {
        Icons,
        Details,
        Thumbnails,
        Default
    }
}
