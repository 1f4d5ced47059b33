/*
 * Holds a file's MIME type and, when the JSON has a "hashes" object, a Hashes instance built from
 * it. Otherwise Hashes stays null, and the public constructor leaves both properties null.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class FileProperties
    {
        public string MimeType
        {
            get { return mimeType; }
        }

        public Hashes Hashes
        {
            get { return hashes; }
        }

        private readonly string mimeType;
        private readonly Hashes hashes;

        public FileProperties()
        {

        }

        internal FileProperties(JsonObject jsonObject)
        {
            mimeType = jsonObject.GetStringValue("mimeType");

            JsonObject hashesJsonObject = jsonObject.GetObjectValue("hashes");
            if (hashesJsonObject != null)
            {
                hashes = new Hashes(hashesJsonObject);
            }
        }
    }
}
