/*
 * Root entry of a structured storage tree, with the name "Root Entry" and the PropertyRoot type,
 * exposing its child entry list and a replaceable class identifier.
 */
namespace Independentsoft.IO.StructuredStorage
{
    public class RootDirectoryEntry : DirectoryEntry
    {
        /// <summary>
        /// Internal, so only this assembly can create a root.
        /// </summary>
        internal RootDirectoryEntry()
        {
            name = "Root Entry";
            type = DirectoryEntryType.PropertyRoot;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }

        public DirectoryEntryList DirectoryEntries
        {
            get
            {
                return directoryEntries;
            }
        }

        public byte[] ClassId
        {
            get
            {
                return classId;
            }
            set
            {
                classId = value;
            }
        }
    }
}
