/*
 * Three overloads create a mail folder from a display name alone, each passing its input down to
 * the next until a MailFolder and a UserId reach the object-based overload, whose result is
 * returned.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Mails;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
        public async Task<MailFolder> CreateMailFolder(string displayName)
        {
            // With no user given, a UserId built from its parameterless constructor is passed.
            return await CreateMailFolder(displayName, new UserId()).ConfigureAwait(false);
        }

        public async Task<MailFolder> CreateMailFolder(string displayName, string userId)
        {
            return await CreateMailFolder(displayName, new UserId(userId)).ConfigureAwait(false);
        }

        public async Task<MailFolder> CreateMailFolder(string displayName, UserId userId)
        {
            // The new folder is built from the display name alone before it is handed on.
            MailFolder folder = new MailFolder(displayName);

            return await CreateMailFolder(folder, userId).ConfigureAwait(false);
        }
    }
}
