/*
 * Lists the sort directions; Ascending has value 0, so it is the default.
 */
namespace Independentsoft.Graph.Files
{
    public enum SortOrder
    {
        Ascending,
        Descending
    }
}
