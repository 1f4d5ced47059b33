/*
 * Keeps an ordered list of DirectoryEntry objects on top of a non-generic ArrayList and exposes it
 * through ICollection. The single-entry Add is the only entry point that checks names: it rejects
 * nulls and any name already present. The bulk Add overloads, Insert and the int indexer setter
 * write straight to the list. Lookups by name scan from the front, and Sort orders entries with
 * the comparison that CompoundFile.Compare supplies.
 */
using System;
using System.Collections;

namespace Independentsoft.IO.StructuredStorage
{
    public class DirectoryEntryCollection : ICollection
    {
        private ArrayList directoryEntries = new ArrayList();

        public DirectoryEntryCollection()
        {
        }

        /// <summary>
        /// Returns the index the entry lands at, which is the old Count: with three entries, the
        /// new one gets 3.
        /// </summary>
        public int Add(DirectoryEntry directoryEntry)
        {
            if (directoryEntry == null)
            {
                throw new ArgumentNullException("DirectoryEntry");
            }

            if (directoryEntry.Name == null)
            {
                throw new ArgumentNullException("name");
            }

            // Names are compared with string equality, so "Root" and "root" are treated as
            // different names.
            for(int i = 0; i < directoryEntries.Count; i++)
            {
                if (((DirectoryEntry)directoryEntries[i]).Name == directoryEntry.Name)
                {
                    throw new ArgumentException("A storage or stream with that name already exists.");
                }
            }

            return directoryEntries.Add(directoryEntry);
        }

        /// <summary>
        /// Appends every element in array order, without the null and duplicate-name checks of the
        /// single-entry Add.
        /// </summary>
        public void Add(DirectoryEntry[] directoryEntry)
        {
            for (int i = 0; i < directoryEntry.Length; i++)
            {
                directoryEntries.Add(directoryEntry[i]);
            }
        }

        /// <summary>
        /// Walks the other collection by int index and appends each entry as is, with no name
        /// checks.
        /// </summary>
        public void Add(DirectoryEntryCollection collection)
        {
            for (int i = 0; i < collection.Count; i++)
            {
                directoryEntries.Add(collection[i]);
            }
        }
     
        public void Insert(int index, DirectoryEntry directoryEntry)
        {
            directoryEntries.Insert(index, directoryEntry);
        }

        /// <summary>
        /// Returns the first entry whose Name equals the argument, scanning from index 0. It
        /// returns null when nothing matches, so callers must test the result.
        /// </summary>
        public DirectoryEntry this[string name]
        {
            get
            {
                for (int i = 0; i < directoryEntries.Count; i++)
                {
                    DirectoryEntry item = (DirectoryEntry)directoryEntries[i];

                    if (item.Name == name)
                    {
                        return item;
                    }
                }
               
                return null;
            }
        }

        public DirectoryEntry this[int index]
        {
            get
            {
                return (DirectoryEntry)directoryEntries[index];
            }
            set
            {
                directoryEntries[index] = value;
            }
        }

        public void Remove(DirectoryEntry directoryEntry)
        {
            directoryEntries.Remove(directoryEntry);
        }

        public void RemoveAt(int index)
        {
            directoryEntries.RemoveAt(index);
        }

        public void RemoveRange(int index, int count)
        {
            directoryEntries.RemoveRange(index, count);
        }

        public void Clear()
        {
            directoryEntries.Clear();
        }

        public bool Contains(DirectoryEntry directoryEntry)
        {
            return directoryEntries.Contains(directoryEntry);
        }

        public int IndexOf(DirectoryEntry directoryEntry)
        {
            return directoryEntries.IndexOf(directoryEntry);
        }

        public IEnumerator GetEnumerator()
        {
            return (IEnumerator)directoryEntries.GetEnumerator();
        }

        public int Count
        {
            get
            {
                return directoryEntries.Count;
            }
        }

        public int Capacity
        {
            get
            {
                return directoryEntries.Capacity;
            }
            set
            {
                directoryEntries.Capacity = value;
            }
        }

        public void TrimToSize()
        {
            directoryEntries.TrimToSize();
        }
        
        public void CopyTo(Array array, int index)
        {
            directoryEntries.CopyTo(array, index);   
        }
        
        /// <summary>
        /// Casting to ICollection dispatches to CopyTo(Array, int) above, so both overloads share
        /// one copy path.
        /// </summary>
        public void CopyTo(DirectoryEntry[] array, int index)
        {
            ((ICollection)this).CopyTo(array, index);
        }
        
        public DirectoryEntry[] ToArray()
        {
            return (DirectoryEntry[])directoryEntries.ToArray(typeof(DirectoryEntry));
        }

        public override string ToString()
        {
            return "DirectoryEntryCollection";
        }

        /// <summary>
        /// Reports false and hands out the instance itself as SyncRoot, so callers that share the
        /// collection across threads must lock it themselves.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Comparer&lt;DirectoryEntry&gt;.Create wraps the comparison delegate in a comparer that
        /// also implements the non-generic IComparer that ArrayList.Sort needs.
        /// </summary>
        public void Sort()
        {
            directoryEntries.Sort(System.Collections.Generic.Comparer<DirectoryEntry>.Create(CompoundFile.Compare));
        }
    }
}
