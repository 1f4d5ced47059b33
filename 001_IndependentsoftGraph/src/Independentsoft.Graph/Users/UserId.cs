using Independentsoft.Json.Parser;
using Independentsoft.Json.Writer;

namespace Independentsoft.Graph.Users
{
    public class UserId : ResourceId
    {
        public UserId()
        {

        }

        public UserId(string id)
        {
            this.Id = id;
        }

        public override string Path
        {
            get
            {
                if (Id == null)
                {
                    return "/me";
                }
                else
                {
                    return "/users/" + Id;
                }
            }
        }
    }
}
