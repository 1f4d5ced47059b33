using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    /// <summary>
	/// Represents the properties of a video. 
	/// </summary>
    /// <remarks>Video.</remarks>
    public class VideoProperties
    {
        private readonly int _bitrate = 0;
        /// <summary>
        /// Bit rate of the video.
        /// </summary>
        public int Bitrate
        {
            get { return _bitrate; }
        }

        private readonly long _duration = 0;
        /// <summary>
        /// Duration of the video.
        /// </summary>
        public long Duration
        {
            get { return _duration; }
        }

        private readonly int _height = 0;
        /// <summary>
        /// Height of the video.
        /// </summary>
        public int Height
        {
            get { return _height; }
        }

        private readonly int _width = 0;
        /// <summary>
        /// Width of the video.
        /// </summary>
        public int Width
        {
            get { return _width; }
        }

        /// <summary>
		/// Creates a new VideoProperties instance.
		/// </summary>
        public VideoProperties()
        {
        }

        /// <summary>
        /// All four values are read with no presence check, so whatever the getters return for a
        /// missing key is stored, unlike the null-guarded thumbnail sizes.
        /// </summary>
        internal VideoProperties(JsonObject jsonObject)
        {
            _bitrate = jsonObject.GetIntValue("bitrate");
            // Duration alone is read as a long, so keep each getter matched to its field's type.
            _duration = jsonObject.GetLongValue("duration");
            _height = jsonObject.GetIntValue("height");
            _width = jsonObject.GetIntValue("width");
        }
    }
}
