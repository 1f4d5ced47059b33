namespace Independentsoft.IO.StructuredStorage
{
    public abstract class DirectoryEntry
    {
        protected DirectoryEntryList directoryEntries;
        protected string name;
        protected DirectoryEntryType type;
        protected byte[] buffer;

        public string Name
        {
            get
            {
                return name;
            }
        }
    }
}
