/*
 * A generic list of directory entries that adds lookup by name, returning the first entry whose
 * Name equals the key exactly, or null.
 */
using System.Collections.Generic;

namespace Independentsoft.IO.StructuredStorage
{
    public class DirectoryEntryList : List<DirectoryEntry>
    {
        public DirectoryEntry this[string name]
        {
            get
            {
                for (int i = 0; i < Count; i++)
                {
                    DirectoryEntry item = this[i];

                    if (item.Name == name)
                    {
                        return item;
                    }
                }

                return null;
            }
        }
    }
}
