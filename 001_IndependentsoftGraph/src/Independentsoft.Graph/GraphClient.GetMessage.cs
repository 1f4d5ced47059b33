using System;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;


namespace Independentsoft.Graph
{
	public partial class GraphClient
	{

		/// <summary>
		/// Asynchronous! Gets the specified message.
		/// </summary>
		/// <param name="messageId">The message ID.</param>
		/// <param name="userId">The specific user.</param>
		public async Task<Message> GetMessage(string messageId, string userId)
		{
			return await GetMessage(messageId, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the specified message.
		/// </summary>
		/// <param name="messageId">The message ID.</param>
		/// <param name="userId">The specific user.</param>
		/// <param name="query">Query options.</param>
		public async Task<Message> GetMessage(string messageId, string userId, Query query)
		{
			return await GetMessage(messageId, new UserId(userId), query).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the specified message.
		/// </summary>
		/// <param name="messageId">The message ID.</param>
		/// <param name="userId">The specific user.</param>
		public async Task<Message> GetMessage(string messageId, UserId userId)
		{
			return await GetMessage(messageId, userId, (Query)null).ConfigureAwait(false);
		}
	}
}
