/*
 * Format limits for compound storage files: four reserved sector id markers, revisions 3 to 4,
 * sector shifts 9 to 12 (512 to 4096 byte sectors), a 64-byte mini sector, and a 512-byte header
 * holding 109 sector ids.
 */
namespace Independentsoft.IO.StructuredStorage
{
    internal class StructuredStorageConstants
    {
        internal const uint FreeSectorId = 0xFFFFFFFF;
        internal const uint EndOfChainSectorId = 0xFFFFFFFE;
        internal const uint FatSectorId = 0xFFFFFFFD;
        internal const uint DifatSectorId = 0xFFFFFFFC;

        internal const ushort MinimumRevision = 3;
        internal const ushort MaximumRevision = 4;

        internal const ushort MinimumSectorShift = 9;
        internal const ushort MaximumSectorShift = 12;

        internal const ushort MiniSectorShift = 6;

        internal const uint HeaderSize = 512;
        internal const uint HeaderMaximumSectorIdCount = 109;

        internal const uint DifatSectorMaximumSectorIdCount = 127;
    }
}
