/*
 * Serializes the message into compound-file bytes and returns them as an array or stream, or
 * writes them to a file or a caller's stream. Every public entry point rebuilds the whole file
 * through GetBufffer. GetBufffer adds the message's directory entries to the root, then builds a
 * "__nameid_version1.0" storage from the named properties. That storage holds a GUID stream, an
 * id-mapping stream, a name stream and hash-bucket streams. GetBufffer also resets the
 * namedProperties field, which stays set after the call.
 */
using Independentsoft.IO;
using Independentsoft.IO.StructuredStorage;
using System;
using System.Collections.Generic;
using System.Text;

namespace Independentsoft.Msg
{
    public partial class Message
    {
        public System.IO.Stream GetStream()
        {
            return new System.IO.MemoryStream(GetBufffer());
        }

        public byte[] GetBytes()
        {
            return GetBufffer();
        }

        public void Save(string filePath)
        {
            Save(filePath, false);
        }

        /// <summary>
        /// With overwrite false, CreateNew makes the FileStream constructor throw if the file
        /// exists; with true, Create truncates it.
        /// </summary>
        public void Save(string filePath, bool overwrite)
        {
            System.IO.FileMode mode = System.IO.FileMode.CreateNew;

            if(overwrite)
            {
                mode = System.IO.FileMode.Create;
            }

            using (System.IO.FileStream fileStream = new System.IO.FileStream(filePath, mode, System.IO.FileAccess.Write))
            {
                Save(fileStream);             
            }
        }

        /// <summary>
        /// The stream is neither flushed nor closed here, and writing starts at its current
        /// position.
        /// </summary>
        public void Save(System.IO.Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            byte[] buffer = GetBufffer();
            stream.Write(buffer, 0, buffer.Length);
        }

        byte[] GetBufffer()
        {
            CompoundFile compoundFile = new CompoundFile();
            compoundFile.MajorVersion = 4;
            compoundFile.Root.ClassId = new byte[] { 0x0B, 0x0D, 0x02, 0x00, 0x00, 0x00, 0x00, 0x00, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46 };

            System.IO.MemoryStream mainMemoryStream = new System.IO.MemoryStream();
            System.IO.MemoryStream idMappingMemoryStream = new System.IO.MemoryStream();
            System.IO.MemoryStream nameMemoryStream = new System.IO.MemoryStream();

            // Indices 0 to 2 hold a zero-filled GUID and the two standard sets and are never
            // written to the GUID stream; any other property set is appended from index 3 on.
            IList<byte[]> guids = new List<byte[]>();
            byte[] buffer = new byte[16];
            guids.Add(buffer);
            guids.Add(StandardPropertySet.Mapi);
            guids.Add(StandardPropertySet.PublicStrings);

            IList<string> stringList = new List<string>();
            IDictionary<string, System.IO.MemoryStream> memoryStreamDictonary = new Dictionary<string, System.IO.MemoryStream>();

            namedProperties = new List<NamedProperty>();

            // namedProperties is passed by ref, so GetDirectoryEntries may add to or replace the
            // list that the loop below reads.
            DirectoryEntryList directoryList = GetDirectoryEntries(ref namedProperties);

            // Running byte offset into the name stream, stored in each named entry.
            int index = 0;
            
            for(int i = 0; i < namedProperties.Count; i++)
            {
                int stringIndex = Find(namedProperties[i].PropertySet, guids);

                if(stringIndex == -1 && namedProperties[i].PropertySet != null)
                {
                    guids.Add(namedProperties[i].PropertySet);
                    stringIndex = guids.Count - 1;
                }

                uint indextAndKind = 0;
                ushort kind = 0;

                // Named properties take kind 1 and store their name-stream offset; unnamed ones
                // keep kind 0 and store their numeric Id.
                if (namedProperties[i].Name != null)
                {
                    stringList.Add(namedProperties[i].Name);
                    kind = 1;
                    indextAndKind = (uint)index; 
                }
                else
                {
                    indextAndKind = namedProperties[i].Id;
                }

                // The high 16 bits hold the position i; the low bits hold the GUID index shifted
                // left once, with the kind in bit 0. For example, i = 2, stringIndex = 3 and kind
                // 1 give 0x20000 + 6 + 1 = 0x20007.
                uint mapiScaleIndex = (uint)(((uint)(ushort)i) << 16);
                uint guidIndex = (uint)((ushort)(stringIndex << 1));
               
                if (kind == 1)
                {
                    guidIndex = guidIndex + 1;
                }

                mapiScaleIndex = mapiScaleIndex + guidIndex;

                // Each eight-byte entry holds the id or offset, then the packed word, both in
                // BitConverter's machine byte order.
                byte[] foo = new byte[8];
                byte[] indextAndKindBytes = BitConverter.GetBytes(indextAndKind);
                byte[] mapiScaleIndexBytes = BitConverter.GetBytes(mapiScaleIndex);

                Array.Copy(indextAndKindBytes, 0, foo, 0, 4);
                Array.Copy(mapiScaleIndexBytes, 0, foo, 4, 4);

                idMappingMemoryStream.Write(foo, 0, foo.Length);

                // The entry is also copied into a bucket stream chosen by a hash mod 31, offset
                // from 0x1000. For example, Id 0x8001 with stringIndex 1 gives (0x8001 ^ 2) % 31 =
                // 4, so j = 0x1004 and the stream is __substg1.0_10040102.
                if (kind == 0)
                {
                    uint j = 4096 + ((indextAndKind
                        ^ (uint)(stringIndex << 1)) % 31);

                    j = (uint)((j << 16) | 0x0102);

                    string streamName = string.Format(@"__substg1.0_{0}", j.ToString("X8"));

                    // Entries that hash to the same name are appended to one stream in loop order.
                    if (memoryStreamDictonary.ContainsKey(streamName))
                    {
                        memoryStreamDictonary[streamName].Write(foo, 0, foo.Length);
                    }
                    else
                    {
                        System.IO.MemoryStream tempMemoryStream = new System.IO.MemoryStream();
                        tempMemoryStream.Write(foo, 0, foo.Length);
                        memoryStreamDictonary.Add(streamName, tempMemoryStream);
                    }
                }
                else
                {
                    NameId nameId = new NameId();
                    nameId.Compute(encoding.GetBytes(namedProperties[i].Name));

                    // Named entries hash the NameId value of the name's bytes in the class's
                    // encoding, with bit 0 set in the GUID term.
                    uint j = ((uint)(4096 + ((nameId.Value ^ (uint)(stringIndex << 1 | 0x0001)) % 31)));

                    j = (uint)((j << 16) | 0x0102);

                    string streamName = string.Format(@"__substg1.0_{0}", j.ToString("X8"));

                    if (memoryStreamDictonary.ContainsKey(streamName))
                    {
                        memoryStreamDictonary[streamName].Write(foo, 0, foo.Length);
                    }
                    else
                    {
                        System.IO.MemoryStream tempMemoryStream = new System.IO.MemoryStream();
                        tempMemoryStream.Write(foo, 0, foo.Length);
                        memoryStreamDictonary.Add(streamName, tempMemoryStream);
                    }
                }

                // The offset advances by exactly what the name loop writes: a 4-byte length, the
                // UTF-16 bytes and pad2 zero bytes. This keeps the stored offsets in step with the
                // name stream.
                if (namedProperties[i].Name != null)
                {
                    byte[] nameBuffer = Encoding.Unicode.GetBytes(namedProperties[i].Name);
                    int pad2 = (nameBuffer.Length) % 4;
                    index += nameBuffer.Length + pad2 + 4;
                }
            }

            Independentsoft.IO.StructuredStorage.Storage propertyStreamStorage = new Independentsoft.IO.StructuredStorage.Storage("__nameid_version1.0");
            Independentsoft.IO.StructuredStorage.Stream idMappingStream = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00030102", idMappingMemoryStream.ToArray());

            // Only appended property sets are written, in order of first appearance.
            for (int i = 3; i < guids.Count; i++)
            {
                mainMemoryStream.Write(guids[i], 0, guids[i].Length);
            }

            Independentsoft.IO.StructuredStorage.Stream guidStream = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00020102", mainMemoryStream.ToArray());

            // Names are written in the order their offsets were assigned.
            for (int i = 0; i < stringList.Count; i++)
            {
                byte[] nameByte = Encoding.Unicode.GetBytes(stringList[i]);

                byte[] lengthByte = BitConverter.GetBytes((int)nameByte.Length);

                nameMemoryStream.Write(lengthByte, 0, 4);
                nameMemoryStream.Write(nameByte, 0, nameByte.Length);

                int pad2 = (nameByte.Length) % 4;

                if (pad2 > 0)
                {
                    byte[] pad2Byte = new byte[pad2];
                    nameMemoryStream.Write(pad2Byte, 0, pad2Byte.Length);
                }
            }

            Independentsoft.IO.StructuredStorage.Stream nameStream = new Independentsoft.IO.StructuredStorage.Stream("__substg1.0_00040102", nameMemoryStream.ToArray());

            // The three fixed streams go in first, then one stream per hash bucket.
            propertyStreamStorage.DirectoryEntries.Add(guidStream);
            propertyStreamStorage.DirectoryEntries.Add(idMappingStream);
            propertyStreamStorage.DirectoryEntries.Add(nameStream);

            foreach (string key in memoryStreamDictonary.Keys)
            {
                System.IO.MemoryStream tempMemoryStream = memoryStreamDictonary[key];
                Independentsoft.IO.StructuredStorage.Stream tempStream = new Independentsoft.IO.StructuredStorage.Stream(key, tempMemoryStream.ToArray());
                propertyStreamStorage.DirectoryEntries.Add(tempStream);
            }

            // The message entries are added to the root first, and the named-property storage is
            // added last.
            for (int i = 0; i < directoryList.Count; i++)
            {
                compoundFile.Root.DirectoryEntries.Add(directoryList[i]);
            }

            compoundFile.Root.DirectoryEntries.Add(propertyStreamStorage);

            return compoundFile.GetBytes();
        }      
    }
}
