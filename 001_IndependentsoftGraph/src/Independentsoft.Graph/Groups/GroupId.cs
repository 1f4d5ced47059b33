/*
 * Wraps a group id and derives its path: id "abc" yields "/groups/abc", and a null id yields
 * "/groups/".
 */
namespace Independentsoft.Graph.Groups
{
     /// <summary>
    /// Represents group id.
    /// </summary>
    public class GroupId : ResourceId
    {
        public GroupId(string id) : base()
        {
            Id = id;
        }

        /// <exclude/>
        public override string Path
        {
            get { return "/groups/" + Id; }
        }
    }
}
