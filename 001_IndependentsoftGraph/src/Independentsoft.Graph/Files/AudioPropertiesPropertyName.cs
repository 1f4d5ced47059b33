/*
 * Holds the property-name strings for audio metadata, from album and artist through bitrate,
 * duration and track numbering. All sixteen strings are their member names with the first letter
 * lowered.
 */
namespace Independentsoft.Graph.Files
{
    public static class AudioPropertiesPropertyName
    {
        public const string Album = "album";
        public const string AlbumArtist = "albumArtist";
        public const string Artist = "artist";
        /// <summary>
        /// The string is all lower case as "bitrate", while IsVariableBitrate keeps the capital B
        /// inside "isVariableBitrate".
        /// </summary>
        public const string Bitrate = "bitrate";
        public const string Composers = "composers";
        public const string Copyright = "copyright";
        public const string Disc = "disc";
        public const string DiscCount = "discCount";
        public const string Duration = "duration";
        public const string Genre = "genre";
        public const string HasDrm = "hasDrm";
        public const string IsVariableBitrate = "isVariableBitrate";
        public const string Title = "title";
        public const string Track = "track";
        public const string TrackCount = "trackCount";
        public const string Year = "year";
    }
}
