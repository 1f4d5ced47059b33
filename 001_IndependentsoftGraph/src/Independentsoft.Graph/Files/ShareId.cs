/*
 * Resource id whose Path prefixes the id with "/shares/", so ShareId("abc").Path is "/shares/abc".
 */
namespace Independentsoft.Graph.Files
{
    public class ShareId : ResourceId
    {
        public ShareId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get { return "/shares/" + Id; }
        }
    }
}
