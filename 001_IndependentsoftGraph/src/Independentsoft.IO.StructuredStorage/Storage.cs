/*
 * A directory entry of Storage type that exposes its child entries; the named constructor chains
 * to this() so the type is set first.
 */
namespace Independentsoft.IO.StructuredStorage
{
    public class Storage : DirectoryEntry
    {
        public Storage()
        {
            type = DirectoryEntryType.Storage;
        }

        public Storage(string name) : this()
        {
            this.name = name;
        }

        public DirectoryEntryList DirectoryEntries
        {
            get
            {
                return directoryEntries;
            }
        }
    }
}
