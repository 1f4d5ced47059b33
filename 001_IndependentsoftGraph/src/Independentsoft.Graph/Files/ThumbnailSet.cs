using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Files
{
    /// <summary>
	/// Represents a collection of thumbnails of various standard sizes.
	/// </summary> 
    public class ThumbnailSet
    {
        private readonly string _id = null;
        /// <summary>
        /// The set ID.
        /// </summary>
        public string Id
        {
            get { return _id; }
        }

        private readonly Thumbnail _large = null;
        /// <summary>
        /// A large scaled thumbnail of the item. 
        /// </summary>
        public Thumbnail Large
        {
            get { return _large; }
        }

        private readonly Thumbnail _medium = null;
        /// <summary>
        /// A medium scaled thumbnail of the item. 
        /// </summary>
        public Thumbnail Medium
        {
            get { return _medium; }
        }

        private readonly Thumbnail _small = null;
        /// <summary>
        /// A small scaled thumbnail of the item. 
        /// </summary>
        public Thumbnail Small
        {
            get { return _small; }
        }

        private readonly Thumbnail _source = null;
        /// <summary>
        /// The original resource that was used to generate these thumbnails, if available. 
        /// </summary>
        public Thumbnail Source
        {
            get { return _source; }
        }

        /// <summary>
		/// Creates a new ThumbnailSet instance.
		/// </summary>
        public ThumbnailSet()
        {
        }

        /// <summary>
        /// Sizes absent from the JSON stay null, just as every property does on an instance made
        /// with the public constructor.
        /// </summary>
        internal ThumbnailSet(JsonObject jsonObject)
        {
            // The id is stored without a check, so it holds whatever GetStringValue returns.
            _id = jsonObject.GetStringValue("id");
            // Each size is built only when the parser yields an object for its key, so a missing
            // size leaves its property null rather than holding an empty Thumbnail.
            if (jsonObject.GetObjectValue("large") != null)
            {
                _large = new Thumbnail(jsonObject.GetObjectValue("large"));
            }
            if (jsonObject.GetObjectValue("medium") != null)
            {
                _medium = new Thumbnail(jsonObject.GetObjectValue("medium"));
            }
            if (jsonObject.GetObjectValue("small") != null)
            {
                _small = new Thumbnail(jsonObject.GetObjectValue("small"));
            }
            if (jsonObject.GetObjectValue("source") != null)
            {
                _source = new Thumbnail(jsonObject.GetObjectValue("source"));
            }
        }
    }
}
