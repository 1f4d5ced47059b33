/*
 * Holds a team's guest, member and owner counts, read from a parsed JSON object or left at zero by
 * the public constructor.
 */
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Teams
{
    public class TeamSummary
    {      
        public int GuestsCount;
        public int MembersCount;
        public int OwnersCount;
        
        public TeamSummary()
        {
            
        }

        internal TeamSummary(JsonObject jsonObject)
        {
			GuestsCount = jsonObject.GetIntValue("guestsCount");
			MembersCount = jsonObject.GetIntValue("membersCount");
			OwnersCount = jsonObject.GetIntValue("ownersCount");
		}
    }
}
