/*
 * Describes a thumbnail by its URL, height and width, read from the "url", "height" and "width"
 * JSON keys.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    public class Thumbnail
    {
        private readonly string url;
        private readonly int height;
        private readonly int width;

        public string Url
        {
            get { return url; }
        }

        public int Height
        {
            get { return height; }
        }

        public int Width
        {
            get { return width; }
        }

        public Thumbnail()
        {
        }

        internal Thumbnail(JsonObject jObject)
        {
            url = jObject.GetStringValue("url");
            height = jObject.GetIntValue("height");
            width = jObject.GetIntValue("width");
        }

        /// <summary>
        /// Returns the URL, so a thumbnail prints as its address. It is null for an instance made
        /// with the parameterless constructor.
        /// </summary>
        public override string ToString()
        {
            return Url;
        }
    }
}
