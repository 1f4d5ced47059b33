/*
 * Wraps a site identifier as a resource path; for example, id abc yields /sites/abc.
 */
namespace Independentsoft.Graph.Sites
{
	public class SiteId : ResourceId
    {
        public SiteId(string id)
        {
            this.Id = id;
        }

        public override string Path
        {
            get
            {
                return "/sites/" + Id;
            }
        }
    }
}
