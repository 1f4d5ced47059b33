/*
 * Holds read-only site collection details parsed from JSON. IsRoot becomes true whenever the JSON
 * has a root object, whatever it contains, and the public constructor leaves every field at its
 * default.
 */
namespace Independentsoft.Graph.Sites
{
	public class SiteCollection
	{
        private readonly string hostname;
        private readonly string dataLocationCode;
        private readonly bool isRoot;

        public string Hostname { get { return hostname; } }
        public string DataLocationCode { get { return dataLocationCode; } }
        public bool IsRoot { get { return isRoot; } }        

        public SiteCollection()
        {
        }

        internal SiteCollection(Independentsoft.Json.Parser.JsonObject value)
        {
            hostname = value.GetStringValue("hostname");
            dataLocationCode = value.GetStringValue("dataLocationCode");

            if(value.GetObjectValue("root") != null)
            {
                isRoot = true;
            }
        }
    }
}
