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

		/// <summary>
		/// Asynchronous! Gets the specified message.
		/// </summary>
		/// <param name="messageId">The message ID.</param>
		/// <param name="userId">The specific user.</param>
		/// <param name="query">Query options.</param>
		public async Task<Message> GetMessage(string messageId, UserId userId, Query query)
		{
			return await GetMessageInternal(messageId, userId, query).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="url">Paging URL link.</param>
		public async Task<MessageChanges> GetMessageChanges(string url)
		{
			return await GetMessageChangesInternal(url, null, new UserId(), null).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="folder">A specific mail folder.</param>
		public async Task<MessageChanges> GetMessageChanges(StandardMailboxFolder folder)
		{
			return await GetMessageChangesInternal(null, MailboxFolderUtil.ToFolderId(folder), new UserId(), null).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="folder">A specific mail folder.</param>
		/// <param name="query">Query options.</param>
		public async Task<MessageChanges> GetMessageChanges(StandardMailboxFolder folder, Query query)
		{
			return await GetMessageChanges(MailboxFolderUtil.ToFolderId(folder), query).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="folderId">The specific mail folder ID.</param>
		/// <param name="query">Query options.</param>
		public async Task<MessageChanges> GetMessageChanges(string folderId, Query query)
		{
			return await GetMessageChanges(folderId, new UserId(), query).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="folder">A specific mail folder.</param>
		/// <param name="userId">The specific user.</param>
		public async Task<MessageChanges> GetMessageChanges(StandardMailboxFolder folder, string userId)
		{
			return await GetMessageChanges(MailboxFolderUtil.ToFolderId(folder), userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="folder">A specific mail folder.</param>
		/// <param name="userId">The specific user.</param>
		public async Task<MessageChanges> GetMessageChanges(StandardMailboxFolder folder, UserId userId)
		{
			return await GetMessageChanges(MailboxFolderUtil.ToFolderId(folder), userId).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="folderId">The specific mail folder ID.</param>
		/// <param name="userId">The specific user.</param>
		public async Task<MessageChanges> GetMessageChanges(string folderId, string userId)
		{
			return await GetMessageChanges(folderId, new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Asynchronous! Gets the list of messages.
		/// </summary>
		/// <param name="folderId">The specific mail folder ID.</param>
		/// <param name="userId">The specific user.</param>
		public async Task<MessageChanges> GetMessageChanges(string folderId, UserId userId)
		{
			return await GetMessageChanges(folderId, userId, (Query)null).ConfigureAwait(false);
		}
	}
}
