using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Todo;

namespace Independentsoft.Graph
{
	public partial class GraphClient 
	{
				public async Task<IList<TodoTaskList>> GetTodoTaskLists(UserId userId)
		{
			string url = MakeGetUserTasksListRequestUri(userId);
			IList<TodoTaskList> items = new List<TodoTaskList>();

			using (var request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								foreach (JsonValue item in jsonObject.GetArrayValues("value"))
								{
									TodoTaskList newItem = new TodoTaskList((JsonObject)item);
									items.Add(newItem);
								}                                
							}
						}
					}
					else
					{
						await MakeErrorAsync(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return items;
		}

				public async Task<IList<TodoTask>> GetTodoTasks(string taskListId, UserId userId)
		{
			return await RequestTodoTasksAsync(taskListId, userId).ConfigureAwait(false);
		}

		private async Task<IList<TodoTask>> RequestTodoTasksAsync(string taskListId, UserId userId)
		{
			if (taskListId == null)
			{
				throw new ArgumentNullException("taskListId");
			}

			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}

			string url = MakeGetTodoTasksRequestUri(taskListId, userId);
			IList<TodoTask> items = new List<TodoTask>();

			using (var request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								foreach (JsonValue item in jsonObject.GetArrayValues("value"))
								{
									TodoTask newItem = new TodoTask((JsonObject)item);
									items.Add(newItem);
								}                                
							}
						}
					}
					else
					{
						await MakeErrorAsync(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return items;
		}

				public async Task<IList<TodoTask>> GetTodoTasks(string taskListId, string userPrincipalName)
		{
			return await GetTodoTasks(taskListId, new UserId(userPrincipalName)).ConfigureAwait(false);
		}

				public async Task<IList<TodoTask>> GetTodoTasks(string taskListId)
		{
			return await GetTodoTasks(taskListId, new UserId()).ConfigureAwait(false);
		}

				public async Task<User> GetUser(UserId userId)
		{
			string url = MakeGetUserRequestUri(userId);
			User item = null;

			using (var request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendRequestAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								item = new User(jsonObject);    
							}
						}
					}
					else
					{
						await MakeErrorAsync(response, url, null).ConfigureAwait(false);
						return null;
					}
				}
			}

			return item;
		}

				public async Task<User> GetUser(string userPrincipalName)
		{
			return await GetUser(new UserId(userPrincipalName)).ConfigureAwait(false);
		}

				public async Task<User> GetUser()
		{
			return await GetUser(new UserId()).ConfigureAwait(false);
		}
	}
}
