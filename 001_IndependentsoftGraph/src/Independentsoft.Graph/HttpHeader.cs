using Independentsoft.Json.Parser;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;

namespace Independentsoft.Graph
{
	/// <summary>
	/// Represents http header information.
	/// </summary>
    public class HttpHeader
    {
        /// <summary>
        /// The name of the header.
        /// </summary>
        public string Name;

		/// <summary>
		/// The header value.
		/// </summary>
		public string Value;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public HttpHeader()
        {
        }

		/// <summary>
        /// Constructor using parameters.
        /// </summary>
		public HttpHeader(string name, string value)
		{
			this.Name = name;
			this.Value = value;
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		public override string ToString()
		{
			return Name + " : " + Value;
		}
    }
}
