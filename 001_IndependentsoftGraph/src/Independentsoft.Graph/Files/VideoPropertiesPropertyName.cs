/*
 * Holds the property-name strings for video metadata: bitrate, duration, height and width, each
 * its member name in lower case.
 */
namespace Independentsoft.Graph.Files
{
    public static class VideoPropertiesPropertyName
    {
        public const string Bitrate = "bitrate";
        public const string Duration = "duration";
        public const string Height = "height";
        public const string Width = "width";
    }
}
