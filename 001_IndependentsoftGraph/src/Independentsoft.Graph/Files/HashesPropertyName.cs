/*
 * Holds the property-name strings for the four hash kinds: SHA-1, SHA-256, CRC32 and quick XOR.
 */
namespace Independentsoft.Graph.Files
{
    public static class HashesPropertyName
    {
        public const string Sha1Hash = "sha1Hash";
        public const string Sha256Hash = "sha256Hash";
        public const string Crc32Hash = "crc32Hash";
        public const string QuickXorHash = "quickXorHash";
    }
}
