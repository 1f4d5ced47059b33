/*
 * Fetches a user's child mail folders and the signed-in user's contact delta changes by sending
 * GET requests through SendAsync and parsing the JSON bodies. The public GetContactChanges
 * overloads all pass through GetContactChangesCore. It sends any non-null delta token back to the
 * token overload and otherwise requests the initial delta. Failed responses are handed to
 * OnRequestError.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Json.Parser;
using Independentsoft.Graph.Contacts;
using Independentsoft.Graph.Mails;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Users;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		/// <summary>
		/// Builds the URI from userId.Path and parentId and appends the query's ToString form. It
		/// then maps each "value" element to a MailFolder. Only this response's entries are
		/// returned, because no next-page link is read.
		/// </summary>
		public async Task<IList<MailFolder>> GetChildMailFolders(UserId userId, string parentId, Independentsoft.Graph.QueryOptions.Query query)
		{
			if (parentId == null)
			{
				throw new ArgumentNullException(nameof(parentId));
			}
			string uri = _serviceRootUrl + userId.Path + "/mailFolders/" + parentId + "/childFolders";

			if (query != null)
			{
				uri += query.ToString();
			}

			IList<MailFolder> result = new List<MailFolder>();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))  
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject responseJson = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (responseJson != null)
							{
								foreach (JsonObject jsonObject in responseJson.GetArrayValues("value"))
								{
									MailFolder mailFolder = new MailFolder(jsonObject);
									result.Add(mailFolder);
								}
							}
                        }
					}
					else
					{
						// If OnRequestError returns instead of throwing, the caller gets the empty
						// list made above.
						await OnRequestError(response, uri, null).ConfigureAwait(false);
					}
				}
			} 

			return result;
		}
		
		public async Task<ContactChanges> GetContactChanges()
		{
			// A null token selects the initial full delta request rather than a continuation.
			return await GetContactChangesCore(null, null).ConfigureAwait(false);
		}
		
		public async Task<ContactChanges> GetContactChanges(Independentsoft.Graph.QueryOptions.Query query)
		{
			return await GetContactChangesCore(null, query).ConfigureAwait(false);
		}

		public async Task<ContactChanges> GetContactChanges(string deltaToken)
		{
			return await GetContactChangesCore(deltaToken, null).ConfigureAwait(false);
		}

		public async Task<ContactChanges> GetContactChanges(string deltaToken, Independentsoft.Graph.QueryOptions.Query query)
		{
			if (deltaToken == null)
			{
				throw new ArgumentNullException(nameof(deltaToken));
			}

			// A token starting with "http" in any case is taken as a complete link, such as a
			// stored next or delta link. Otherwise it is appended, so "abc" yields root +
			// "/me/contacts/delta?$deltatoken=abc".
			string uri = deltaToken.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? deltaToken : _serviceRootUrl + "/me/contacts/delta?$deltatoken=" + deltaToken; 
			if (query != null)
			{
				// The URI already has a query part, so options are joined with "&" using
				// GetQueryString instead of ToString.
				uri += "&" + query.GetQueryString();
			}

			ContactChanges contactChanges = new ContactChanges();

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))  
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject responseJson = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (responseJson != null)
							{
								foreach (JsonObject jsonObject in responseJson.GetArrayValues("value"))
								{
									Contact item = new Contact(jsonObject);
									contactChanges.Contacts.Add(item);
								}

								// Either link can be passed back later as deltaToken, and the http
								// check above then uses it unchanged.
								contactChanges.NextLink = responseJson.GetStringValue("@odata.nextLink");

								contactChanges.DeltaLink = responseJson.GetStringValue("@odata.deltaLink");
							}
						}	
					}
					else
					{
						await OnRequestError(response, uri, null).ConfigureAwait(false);
					}
				}
			}
			
			return contactChanges;
		}

		private async Task<ContactChanges> GetContactChangesCore(string deltaToken, Independentsoft.Graph.QueryOptions.Query query)
		{
			// A non-null token goes to the public overload, so that overload's null check never
			// fires from here.
			if (deltaToken != null)
			{
				return await GetContactChanges(deltaToken, query).ConfigureAwait(false);
			}

			string uri = _serviceRootUrl + "/me/contacts/delta";

			if (query != null)
			{
				uri += query.ToString();
			}

			using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					// If OnRequestError returns, execution continues and the error body is still
					// parsed into a ContactChanges.
					if (!response.IsSuccessStatusCode)
					{
						await OnRequestError(response, uri, null).ConfigureAwait(false);
					}

					using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						// Here the JSON constructor of ContactChanges does the mapping, unlike the
						// token overload, which fills the contacts and links field by field.
						return new ContactChanges((JsonObject)new JsonParser(new StreamReader(stream)).Parse());
					}
				}
			}
		}
    }
}
