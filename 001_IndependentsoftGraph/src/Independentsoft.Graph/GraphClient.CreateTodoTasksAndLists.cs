/*
 * Creates to-do tasks and task lists for a user by POSTing JSON to the service and parsing the
 * JSON reply. The string and no-user overloads wrap their input in a UserId and delegate to the
 * UserId overloads, which build the URL from _serviceRootUrl and user.Path. Each core method
 * serializes with ToCreateJson, sends through SendAsync, and on success turns the body into the
 * returned object. On failure it hands the response to OnRequestError and returns null if that
 * call returns normally.
 */
using System;
using System.Web;
using System.IO;
using Independentsoft.Json.Parser;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Calendars;
using System.Net.Http;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.Contacts;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<TodoTask> CreateTodoTask(string listId, TodoTask task, string userPrincipalName)
		{
			return await CreateTodoTask(listId, task, new UserId(userPrincipalName)).ConfigureAwait(false);
		}

public async Task<TodoTask> CreateTodoTask(string listId, TodoTask task, UserId user)
		{
			if(listId == null)
			{
				throw new ArgumentNullException("listId");
			}

			if(task == null)
			{
				throw new ArgumentNullException("task");
			}
			
			string uri = _serviceRootUrl + user.Path + "/todo/lists/" + listId + "/tasks";
			string json = task.ToCreateJson();

			// Stays null when the status is not a success or when the parsed body is null.
			TodoTask result = null;

HttpRequestMessage httpRequestMessage = null;
			HttpResponseMessage httpResponseMessage = null;

			try                
			{
				httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
				httpRequestMessage.Content = new StringContent(json, RequestEncoding, "application/json");

				httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false);

				if(httpResponseMessage.IsSuccessStatusCode)
				{
using(Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						// The cast assumes the top-level JSON value is an object.
						JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

						if(jsonObject != null)
						{
							result = new TodoTask(jsonObject);
						}
					}
				}
				else
				{
					// The URI and request body are passed along with the failed response.
					await OnRequestError(httpResponseMessage, uri, json).ConfigureAwait(false);
				}
			}			
			finally
			{
// The null-conditional calls cover an exception thrown before either message was assigned.
httpResponseMessage?.Dispose();
				httpRequestMessage?.Dispose();
			}
			
			return result;
		}

		public async Task<TodoTaskList> CreateTodoTaskList(TodoTaskList list)
		{
			// The parameterless UserId supplies the path used when no user is named.
			return await CreateTodoTaskList(list, new UserId()).ConfigureAwait(false);
		}

		public async Task<TodoTaskList> CreateTodoTaskList(TodoTaskList list, string userPrincipalName)
		{
			return await CreateTodoTaskList(list, new UserId(userPrincipalName)).ConfigureAwait(false);
		}

		public async Task<TodoTaskList> CreateTodoTaskList(TodoTaskList list, UserId user)
		{
			if(list == null)
			{
				throw new ArgumentNullException("list");
			}
			
			// Unlike tasks, lists need no parent id, so the URL ends at the lists collection.
			string uri = _serviceRootUrl + user.Path + "/todo/lists";
			string json = list.ToCreateJson();

			TodoTaskList result = null;

HttpRequestMessage httpRequestMessage = null;
			HttpResponseMessage httpResponseMessage = null;

			try                
			{
				httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, uri);
				httpRequestMessage.Content = new StringContent(json, RequestEncoding, "application/json");

				httpResponseMessage = await SendAsync(httpRequestMessage).ConfigureAwait(false);

				if(httpResponseMessage.IsSuccessStatusCode)
				{
using(Stream stream = await httpResponseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
					{
						JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();

						if(jsonObject != null)
						{
							result = new TodoTaskList(jsonObject);
						}
					}
				}
				else
				{
					await OnRequestError(httpResponseMessage, uri, json).ConfigureAwait(false);
				}
			}			
			finally
			{
httpResponseMessage?.Dispose();
				httpRequestMessage?.Dispose();
			}
			
			return result;
		}
	}
}
