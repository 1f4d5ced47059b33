/*
 * Holds the id and name of a content type, read from the "id" and "name" entries of a JSON object;
 * its text form is the name.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Sites
{
    public class ContentTypeInfo
    {
        public string Id;
        public string Name;

        public ContentTypeInfo()
        {
        }

        internal ContentTypeInfo(JsonObject jsonObject)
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
