/*
 * Lists the formats; DateOnly has value 0 and is the default, and None comes last.
 */
namespace Independentsoft.Graph.Sites
{
    public enum DateTimeFormat
    {
        DateOnly,
        DateTime,
        None
    }
}
