/*
 * Holds the id and name of a column linked to a content type, read from a JSON object's "id" and
 * "name" entries.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    public class ColumnLink
    {
        public string Id;
        public string Name;

        public ColumnLink()
        {
        }

        internal ColumnLink(JsonObject jsonObject)
        {
            Id = jsonObject.GetStringValue("id");
            Name = jsonObject.GetStringValue("name");
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
