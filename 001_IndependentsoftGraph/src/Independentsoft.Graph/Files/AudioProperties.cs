/*
 * Holds read-only audio metadata taken from a parsed JSON object. The internal constructor reads
 * each value once by its JSON key into a readonly field. The getters only return those fields, so
 * an instance never changes after it is built. The public parameterless constructor leaves every
 * field at its default: null strings, zero numbers and false flags.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
	public class AudioProperties
	{
		private readonly string album;
		private readonly string albumArtist;
		private readonly string artist;
		private readonly int bitrate;
		private readonly string composers;
		private readonly string copyright;
		private readonly int disc;
		private readonly int discCount;
		/// <summary>
		/// Duration is the only number stored as a long; all the other numbers are int.
		/// </summary>
		private readonly long duration;
		private readonly string genre;
		private readonly bool hasDrm;
		private readonly bool isVariableBitrate;
		private readonly string title;
		private readonly int track;
		private readonly int trackCount;
		private readonly int year;

		public string Album
		{
			get { return album; }
		}

		public string AlbumArtist
		{
			get { return albumArtist; }
		}

		public string Artist
		{
			get { return artist; }
		}

		public int Bitrate
		{
			get { return bitrate; }
		}

		public string Composers
		{
			get { return composers; }
		}

		public string Copyright
		{
			get { return copyright; }
		}

		public int Disc
		{
			get { return disc; }
		}

		public int DiscCount
		{
			get { return discCount; }
		}

		public long Duration
		{
			get { return duration; }
		}

		public string Genre
		{
			get { return genre; }
		}

		public bool HasDrm
		{
			get { return hasDrm; }
		}

		public bool IsVariableBitrate
		{
			get { return isVariableBitrate; }
		}

		public string Title
		{
			get { return title; }
		}

		public int Track
		{
			get { return track; }
		}

		public int TrackCount
		{
			get { return trackCount; }
		}

		public int Year
		{
			get { return year; }
		}

		/// <summary>
		/// Gives an empty instance whose fields all keep their language defaults, since readonly
		/// fields can only be set in a constructor.
		/// </summary>
		public AudioProperties()
		{
		}

		/// <summary>
		/// Each field is read by the JSON key of the same name, with the getter matching its type
		/// (string, int, long or bool). A new property needs both a field and a matching read here,
		/// or it stays at its default.
		/// </summary>
		internal AudioProperties(JsonObject jsonObject)
		{
			album = jsonObject.GetStringValue("album");
			albumArtist = jsonObject.GetStringValue("albumArtist");
			artist = jsonObject.GetStringValue("artist");
			bitrate = jsonObject.GetIntValue("bitrate");
			composers = jsonObject.GetStringValue("composers");
			copyright = jsonObject.GetStringValue("copyright");
			disc = jsonObject.GetIntValue("disc");
			discCount = jsonObject.GetIntValue("discCount");
			duration = jsonObject.GetLongValue("duration");
			genre = jsonObject.GetStringValue("genre");
			hasDrm = jsonObject.GetBooleanValue("hasDrm");
			isVariableBitrate = jsonObject.GetBooleanValue("isVariableBitrate");
			title = jsonObject.GetStringValue("title");
			track = jsonObject.GetIntValue("track");
			trackCount = jsonObject.GetIntValue("trackCount");
			year = jsonObject.GetIntValue("year");
		}
	}
}
