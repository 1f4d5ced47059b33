using Independentsoft.Graph.Users;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
        public async Task<Independentsoft.Msg.Message> GetMessageFile(string id)
        {
            return await GetMessageFile(id, new UserId()).ConfigureAwait(false);
        }

        public async Task<Independentsoft.Msg.Message> GetMessageFile(string id, string userId)
        {
            return await GetMessageFile(id, new UserId(userId)).ConfigureAwait(false);
        }

		public async Task<Independentsoft.Msg.Message> GetMessageFile(string id, string userId, IList<ExtendedPropertyId> extendedProperties)
		{
			return await GetMsgMessage(userId, id, extendedProperties).ConfigureAwait(false);
		}

        public async Task<Independentsoft.Msg.Message> GetMessageFile(string id, UserId userId)
        {
            return await GetMsgMessage(userId.Id, id, null).ConfigureAwait(false);
        }
    }
}
