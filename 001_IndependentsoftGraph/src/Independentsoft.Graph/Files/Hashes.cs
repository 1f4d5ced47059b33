/*
 * Holds the hash strings reported for a file's content: SHA-1, SHA-256, CRC32 and QuickXorHash,
 * read by FileProperties from its "hashes" object.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class Hashes
    {
        public string Sha1Hash
        {
            get { return sha1Hash; }
        }

        public string Sha256Hash
        {
            get { return sha256Hash; }
        }

        public string Crc32Hash
        {
            get { return crc32Hash; }
        }

        public string QuickXorHash
        {
            get { return quickXorHash; }
        }

        private readonly string sha1Hash;
        private readonly string sha256Hash;
        private readonly string crc32Hash;
        private readonly string quickXorHash;

        public Hashes()
        {

        }

        /// <summary>
        /// Each value is kept as the string found in the JSON, with no decoding or validation.
        /// Comparing it with a locally computed hash therefore requires matching the encoding the
        /// service uses.
        /// </summary>
        internal Hashes(JsonObject jsonObject)
        {
            sha1Hash = jsonObject.GetStringValue("sha1Hash");
            sha256Hash = jsonObject.GetStringValue("sha256Hash");
            crc32Hash = jsonObject.GetStringValue("crc32Hash");
            quickXorHash = jsonObject.GetStringValue("quickXorHash");
        }
    }
}
