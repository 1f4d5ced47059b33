/*
 * Lists the output types; Boolean has value 0 and is the default, and Text is 4.
 */
namespace Independentsoft.Graph.Sites
{
    public enum CalculatedColumnOutputType
    {
        Boolean,
        Currency,
        DateTime,
        Number,
        Text
    }
}
