/*
 * Wraps a team id and builds its request path by appending the id to "/teams/".
 */
namespace Independentsoft.Graph.Teams
{
    public class TeamId : ResourceId
    {
        public TeamId(string id)
        {
            Id = id;
        }

        public override string Path
        {
            get
            {
                // A null Id concatenates as empty, giving just "/teams/".
                return "/teams/" + Id;
            }
        }        
    }
}
