using Independentsoft.Graph.Mails;
using Independentsoft.Graph.Sites;
using Independentsoft.Graph.Users;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Independentsoft.Graph.QueryOptions;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<IList<MessageRule>> GetMessageRules(string userId)
		{
			return await GetMessageRulesImplementation(new UserId(userId), null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<MessageRule>> GetMessageRules(UserId userId)
		{
			return await GetMessageRulesImplementation(userId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<MessageRule>> GetMessageRules(string userId, Query query)
		{
			return await GetMessageRulesImplementation(new UserId(userId), query).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<MessageRule>> GetMessageRules(UserId userId, Query query)
		{
			return await GetMessageRulesImplementation(userId, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<IList<MessageRule>> GetMessageRulesImplementation(UserId id, Query options)
		{
			string text = "/";
			if (id.Type == UserIdType.Id)
			{
				text += id.Id;
			}
			else
			{
				text += "users('" + id.Id + "')";
			}
			text += "/mailFolders/inbox/messageRules";
			Query query = new Query();
			if (options != null)
			{
				if (options.Expand != null)
				{
					query.Expand = options.Expand;
				}
				if (options.Filter != null)
				{
					query.Filter = options.Filter;
				}
				if (options.Select != null)
				{
					query.Select = options.Select;
				}
				if (options.OrderBy != null)
				{
					query.OrderBy = options.OrderBy;
				}
				if (options.Skip > 0)
				{
					query.Skip = options.Skip;
				}
				if (options.Top > 0)
				{
					query.Top = options.Top;
				}
			}
			string uri = text + query.ToUriString();
			JObject obj = (await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(false)).Object;
			IList<MessageRule> response = new List<MessageRule>();
			if (obj != null && obj["value"] != null)
			{
				foreach (JObject item in obj["value"])
				{
					response.Add(new MessageRule(item));
				}
			}
			return response;
		}

		public async Task<ListItem> UpdateListItem(string itemId, string listId, string siteId, IList<ListItemField> fields)
		{
			return await UpdateListItemImplementation(itemId, listId, siteId, fields, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<ListItem> UpdateListItem(string itemId, string listId, string siteId, IList<ListItemField> fields, ResourceId resourceId)
		{
			return await UpdateListItemImplementation(itemId, listId, siteId, fields, resourceId).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<ListItem> UpdateListItemImplementation(string itemId, string listId, string siteId, IList<ListItemField> fields, ResourceId resourceId)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = "sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			if (!string.IsNullOrWhiteSpace(resource))
			{
				uri = uri + "?$select=" + resource;
			}
			JObject fields2 = new JObject();
			foreach (ListItemField field in fields)
			{
				if (field.GetJsonValue() != null)
				{
					fields2.Add(field.Name, field.GetJsonValue());
				}
			}
			HttpResponseMessage httpResponse = await RequestAsync(new HttpMethod("PATCH"), uri, fields2.ToString()).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await CreateAndThrowExceptionAsync(httpResponse).ConfigureAwait(continueOnCapturedContext: false);
			}
			var jObject = await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(continueOnCapturedContext: false);
			return new ListItem(jObject.Object);
		}

		public async Task DeleteListItem(string itemId, string listId, string siteId)
		{
			await DeleteListItemImplementation(itemId, listId, siteId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task DeleteListItem(string itemId, string listId, string siteId, ResourceId resourceId)
		{
			await DeleteListItemImplementation(itemId, listId, siteId, resourceId).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task DeleteListItemImplementation(string itemId, string listId, string siteId, ResourceId resourceId)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = "sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			HttpResponseMessage httpResponse = await RequestAsync(HttpMethod.Delete, uri, null).ConfigureAwait(continueOnCapturedContext: false);
			if (!httpResponse.IsSuccessStatusCode)
			{
				await CreateAndThrowExceptionAsync(httpResponse).ConfigureAwait(continueOnCapturedContext: false);
			}
		}

		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId)
		{
			return await GetListItemImplementation(itemId, listId, siteId, null, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId, Query query)
		{
			return await GetListItemImplementation(itemId, listId, siteId, null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId, ResourceId resourceId)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = "sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			if (!string.IsNullOrWhiteSpace(resource))
			{
				uri = uri + "?$select=" + resource;
			}
			var obj = await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(continueOnCapturedContext: false);
			return new ListItem(obj.Object);
		}

		public async Task<ListItem> GetListItem(string itemId, string listId, string siteId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = "sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select = resource;
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					query2.Expand = query.Expand;
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			uri += query2.ToUriString();
			var obj = await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(continueOnCapturedContext: false);
			return new ListItem(obj.Object);
		}

		private async Task<ListItem> GetListItemImplementation(string itemId, string listId, string siteId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = "sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items/" + itemId;
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select = resource;
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					query2.Expand = query.Expand;
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			uri += query2.ToUriString();
			var obj = await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(continueOnCapturedContext: false);
			return new ListItem(obj.Object);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId)
		{
			return await GetListItemsImplementation(listId, siteId, null, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId, Query query)
		{
			return await GetListItemsImplementation(listId, siteId, null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId, ResourceId resourceId)
		{
			return await GetListItemsImplementation(listId, siteId, resourceId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<IList<ListItem>> GetListItems(string listId, string siteId, ResourceId resourceId, Query query)
		{
			return await GetListItemsImplementation(listId, siteId, resourceId, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<IList<ListItem>> GetListItemsImplementation(string listId, string siteId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = "sites";
			if (!string.IsNullOrWhiteSpace(siteId))
			{
				uri = uri + "/" + siteId;
			}
			else if (!string.IsNullOrWhiteSpace(resource))
			{
				uri += "/root";
			}
			uri = uri + "/lists/" + listId + "/items";
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select = resource;
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					query2.Expand = query.Expand;
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			uri += query2.ToUriString();
			JObject obj = (await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(continueOnCapturedContext: false)).Object;
			IList<ListItem> response = new List<ListItem>();
			if (obj != null && obj["value"] != null)
			{
				foreach (JObject item in obj["value"])
				{
					response.Add(new ListItem(item));
				}
			}
			return response;
		}

		public async Task<List> GetList(string siteId, string listId)
		{
			string uri = "sites/" + siteId + "/lists/" + listId;
			var jObject = await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(continueOnCapturedContext: false);
			return new List(jObject.Object);
		}

		public async Task<List> GetList(string siteId, string listId, Query query)
		{
			return await GetListImplementation(siteId, listId, null, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<List> GetList(string siteId, string listId, ResourceId resourceId)
		{
			return await GetListImplementation(siteId, listId, resourceId, null).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<List> GetList(string siteId, string listId, ResourceId resourceId, Query query)
		{
			return await GetListImplementation(siteId, listId, resourceId, query).ConfigureAwait(continueOnCapturedContext: false);
		}

		private async Task<List> GetListImplementation(string siteId, string listId, ResourceId resourceId, Query query)
		{
			string resource = "";
			if (resourceId != null)
			{
				resource = resourceId.GetName();
			}
			string uri = "sites/" + siteId + "/lists/" + listId;
			Query query2 = new Query();
			if (!string.IsNullOrWhiteSpace(resource))
			{
				query2.Select = resource;
			}
			if (query != null)
			{
				if (query.Expand != null)
				{
					query2.Expand = query.Expand;
				}
				if (query.Filter != null)
				{
					query2.Filter = query.Filter;
				}
			}
			uri += query2.ToUriString();
			var jObject = await GetResponseAsync(HttpMethod.Get, uri).ConfigureAwait(continueOnCapturedContext: false);
			return new List(jObject.Object);
		}
	}
}
