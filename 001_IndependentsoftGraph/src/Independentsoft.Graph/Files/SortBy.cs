/*
 * Lists the sort fields; default(SortBy) is Name, value 0, not the member called Default, value 6.
 */
namespace Independentsoft.Graph.Files
{
    public enum SortBy
    {
        Name,
        Type,
        Size,
        CreatedTime,
        LastModifiedTime,
        Sequence,
        Default
    }
}
