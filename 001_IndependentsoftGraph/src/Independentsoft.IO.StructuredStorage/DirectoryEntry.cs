/*
 * Abstract base for storage entries, holding the state they share: a name, an entry type, a byte
 * buffer, child entries and a 16-byte class identifier.
 */
namespace Independentsoft.IO.StructuredStorage
{
    public abstract class DirectoryEntry
    {
        protected DirectoryEntryList directoryEntries = new DirectoryEntryList();
        protected string name;
        protected DirectoryEntryType type;
        protected byte[] buffer;
        internal byte[] classId = new byte[16];

        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}
