/*
 * Holds an image's pixel width and height as read from JSON; both are readonly, so an instance
 * built with the public constructor always reports 0 by 0.
 */
namespace Independentsoft.Graph.Files
{
    public class ImageProperties
    {
        private readonly int width;
        private readonly int height;

        public int Width
        {
            get { return width; }
        }

        public int Height
        {
            get { return height; }
        }

        public ImageProperties()
        {
        }

        internal ImageProperties(Json.Parser.JsonObject jsonObject)
        {
            width = jsonObject.GetIntValue("width");
            height = jsonObject.GetIntValue("height");
        }
    }
}
