/*
 * Fetches a message's or event's attachments, or a user's automatic-reply settings, with HTTP GET
 * and parses the JSON replies into typed objects. GetAttachments builds its URL from the service
 * root, an item path, the resource path and an optional query. It then turns each entry of the
 * response's "value" array into a typed attachment chosen by "@odata.type". The three
 * GetAutomaticRepliesSettings overloads all go through one private method that reads a single
 * settings object. Both paths pass failed responses to OnRequestError and otherwise return what
 * was parsed.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IO;
using Independentsoft.Json.Parser;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
    public partial class GraphClient
    {
		public async Task<IList<Attachment>> GetAttachments(ResourceId itemId, OutlookResourceId resourceId, QueryOptions.Query query = null)
		{
			if(resourceId == null)
			{
				throw new ArgumentNullException("resourceId");
			}

			// A null itemId falls back to "/me", giving for example root + "/me" + resourceId.Path
			// + "/attachments".
			string uriString = _serviceRootUrl + (itemId != null ? itemId.Path : "/me") + resourceId.Path + "/attachments";

			if (query != null)
			{
				// No "?" or "&" is added here, so the query's ToString output is joined to the URL
				// exactly as it stands.
				uriString += query.ToString();
			}

			List<Attachment> attachments = new List<Attachment>();

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, uriString))
			{
				using (var httpResponse = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (httpResponse.IsSuccessStatusCode)
					{
						using (var stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								foreach (JsonObject jobj in jsonObject.GetArrayValues("value"))
								{
									// Entries whose "@odata.type" matches none of the three cases
									// are skipped and never added to the list.
									switch (jobj.GetStringValue("@odata.type"))
									{
										case "#microsoft.graph.fileAttachment":
											FileAttachment fileAttachment = new FileAttachment(jobj);
											attachments.Add(fileAttachment);
											break;
										case "#microsoft.graph.itemAttachment":
											ItemAttachment itemAttachment = new ItemAttachment(jobj);
											attachments.Add(itemAttachment);
											break;
										case "#microsoft.graph.referenceAttachment":
											ReferenceAttachment referenceAttachment = new ReferenceAttachment(jobj);
											attachments.Add(referenceAttachment);
											break;
									}
								}
							}
						}
					}
					else
					{
						// If OnRequestError returns without throwing, the caller gets the empty
						// list.
						await OnRequestError(httpResponse, uriString, null).ConfigureAwait(false);
					}
				}
			}

			return attachments;
		}


		public async Task<AutomaticRepliesSetting> GetAutomaticRepliesSettings()
		{
			// Passes a UserId built with no argument, so that UserId's Path decides which mailbox
			// is read.
			return await GetAutomaticRepliesSettings(new UserId()).ConfigureAwait(false);
		}

		public async Task<AutomaticRepliesSetting> GetAutomaticRepliesSettings(string userId)
		{
			return await GetAutomaticRepliesSettings(new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<AutomaticRepliesSetting> GetAutomaticRepliesSettings(UserId userId)
		{
			return await GetAutomaticRepliesSettingsInternal(userId).ConfigureAwait(false);
		}

		private async Task<AutomaticRepliesSetting> GetAutomaticRepliesSettingsInternal(UserId userId)
		{
			// userId is not checked for null, so a null value fails when Path is read.
			string uriString = _serviceRootUrl + userId.Path + "/mailboxSettings/automaticRepliesSetting";

			AutomaticRepliesSetting automaticRepliesSettings = null;

			using (HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Get, uriString))
			{
				using (var httpResponse = await SendAsync(requestMessage).ConfigureAwait(false))
				{
					if (httpResponse.IsSuccessStatusCode)
					{
						using (var stream = await httpResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								automaticRepliesSettings = new AutomaticRepliesSetting(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(httpResponse, uriString, null).ConfigureAwait(false);
					}
				}
			}

			// Stays null when the request failed and OnRequestError returned, or when the body
			// parsed to null.
			return automaticRepliesSettings;
		}

	}
}
