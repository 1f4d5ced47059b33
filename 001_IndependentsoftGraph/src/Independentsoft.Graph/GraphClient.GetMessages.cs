/*
 * Every public GetMessages overload funnels into the one taking a folder id string, a UserId and a
 * Query, which alone calls GetMessagesInternal. A StandardMailboxFolder is turned into its string
 * form by EnumStrings.StandardMailboxFolderToString, a plain user id string is wrapped in a new
 * UserId, a missing query is passed on as null and a missing folder as a null string.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        /// <summary>
        /// No user is given here, so a UserId built with its parameterless constructor is passed
        /// on.
        /// </summary>
        async public Task<IList<Message>> GetMessages(string folderId, Query query)
        {
            return await GetMessages(folderId, new UserId(), query).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes two hops, first adding a null query, then a null folder id, before reaching the
        /// funnel overload.
        /// </summary>
        async public Task<IList<Message>> GetMessages(UserId userId)
        {
            return await GetMessages(userId, (Query)null).ConfigureAwait(false);
        }

        /// <summary>
        /// The folder enum is converted once here, and the string user id is wrapped by the
        /// string-based overload it calls.
        /// </summary>
        async public Task<IList<Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, string userId)
        {
            return await GetMessages(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), userId).ConfigureAwait(false);
        }

        async public Task<IList<Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, UserId userId)
        {
            return await GetMessages(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), userId).ConfigureAwait(false);
        }

        async public Task<IList<Message>> GetMessages(string folderId, string userId)
        {
            return await GetMessages(folderId, new UserId(userId)).ConfigureAwait(false);
        }

        async public Task<IList<Message>> GetMessages(string folderId, UserId userId)
        {
            return await GetMessages(folderId, userId, (Query)null).ConfigureAwait(false);
        }

        /// <summary>
        /// The cast types the null folder id as string, so the call goes to the final (string,
        /// UserId, Query) overload.
        /// </summary>
        async public Task<IList<Message>> GetMessages(UserId userId, Query query)
        {
            return await GetMessages((string)null, userId, query).ConfigureAwait(false);
        }

        async public Task<IList<Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, string userId, Query query)
        {
            return await GetMessages(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), userId, query).ConfigureAwait(false);
        }

        async public Task<IList<Message>> GetMessages(string folderId, string userId, Query query)
        {
            return await GetMessages(folderId, new UserId(userId), query).ConfigureAwait(false);
        }

        async public Task<IList<Message>> GetMessages(StandardMailboxFolder standardMailboxFolder, UserId userId, Query query)
        {
            return await GetMessages(EnumStrings.StandardMailboxFolderToString(standardMailboxFolder), userId, query).ConfigureAwait(false);
        }

        /// <summary>
        /// GetMessagesInternal receives the null folder id and null query that the shorter
        /// overloads pass on.
        /// </summary>
        async public Task<IList<Message>> GetMessages(string folderId, UserId userId, Query query)
        {
            return await GetMessagesInternal(folderId, userId, query).ConfigureAwait(false);
        }
    }
}
