using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Users;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<MessageChanges> GetMessageChanges(UserId userId, QueryOptions.Query query)
		{
			return await GetMessageChanges((string)null, userId, query).ConfigureAwait(false);
		}

		public async Task<MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, string userId, QueryOptions.Query query)
		{
			return await GetMessageChanges(MailboxFolderUtil.GetId(standardMailboxFolder), userId, query).ConfigureAwait(false);
		}

		public async Task<MessageChanges> GetMessageChanges(string mailboxFolderId, string userId, QueryOptions.Query query)
		{
			return await GetMessageChanges(mailboxFolderId, new UserId(userId), query).ConfigureAwait(false);
		}

		public async Task<MessageChanges> GetMessageChanges(StandardMailboxFolder standardMailboxFolder, UserId userId, QueryOptions.Query query)
		{
			return await GetMessageChanges(MailboxFolderUtil.GetId(standardMailboxFolder), userId, query).ConfigureAwait(false);
		}

		public async Task<MessageChanges> GetMessageChanges(string mailboxFolderId, UserId userId, QueryOptions.Query query)
		{
			return await GetMessageChangesInternal(null, mailboxFolderId, userId, query).ConfigureAwait(false);
		}

		private async Task<MessageChanges> GetMessageChangesInternal(string deltaLink, string mailboxFolderId, UserId userId, QueryOptions.Query query)
		{
			string graphMethodUrl = deltaLink ?? GetMessageChangesUrl(userId, mailboxFolderId);

			if (query != null && deltaLink == null)
			{
				graphMethodUrl = graphMethodUrl + query.ToString();
			}

			MessageChanges results = null;

			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, graphMethodUrl))
			{
				using (HttpResponseMessage httpResponseMessage = await GetResponseAsync(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								results = new MessageChanges(jsonObject);
							}
						}
					}
					else
					{
						await ThrowGraphExceptionAndUnsuccessfulAttempt(httpResponseMessage, graphMethodUrl, null).ConfigureAwait(false);
					}
				}
			}

			return results;
		}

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
			return await GetMessageFile(id, new UserId(userId), extendedProperties).ConfigureAwait(false);
		}

        public async Task<Independentsoft.Msg.Message> GetMessageFile(string id, UserId userId)
        {
            return await GetMessageFile(id, userId, (IList<ExtendedPropertyId>)null).ConfigureAwait(false);
        }
    }
}
