/*
 * Lists the storage space states; Normal has value 0 and is the default, and Exceeded is 3.
 */
namespace Independentsoft.Graph.Files
{
    public enum StorageSpaceState
    {
        Normal,
        Nearing,
        Critical,
        Exceeded
    }
}
