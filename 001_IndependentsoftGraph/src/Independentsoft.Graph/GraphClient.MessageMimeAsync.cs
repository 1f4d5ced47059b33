/*
 * Fetches one user's message as a Msg message by passing the user's Id, message id and extended
 * properties to GetMsgMessage.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<Independentsoft.Msg.Message> getMessageMimeAsync(string id, UserId userId, IList<ExtendedPropertyId> extendedPropertyValues)
		{
			// A null userId throws here, before any request is made.
			return await GetMsgMessage(userId.Id, id, extendedPropertyValues).ConfigureAwait(false);
		}
	}
}
