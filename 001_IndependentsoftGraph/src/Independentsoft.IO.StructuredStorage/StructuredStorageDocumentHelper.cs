/*
 * Converts between in-memory values and single bytes: booleans to 1 or 0 and back, and
 * DirectoryEntryType to its byte and back. Both directions are total: they never throw, and inputs
 * outside the known range fall back to defaults, so values 0 to 5 round-trip unchanged while
 * anything else does not.
 */
namespace Independentsoft.IO.StructuredStorage
{
    internal class StructuredStorageDocumentHelper
    {
        internal static byte GetByteFromBoolean(bool value)
        {
            if (value == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        internal static bool GetBooleanFromByte(byte value)
        {
            // Any non-zero byte reads as true, so 2 or 255 give true, and writing that back gives
            // 1.
            if (value != 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        internal static byte GetByteFromDirectoryEntryType(DirectoryEntryType type)
        {
            switch (type)
            {
                case DirectoryEntryType.Empty:
                    return 0;

                case DirectoryEntryType.Storage:
                    return 1;

                case DirectoryEntryType.Stream:
                    return 2;

                case DirectoryEntryType.LockBytes:
                    return 3;

                case DirectoryEntryType.PropertyStorage:
                    return 4;

                case DirectoryEntryType.PropertyRoot:
                    return 5;
            }

            // Reached only by an enum value outside the defined members, e.g.
            // (DirectoryEntryType)9, which is written as the Empty byte 0.
            return 0;
        }

        internal static DirectoryEntryType GetDirectoryEntryTypeFromByte(byte value)
        {
            switch (value)
            {
                case 0:
                    return DirectoryEntryType.Empty;

                case 1:
                    return DirectoryEntryType.Storage;

                case 2:
                    return DirectoryEntryType.Stream;

                case 3:
                    return DirectoryEntryType.LockBytes;

                case 4:
                    return DirectoryEntryType.PropertyStorage;

                case 5:
                    return DirectoryEntryType.PropertyRoot;
           }

            // Bytes 6 to 255 decode as Empty, so such an entry cannot be told apart from a real
            // empty one after reading.
            return DirectoryEntryType.Empty;
        }
    }
}
