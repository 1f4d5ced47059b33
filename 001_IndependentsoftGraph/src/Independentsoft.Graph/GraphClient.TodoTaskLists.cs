/*
 * Reads to-do task lists and single tasks for a user by sending HTTP GET requests and turning the
 * JSON replies into model objects. Public overloads that take no user, a string id or a UserId all
 * build a UserId and pass it on to a private worker. Each worker checks its ids, builds the
 * request URI from _serviceRootUrl and the user's Path, sends it through SendAsync and parses a
 * successful body. Failed responses go to OnRequestError instead of being parsed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Groups;
using Independentsoft.Graph.Todo;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph
{	
	public partial class GraphClient
	{
		/// <summary>
		/// Returns null when the body parses to null, or when OnRequestError returns without
		/// throwing; a null userId fails at userId.Path with a NullReferenceException.
		/// </summary>
		private async Task<TodoTask> GetTodoTaskInternal(string taskListId, string taskId, UserId userId)
		{
			if (taskListId == null)
			{
				throw new ArgumentNullException(Properties.Resources.Exception_Argument_null + " (taskListId)");
			}	
				
			if (taskId == null)
			{
				throw new ArgumentNullException(Properties.Resources.Exception_Argument_null + " (taskId)");
			}	
				
			string uri = _serviceRootUrl + userId.Path + "/todo/lists/" + taskListId + "/tasks" + "/" + taskId;
			TodoTask response = null;
				
			using (HttpRequestMessage httpWebRequest = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage httpWebResponse = await SendAsync(httpWebRequest).ConfigureAwait(false))
				{
					if (httpWebResponse.IsSuccessStatusCode)
					{
						using (Stream stream = await httpWebResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// Passing true lets StreamReader pick the encoding from a byte order
							// mark; the cast throws InvalidCastException if the top-level JSON
							// value is not an object.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream, true)).Parse();
								
							if (jsonObject != null)
							{
								response = new TodoTask(jsonObject);
							}
						}	
					}
					else
					{
						// The response stays null here, so the caller sees null unless
						// OnRequestError throws.
						await OnRequestError(httpWebResponse, uri, null).ConfigureAwait(false);
					}
				}
			}
				
			return response;
		}

		/// <summary>
		/// Uses a default UserId built with no argument, so the path comes from whatever that
		/// UserId's Path yields.
		/// </summary>
		public async Task<TodoTaskList> GetTodoTaskList(string taskListId)
		{
			return await GetTodoTaskList(taskListId, new UserId()).ConfigureAwait(false);
		}

		public async Task<TodoTaskList> GetTodoTaskList(string taskListId, string userId)
		{
			return await GetTodoTaskList(taskListId, new UserId(userId)).ConfigureAwait(false);
		}

		public async Task<TodoTaskList> GetTodoTaskList(string taskListId, UserId userId)
		{
			return await GetTodoTaskListInternal(taskListId, userId).ConfigureAwait(false);
		}

		private async Task<TodoTaskList> GetTodoTaskListInternal(string taskListId, UserId userId)
		{
			if (taskListId == null)
			{
				throw new ArgumentNullException(Properties.Resources.Exception_Argument_null + " (taskListId)");
			}	
				
			// Same URI scheme as the task lookup, stopping at the list id.
			string uri = _serviceRootUrl + userId.Path + "/todo/lists" + "/" + taskListId;
			TodoTaskList response = null;
				
			using (HttpRequestMessage httpWebRequest = new HttpRequestMessage(HttpMethod.Get, uri))
			{
				using (HttpResponseMessage httpWebResponse = await SendAsync(httpWebRequest).ConfigureAwait(false))
				{
					if (httpWebResponse.IsSuccessStatusCode)
					{
						using (Stream stream = await httpWebResponse.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream, true)).Parse();
								
							if (jsonObject != null)
							{
								response = new TodoTaskList(jsonObject);
							}
						}	
					}
					else
					{
						await OnRequestError(httpWebResponse, uri, null).ConfigureAwait(false);
					}
				}
			}
				
			// Null when parsing gave nothing or the request failed without an exception.
			return response;
		}

		public async Task<IList<TodoTaskList>> GetTodoTaskLists()
		{
			return await GetTodoTaskLists(new UserId()).ConfigureAwait(false);
		}

		public async Task<IList<TodoTaskList>> GetTodoTaskLists(string userId)
		{
			return await GetTodoTaskLists(new UserId(userId)).ConfigureAwait(false);
		}

		/// <summary>
		/// Both overloads above end here; the list request itself is made by
		/// GetTodoTaskListsInternal.
		/// </summary>
		public async Task<IList<TodoTaskList>> GetTodoTaskLists(UserId userId)
		{
			return await GetTodoTaskListsInternal(userId).ConfigureAwait(false);
		}
	}
}
