/*
 * Kinds of directory entry; each value equals the type byte the helper maps it to.
 */
namespace Independentsoft.IO.StructuredStorage
{
    public enum DirectoryEntryType
    {
        Empty = 0,
        Storage = 1,
        Stream = 2,
        LockBytes = 3,
        PropertyStorage = 4,
        PropertyRoot = 5
    }
}
