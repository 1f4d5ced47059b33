/*
 * Fetches one page of Graph message delta changes for a user's mailbox, or one of its folders, and
 * parses the JSON body into a MessageChanges result.
 */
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
		private async Task<MessageChanges> GetMessageChangesInternal(string deltaLink, string mailboxFolderId, UserId userId, QueryOptions.Query query)
		{
			// A non-null deltaLink is used verbatim; otherwise the URL is built, so a folder id
			// "X" gives root + user path + "/mailFolders/X/messages/delta".
			string graphMethodUrl = deltaLink ?? _serviceRootUrl + (userId ?? new UserId()).Path + (mailboxFolderId != null ? "/mailFolders/" + mailboxFolderId : "") + "/messages/delta";

			// Query options are appended only to a freshly built URL, never to a supplied delta
			// link.
			if (query != null && deltaLink == null)
			{
				graphMethodUrl = graphMethodUrl + query.ToString();
			}

			MessageChanges results = null;

			using (HttpRequestMessage httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, graphMethodUrl))
			{
				using (HttpResponseMessage httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false))
				{
					if (httpResponseMessage.IsSuccessStatusCode)
					{
						using (Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							// A null parse result leaves results null.
							if (jsonObject != null)
							{
								results = new MessageChanges(jsonObject);
							}
						}
					}
					else
					{
						// If error handling returns, the method returns null.
						await OnRequestError(httpResponseMessage, graphMethodUrl, null).ConfigureAwait(false);
					}
				}
			}

			return results;
		}
    }
}
