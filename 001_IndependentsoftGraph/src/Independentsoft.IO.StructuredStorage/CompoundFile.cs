using System;
using System.Collections.Generic;
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
    public class CompoundFile
    {
        private const uint NoStream = 0xFFFFFFFF;
        private const int DirectoryEntrySize = 128;

        private StructuredStorageHeader header = new StructuredStorageHeader();
        private RootDirectoryEntry root = new RootDirectoryEntry();

        public CompoundFile()
        {
        }

        public CompoundFile(System.IO.Stream stream)
        {
            Open(stream);
        }

        private void Open(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            MemoryStream memoryStream = new MemoryStream();
            stream.CopyTo(memoryStream);
            byte[] file = memoryStream.ToArray();

            if (file.Length < StructuredStorageConstants.HeaderSize)
            {
                throw new InvalidFileFormatException("File is not compound storage document.");
            }

            header = new StructuredStorageHeader(new BinaryReader(new MemoryStream(file)));

            int sectorSize = header.SectorSize;
            int idsPerSector = sectorSize / 4;
            uint sectorCount = (uint)((file.Length + sectorSize - 1) / sectorSize);

            List<uint> fatSectors = new List<uint>();

            for (int i = 0; i < StructuredStorageConstants.HeaderMaximumSectorIdCount && fatSectors.Count < header.FatSectorsCount; i++)
            {
                fatSectors.Add(header.SectorIds[i]);
            }

            uint difatSector = header.FirstDifatSectorId;

            for (uint i = 0; i < header.DifatSectorsCount && difatSector < sectorCount; i++)
            {
                long offset = SectorOffset(difatSector, sectorSize);

                for (int j = 0; j < idsPerSector - 1 && fatSectors.Count < header.FatSectorsCount; j++)
                {
                    fatSectors.Add(BitConverter.ToUInt32(file, (int)offset + j * 4));
                }

                difatSector = BitConverter.ToUInt32(file, (int)offset + (idsPerSector - 1) * 4);
            }

            uint[] fat = new uint[fatSectors.Count * idsPerSector];

            for (int i = 0; i < fatSectors.Count; i++)
            {
                if (fatSectors[i] >= sectorCount)
                {
                    throw new InvalidFileFormatException("FAT sector is outside of the file.");
                }

                long offset = SectorOffset(fatSectors[i], sectorSize);

                for (int j = 0; j < idsPerSector && offset + j * 4 + 4 <= file.Length; j++)
                {
                    fat[i * idsPerSector + j] = BitConverter.ToUInt32(file, (int)offset + j * 4);
                }
            }

            byte[] directory = ReadChain(file, fat, header.FirstDirectorySectorId, sectorSize, -1);
            int entryCount = directory.Length / DirectoryEntrySize;

            if (entryCount == 0)
            {
                throw new InvalidFileFormatException("Compound file has no root entry.");
            }

            byte[] miniFatBuffer = ReadChain(file, fat, header.FirstMiniFatSectorId, sectorSize, -1);
            uint[] miniFat = new uint[miniFatBuffer.Length / 4];

            for (int i = 0; i < miniFat.Length; i++)
            {
                miniFat[i] = BitConverter.ToUInt32(miniFatBuffer, i * 4);
            }

            uint rootStart = BitConverter.ToUInt32(directory, 116);
            long rootSize = ReadSize(directory, 0);
            byte[] miniStream = ReadChain(file, fat, rootStart, sectorSize, rootSize);

            root = new RootDirectoryEntry();
            root.classId = ReadClassId(directory, 0);

            bool[] visited = new bool[entryCount];
            visited[0] = true;

            ReadChildren(root.DirectoryEntries, BitConverter.ToUInt32(directory, 76), directory, entryCount, visited, file, fat, miniFat, miniStream, sectorSize);
        }

        private void ReadChildren(DirectoryEntryList list, uint id, byte[] directory, int entryCount, bool[] visited, byte[] file, uint[] fat, uint[] miniFat, byte[] miniStream, int sectorSize)
        {
            if (id == NoStream || id >= entryCount || visited[id])
            {
                return;
            }

            visited[id] = true;
            int offset = (int)id * DirectoryEntrySize;

            ReadChildren(list, BitConverter.ToUInt32(directory, offset + 68), directory, entryCount, visited, file, fat, miniFat, miniStream, sectorSize);

            int nameLength = BitConverter.ToUInt16(directory, offset + 64);
            string name = nameLength >= 2 ? System.Text.Encoding.Unicode.GetString(directory, offset, Math.Min(nameLength, 64) - 2) : string.Empty;
            DirectoryEntryType type = StructuredStorageDocumentHelper.GetDirectoryEntryTypeFromByte(directory[offset + 66]);

            if (type == DirectoryEntryType.Storage)
            {
                Storage storage = new Storage(name);
                storage.classId = ReadClassId(directory, offset);
                list.Add(storage);

                ReadChildren(storage.DirectoryEntries, BitConverter.ToUInt32(directory, offset + 76), directory, entryCount, visited, file, fat, miniFat, miniStream, sectorSize);
            }
            else if (type == DirectoryEntryType.Stream)
            {
                uint start = BitConverter.ToUInt32(directory, offset + 116);
                long size = ReadSize(directory, offset);
                byte[] data;

                if (size < header.MiniStreamCutoffSize)
                {
                    data = ReadMiniChain(miniStream, miniFat, start, size);
                }
                else
                {
                    data = ReadChain(file, fat, start, sectorSize, size);
                }

                list.Add(new Stream(name, data));
            }

            ReadChildren(list, BitConverter.ToUInt32(directory, offset + 72), directory, entryCount, visited, file, fat, miniFat, miniStream, sectorSize);
        }

        private long ReadSize(byte[] directory, int offset)
        {
            if (header.Revision == 3)
            {
                return BitConverter.ToUInt32(directory, offset + 120);
            }

            return BitConverter.ToInt64(directory, offset + 120);
        }

        private static byte[] ReadClassId(byte[] directory, int offset)
        {
            byte[] classId = new byte[16];
            Array.Copy(directory, offset + 80, classId, 0, 16);
            return classId;
        }

        private static long SectorOffset(uint sector, int sectorSize)
        {
            return ((long)sector + 1) * sectorSize;
        }

        private static byte[] ReadChain(byte[] file, uint[] fat, uint start, int sectorSize, long size)
        {
            MemoryStream output = new MemoryStream();
            uint sector = start;
            int count = 0;

            while (sector < fat.Length && count <= fat.Length && (size < 0 || output.Length < size))
            {
                long offset = SectorOffset(sector, sectorSize);

                if (offset >= file.Length)
                {
                    break;
                }

                output.Write(file, (int)offset, (int)Math.Min(sectorSize, file.Length - offset));
                sector = fat[sector];
                count++;
            }

            if (size >= 0 && output.Length > size)
            {
                output.SetLength(size);
            }

            return output.ToArray();
        }

        private byte[] ReadMiniChain(byte[] miniStream, uint[] miniFat, uint start, long size)
        {
            int miniSectorSize = header.MiniSectorSize;
            MemoryStream output = new MemoryStream();
            uint sector = start;
            int count = 0;

            while (sector < miniFat.Length && count <= miniFat.Length && output.Length < size)
            {
                long offset = (long)sector * miniSectorSize;

                if (offset >= miniStream.Length)
                {
                    break;
                }

                output.Write(miniStream, (int)offset, (int)Math.Min(miniSectorSize, miniStream.Length - offset));
                sector = miniFat[sector];
                count++;
            }

            if (output.Length > size)
            {
                output.SetLength(size);
            }

            return output.ToArray();
        }

        public byte[] GetBytes()
        {
            int sectorSize = header.SectorSize;
            int miniSectorSize = header.MiniSectorSize;
            int idsPerSector = sectorSize / 4;

            List<DirectoryEntry> entries = new List<DirectoryEntry>();
            List<uint[]> links = new List<uint[]>();
            entries.Add(root);
            links.Add(new uint[] { NoStream, NoStream, NoStream, 0 });
            links[0][2] = AddChildren(root.DirectoryEntries, entries, links);

            List<uint> fat = new List<uint>();
            List<uint> miniFat = new List<uint>();
            MemoryStream miniStream = new MemoryStream();
            List<byte[]> sectors = new List<byte[]>();
            uint[] starts = new uint[entries.Count];
            long[] sizes = new long[entries.Count];

            for (int i = 1; i < entries.Count; i++)
            {
                Stream stream = entries[i] as Stream;
                starts[i] = stream == null ? 0 : StructuredStorageConstants.EndOfChainSectorId;

                if (stream == null || stream.Buffer == null || stream.Buffer.Length == 0)
                {
                    continue;
                }

                byte[] data = stream.Buffer;
                sizes[i] = data.Length;

                if (data.Length < header.MiniStreamCutoffSize)
                {
                    int count = (data.Length + miniSectorSize - 1) / miniSectorSize;
                    starts[i] = (uint)miniFat.Count;

                    for (int j = 0; j < count; j++)
                    {
                        miniFat.Add(j < count - 1 ? (uint)(miniFat.Count + 1) : StructuredStorageConstants.EndOfChainSectorId);
                    }

                    miniStream.Write(data, 0, data.Length);
                    miniStream.Write(new byte[count * miniSectorSize - data.Length], 0, count * miniSectorSize - data.Length);
                }
                else
                {
                    starts[i] = (uint)sectors.Count;
                    AddChain(sectors, data, sectorSize);
                }
            }

            starts[0] = StructuredStorageConstants.EndOfChainSectorId;
            sizes[0] = miniStream.Length;

            if (miniStream.Length > 0)
            {
                starts[0] = (uint)sectors.Count;
                AddChain(sectors, miniStream.ToArray(), sectorSize);
            }

            uint firstMiniFatSector = StructuredStorageConstants.EndOfChainSectorId;
            int miniFatSectors = 0;

            if (miniFat.Count > 0)
            {
                firstMiniFatSector = (uint)sectors.Count;
                miniFatSectors = AddChain(sectors, GetBytes(miniFat, idsPerSector, StructuredStorageConstants.FreeSectorId), sectorSize);
            }

            uint firstDirectorySector = (uint)sectors.Count;
            int directorySectors = AddChain(sectors, GetDirectoryBytes(entries, links, starts, sizes, sectorSize), sectorSize);

            int dataSectors = sectors.Count;
            int fatSectors = 0;
            int difatSectors = 0;

            while (fatSectors * idsPerSector < dataSectors + fatSectors + difatSectors)
            {
                fatSectors++;

                if (fatSectors > StructuredStorageConstants.HeaderMaximumSectorIdCount)
                {
                    difatSectors = (int)((fatSectors - StructuredStorageConstants.HeaderMaximumSectorIdCount + idsPerSector - 2) / (idsPerSector - 1));
                }
            }

            uint[] chains = new uint[fatSectors * idsPerSector];

            for (int i = 0; i < chains.Length; i++)
            {
                chains[i] = StructuredStorageConstants.FreeSectorId;
            }

            LinkChains(chains, sectors, starts, entries, firstMiniFatSector, miniFatSectors, firstDirectorySector, directorySectors, sizes, sectorSize);

            uint firstFatSector = (uint)dataSectors;
            uint firstDifatSector = (uint)(dataSectors + fatSectors);
            uint[] fatIds = new uint[fatSectors];

            for (int i = 0; i < fatSectors; i++)
            {
                fatIds[i] = firstFatSector + (uint)i;
                chains[fatIds[i]] = StructuredStorageConstants.FatSectorId;
            }

            for (int i = 0; i < difatSectors; i++)
            {
                chains[firstDifatSector + i] = StructuredStorageConstants.DifatSectorId;
            }

            uint[] headerIds = new uint[StructuredStorageConstants.HeaderMaximumSectorIdCount];

            for (int i = 0; i < headerIds.Length; i++)
            {
                headerIds[i] = i < fatSectors ? fatIds[i] : StructuredStorageConstants.FreeSectorId;
            }

            header.SectorIds = headerIds;
            header.FatSectorsCount = (uint)fatSectors;
            header.DifatSectorsCount = (uint)difatSectors;
            header.FirstDifatSectorId = difatSectors > 0 ? firstDifatSector : StructuredStorageConstants.EndOfChainSectorId;
            header.FirstDirectorySectorId = firstDirectorySector;
            header.DirectorySectorsCount = header.Revision == 4 ? (uint)directorySectors : 0;
            header.FirstMiniFatSectorId = firstMiniFatSector;
            header.MiniFatSectorsCount = (uint)miniFatSectors;
            header.ClassId = new byte[16];

            MemoryStream output = new MemoryStream();
            byte[] headerBytes = header.GetBytes();
            output.Write(headerBytes, 0, headerBytes.Length);

            for (int i = 0; i < sectors.Count; i++)
            {
                output.Write(sectors[i], 0, sectorSize);
            }

            byte[] fatBytes = GetBytes(chains, idsPerSector, StructuredStorageConstants.FreeSectorId);
            output.Write(fatBytes, 0, fatBytes.Length);

            for (int i = 0; i < difatSectors; i++)
            {
                uint[] difat = new uint[idsPerSector];

                for (int j = 0; j < idsPerSector - 1; j++)
                {
                    int index = (int)StructuredStorageConstants.HeaderMaximumSectorIdCount + i * (idsPerSector - 1) + j;
                    difat[j] = index < fatSectors ? fatIds[index] : StructuredStorageConstants.FreeSectorId;
                }

                difat[idsPerSector - 1] = i < difatSectors - 1 ? firstDifatSector + (uint)i + 1 : StructuredStorageConstants.EndOfChainSectorId;

                byte[] difatBytes = GetBytes(new List<uint>(difat), idsPerSector, StructuredStorageConstants.FreeSectorId);
                output.Write(difatBytes, 0, difatBytes.Length);
            }

            return output.ToArray();
        }

        private static uint AddChildren(DirectoryEntryList children, List<DirectoryEntry> entries, List<uint[]> links)
        {
            if (children == null || children.Count == 0)
            {
                return NoStream;
            }

            List<DirectoryEntry> sorted = new List<DirectoryEntry>(children);
            sorted.Sort(Compare);

            uint[] ids = new uint[sorted.Count];

            for (int i = 0; i < sorted.Count; i++)
            {
                ids[i] = (uint)entries.Count;
                entries.Add(sorted[i]);
                links.Add(new uint[] { NoStream, NoStream, NoStream, 0 });
            }

            int depth = 0;

            for (int count = sorted.Count; count > 1; count /= 2)
            {
                depth++;
            }

            uint top = Balance(ids, 0, ids.Length - 1, 0, depth, links);

            for (int i = 0; i < sorted.Count; i++)
            {
                if (sorted[i] is Storage)
                {
                    links[(int)ids[i]][2] = AddChildren(((Storage)sorted[i]).DirectoryEntries, entries, links);
                }
            }

            return top;
        }

        // Builds a balanced tree of the sorted siblings: the nodes on the deepest level are red, all others black,
        // which keeps every path from the top to a leaf at the same number of black nodes.
        private static uint Balance(uint[] ids, int first, int last, int level, int depth, List<uint[]> links)
        {
            if (first > last)
            {
                return NoStream;
            }

            int middle = first + (last - first) / 2;
            uint[] link = links[(int)ids[middle]];

            link[0] = Balance(ids, first, middle - 1, level + 1, depth, links);
            link[1] = Balance(ids, middle + 1, last, level + 1, depth, links);
            link[3] = (uint)(level == depth && level > 0 ? 0 : 1);

            return ids[middle];
        }

        internal static int Compare(DirectoryEntry x, DirectoryEntry y)
        {
            string a = x.Name != null ? x.Name : string.Empty;
            string b = y.Name != null ? y.Name : string.Empty;

            if (a.Length != b.Length)
            {
                return a.Length.CompareTo(b.Length);
            }

            return string.CompareOrdinal(a.ToUpperInvariant(), b.ToUpperInvariant());
        }

        private static int AddChain(List<byte[]> sectors, byte[] data, int sectorSize)
        {
            int count = (data.Length + sectorSize - 1) / sectorSize;

            for (int i = 0; i < count; i++)
            {
                byte[] sector = new byte[sectorSize];
                Array.Copy(data, i * sectorSize, sector, 0, Math.Min(sectorSize, data.Length - i * sectorSize));
                sectors.Add(sector);
            }

            return count;
        }

        private void LinkChains(uint[] chains, List<byte[]> sectors, uint[] starts, List<DirectoryEntry> entries, uint firstMiniFatSector, int miniFatSectors, uint firstDirectorySector, int directorySectors, long[] sizes, int sectorSize)
        {
            for (int i = 0; i < entries.Count; i++)
            {
                bool inFat = i == 0 || (entries[i] is Stream && sizes[i] >= header.MiniStreamCutoffSize);

                if (inFat && sizes[i] > 0)
                {
                    Link(chains, starts[i], (int)((sizes[i] + sectorSize - 1) / sectorSize));
                }
            }

            if (miniFatSectors > 0)
            {
                Link(chains, firstMiniFatSector, miniFatSectors);
            }

            Link(chains, firstDirectorySector, directorySectors);
        }

        private static void Link(uint[] chains, uint start, int count)
        {
            for (int i = 0; i < count; i++)
            {
                chains[start + i] = i < count - 1 ? start + (uint)i + 1 : StructuredStorageConstants.EndOfChainSectorId;
            }
        }

        private static byte[] GetBytes(IList<uint> ids, int idsPerSector, uint filler)
        {
            int count = (ids.Count + idsPerSector - 1) / idsPerSector * idsPerSector;
            byte[] buffer = new byte[count * 4];

            for (int i = 0; i < count; i++)
            {
                uint id = i < ids.Count ? ids[i] : filler;
                Array.Copy(BitConverter.GetBytes(id), 0, buffer, i * 4, 4);
            }

            return buffer;
        }

        private byte[] GetDirectoryBytes(List<DirectoryEntry> entries, List<uint[]> links, uint[] starts, long[] sizes, int sectorSize)
        {
            int perSector = sectorSize / DirectoryEntrySize;
            int count = (entries.Count + perSector - 1) / perSector * perSector;
            byte[] buffer = new byte[count * DirectoryEntrySize];

            for (int i = 0; i < count; i++)
            {
                int offset = i * DirectoryEntrySize;

                if (i >= entries.Count)
                {
                    Array.Copy(BitConverter.GetBytes(NoStream), 0, buffer, offset + 68, 4);
                    Array.Copy(BitConverter.GetBytes(NoStream), 0, buffer, offset + 72, 4);
                    Array.Copy(BitConverter.GetBytes(NoStream), 0, buffer, offset + 76, 4);
                    continue;
                }

                DirectoryEntry entry = entries[i];
                DirectoryEntryType type = DirectoryEntryType.Stream;

                if (entry is RootDirectoryEntry)
                {
                    type = DirectoryEntryType.PropertyRoot;
                }
                else if (entry is Storage)
                {
                    type = DirectoryEntryType.Storage;
                }

                string name = entry.Name != null ? entry.Name : string.Empty;

                if (name.Length > 31)
                {
                    name = name.Substring(0, 31);
                }

                byte[] nameBytes = System.Text.Encoding.Unicode.GetBytes(name);
                Array.Copy(nameBytes, 0, buffer, offset, nameBytes.Length);
                Array.Copy(BitConverter.GetBytes((ushort)(nameBytes.Length + 2)), 0, buffer, offset + 64, 2);

                buffer[offset + 66] = StructuredStorageDocumentHelper.GetByteFromDirectoryEntryType(type);
                buffer[offset + 67] = (byte)links[i][3];

                Array.Copy(BitConverter.GetBytes(links[i][0]), 0, buffer, offset + 68, 4);
                Array.Copy(BitConverter.GetBytes(links[i][1]), 0, buffer, offset + 72, 4);
                Array.Copy(BitConverter.GetBytes(links[i][2]), 0, buffer, offset + 76, 4);

                if (type != DirectoryEntryType.Stream && entry.classId != null && entry.classId.Length == 16)
                {
                    Array.Copy(entry.classId, 0, buffer, offset + 80, 16);
                }

                Array.Copy(BitConverter.GetBytes(starts[i]), 0, buffer, offset + 116, 4);
                Array.Copy(BitConverter.GetBytes(sizes[i]), 0, buffer, offset + 120, 8);
            }

            return buffer;
        }

        public RootDirectoryEntry Root
        {
            get
            {
                return root;
            }
        }

        public ushort MajorVersion
        {
            get
            {
                return header.Revision;
            }
            set
            {
                header.Revision = value;
            }
        }
    }
}
