/*
 * Models the fixed header at the start of a compound storage file, read field by field from a
 * BinaryReader or written into a byte buffer one sector long. Defaults describe a revision 3 file
 * with 512-byte sectors and a 4096-byte mini stream cutoff, so a new instance can be written as
 * is. The Revision setter keeps version and sector shift consistent, and SectorSize and the buffer
 * length follow the shift. Parse checks only the signature; every other field is stored as read
 * and exposed through internal properties.
 */
using System.IO;

namespace Independentsoft.IO.StructuredStorage
{
    internal class StructuredStorageHeader
    {
        /// <summary>
        /// Parse compares the first eight bytes read against this array, and GetBytes writes it
        /// unchanged.
        /// </summary>
        private byte[] signature = new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
        private byte[] classId = new byte[16];
        private ushort minorVersion = 0x003E;
        private ushort dllVersion = 0x0003;
        private ushort byteOrder = 0xFFFE;
        private ushort sectorShift = 0x0009;
        private ushort miniSectorShift = 0x0006;
        private ushort reserved = 0x0000;
        private uint reserved1 = 0x00000000;
        private uint directorySectorsCount;
        private uint fatSectorsCount;
        private uint firstDirectorySectorId;
        private uint transactionSignatureNumber;
        /// <summary>
        /// 0x1000 is 4096; the property exposes it read-only, so only Parse changes it.
        /// </summary>
        private uint miniStreamCutoffSize = 0x00001000;
        private uint firstMiniFatSectorId;
        private uint miniFatSectorsCount;
        private uint firstDifatSectorId;
        private uint difatSectorsCount;

        /// <summary>
        /// Sized to 109 entries; Parse and GetBytes both walk indexes 0 to 108, so any array
        /// assigned through SectorIds needs at least 109 entries.
        /// </summary>
        private uint[] sectorIds = new uint[StructuredStorageConstants.HeaderMaximumSectorIdCount];

        internal StructuredStorageHeader()
        {
        }

        /// <summary>
        /// Parsing starts at the reader's current position and consumes exactly 512 bytes, so the
        /// reader must sit at the header's first byte.
        /// </summary>
        internal StructuredStorageHeader(BinaryReader reader)
        {
            Parse(reader);
        }

        private void Parse(BinaryReader reader)
        {
            byte[] readSignature = reader.ReadBytes(8);

            for (int i = 0; i < 8; i++)
            {
                // The first mismatching byte ends parsing with InvalidFileFormatException before
                // any other field is read.
                if (readSignature[i] != signature[i])
                {
                    throw new InvalidFileFormatException("File is not compound storage document.");
                }
            }

            classId = reader.ReadBytes(16);

            // Fields are read in file order as little-endian values, the byte order BinaryReader
            // always uses; none is checked against the revision or shift limits.
            minorVersion = reader.ReadUInt16();
            dllVersion = reader.ReadUInt16();
            byteOrder = reader.ReadUInt16();
            sectorShift = reader.ReadUInt16();
            miniSectorShift = reader.ReadUInt16();
            reserved = reader.ReadUInt16();
            reserved1 = reader.ReadUInt32();
            directorySectorsCount = reader.ReadUInt32();
            fatSectorsCount = reader.ReadUInt32();
            firstDirectorySectorId = reader.ReadUInt32();
            transactionSignatureNumber = reader.ReadUInt32();
            miniStreamCutoffSize = reader.ReadUInt32();
            firstMiniFatSectorId = reader.ReadUInt32();
            miniFatSectorsCount = reader.ReadUInt32();
            firstDifatSectorId = reader.ReadUInt32();
            difatSectorsCount = reader.ReadUInt32();

            // The fixed fields take 76 bytes (8 + 16 + 6×2 + 10×4) and the 109 ids take 436,
            // filling the 512-byte header exactly.
            for (int i = 0; i < StructuredStorageConstants.HeaderMaximumSectorIdCount; i++)
            {
                sectorIds[i] = reader.ReadUInt32();
            }
        }

        internal byte[] GetBytes()
        {
            // For revision 4 the buffer is 4096 bytes: the header fills the first 512 and the
            // remaining 3584 stay zero.
            byte[] bytes = new byte[SectorSize];
            MemoryStream stream = new MemoryStream(bytes);

            // The MemoryStream wraps the fixed array, so every write lands in bytes; disposing the
            // writer closes the stream but the array stays valid to return.
            using (BinaryWriter writer = new BinaryWriter(stream))
            {
                writer.Write(signature);
                writer.Write(classId);

                writer.Write(minorVersion);
                writer.Write(dllVersion);
                writer.Write(byteOrder);
                writer.Write(sectorShift);
                writer.Write(miniSectorShift);
                writer.Write(reserved);
                writer.Write(reserved1);
                writer.Write(directorySectorsCount);
                writer.Write(fatSectorsCount);
                writer.Write(firstDirectorySectorId);
                writer.Write(transactionSignatureNumber);
                writer.Write(miniStreamCutoffSize);
                writer.Write(firstMiniFatSectorId);
                writer.Write(miniFatSectorsCount);
                writer.Write(firstDifatSectorId);
                writer.Write(difatSectorsCount);

                for (int i = 0; i < StructuredStorageConstants.HeaderMaximumSectorIdCount; i++)
                {
                    writer.Write(sectorIds[i]);
                }
            }

            return bytes;
        }

        internal ushort Revision
        {
            get
            {
                return dllVersion;
            }
            // Only 3 and 4 are accepted: 3 sets shift 9 for 512-byte sectors, 4 sets shift 12 for
            // 4096-byte sectors; any other value throws and leaves both fields unchanged.
            set
            {
                if (value == 3)
                {
                    dllVersion = value;
                    sectorShift = 0x0009;
                }
                else if (value == 4)
                {
                    dllVersion = value;
                    sectorShift = 0x000C;
                }
                else
                {
                    throw new System.ArgumentException("Revision number exceeds allowed minimum and maximum.");
                }
            }
        }

        internal ushort SectorSize
        {
            get
            {
                // Only a shift of exactly 9 gives 512; every other shift read by Parse reports
                // 4096.
                if (sectorShift == 0x0009)
                {
                    return 512;
                }

                return 4096;
            }
        }

        internal ushort MiniSectorSize
        {
            get
            {
                // Fixed at 64 bytes whatever miniSectorShift holds.
                return 64;
            }
        }

        internal uint DirectorySectorsCount
        {
            get
            {
                return directorySectorsCount;
            }
            set
            {
                directorySectorsCount = value;
            }
        }

        internal uint FatSectorsCount
        {
            get
            {
                return fatSectorsCount;
            }
            set
            {
                fatSectorsCount = value;
            }
        }

        internal uint FirstDirectorySectorId
        {
            get
            {
                return firstDirectorySectorId;
            }
            set
            {
                firstDirectorySectorId = value;
            }
        }

        internal uint MiniFatSectorsCount
        {
            get
            {
                return miniFatSectorsCount;
            }
            set
            {
                miniFatSectorsCount = value;
            }
        }

        internal uint DifatSectorsCount
        {
            get
            {
                return difatSectorsCount;
            }
            set
            {
                difatSectorsCount = value;
            }
        }

        internal uint MiniStreamCutoffSize
        {
            get
            {
                return miniStreamCutoffSize;
            }
        }

        internal uint FirstMiniFatSectorId
        {
            get
            {
                return firstMiniFatSectorId;
            }
            set
            {
                firstMiniFatSectorId = value;
            }
        }

        internal uint FirstDifatSectorId
        {
            get
            {
                return firstDifatSectorId;
            }
            set
            {
                firstDifatSectorId = value;
            }
        }

        internal uint[] SectorIds
        {
            get
            {
                return sectorIds;
            }
            set
            {
                sectorIds = value;
            }
        }

        internal byte[] ClassId
        {
            get
            {
                return classId;
            }
            // GetBytes writes the array as given, so it must be 16 bytes long for the fields after
            // it to keep their offsets.
            set
            {
                classId = value;
            }
        }
    }
}
