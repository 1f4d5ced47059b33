/*
 * Fetches a user's to-do task lists and the tasks of one list by sending GET requests, parsing the
 * JSON reply and wrapping each element of its "value" array in a model object. Both fetchers share
 * one pattern: build the URL from the service root and the user's path, send it, then parse on
 * success or hand the response to OnRequestError. The public GetTodoTasks overloads all end in
 * RequestTodoTasksAsync, turning a principal name or no argument into a UserId first.
 */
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
				private async Task<IList<TodoTaskList>> GetTodoTaskListsInternal(UserId userId)
		{
			string url = _serviceRootUrl + userId.Path + "/todo/lists";
			IList<TodoTaskList> items = new List<TodoTaskList>();

			using (var request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// Only the "value" array of the top-level object is read; other fields
							// of the reply are ignored.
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
						// If OnRequestError returns instead of throwing, the method goes on and
						// returns the empty list.
						await OnRequestError(response, url, null).ConfigureAwait(false);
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
			// Checks come before the URL is built, so a null argument surfaces as
			// ArgumentNullException rather than a malformed request.
			if (taskListId == null)
			{
				throw new ArgumentNullException("taskListId");
			}

			if (userId == null)
			{
				throw new ArgumentNullException("userId");
			}

			string url = _serviceRootUrl + userId.Path + "/todo/lists/" + taskListId + "/tasks";
			IList<TodoTask> items = new List<TodoTask>();

			using (var request = new HttpRequestMessage(HttpMethod.Get, url))
			{
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(false))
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
						await OnRequestError(response, url, null).ConfigureAwait(false);
					}
				}
			}

			return items;
		}

				public async Task<IList<TodoTask>> GetTodoTasks(string taskListId, string userPrincipalName)
		{
			// The name goes into UserId unchecked, so the null check on userId here only sees the
			// wrapper object.
			return await GetTodoTasks(taskListId, new UserId(userPrincipalName)).ConfigureAwait(false);
		}

				public async Task<IList<TodoTask>> GetTodoTasks(string taskListId)
		{
			// The URL then uses whatever Path a UserId built without arguments gives.
			return await GetTodoTasks(taskListId, new UserId()).ConfigureAwait(false);
		}
	}
}
