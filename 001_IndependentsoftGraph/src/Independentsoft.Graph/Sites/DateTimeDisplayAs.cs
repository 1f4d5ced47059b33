/*
 * Lists the display styles; default(DateTimeDisplayAs) is Friendly, value 0, not the member called
 * Default.
 */
namespace Independentsoft.Graph.Sites
{
    public enum DateTimeDisplayAs
    {
        Friendly,
        Standard,
        Default
    }
}
