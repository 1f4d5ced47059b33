using Independentsoft.Graph.Files;
using Independentsoft.Graph.Todo;
using Independentsoft.Graph.Users;
using Independentsoft.Json.Parser;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList taskList, UserId userId)
		{
			return await UpdateTodoTaskList(taskList, null, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<TodoTaskList> UpdateTodoTaskList(TodoTaskList taskList, IList<string> changedPropertyNames, UserId userId)
		{
			return await UpdateTodoTaskListCore(taskList, changedPropertyNames, userId).ConfigureAwait(continueOnCapturedContext: false);
		}

		/// <summary>
		/// taskList and its Id must not be null; userId is used without a null check.
		/// </summary>
		private async Task<TodoTaskList> UpdateTodoTaskListCore(TodoTaskList taskList, IList<string> changedPropertyNames, UserId userId)
		{
			if (taskList == null)
			{
				throw new ArgumentNullException("taskList");
			}
			if (taskList.Id == null)
			{
				throw new ArgumentNullException("taskList.Id");
			}
			string requestUri = _serviceRootUrl + userId.Path + "/todo/lists/" + taskList.Id;
			// The body is kept in a variable so it can also be passed to OnRequestError on
			// failure.
			string content = taskList.ToUpdateJson(changedPropertyNames);
			TodoTaskList result = null;
			HttpRequestMessage request = new HttpRequestMessage(new HttpMethod("PATCH"), requestUri);
			try
			{
				request.Content = new StringContent(content, RequestEncoding, "application/json");
				using (HttpResponseMessage response = await SendAsync(request).ConfigureAwait(continueOnCapturedContext: false))
				{
					if (!response.IsSuccessStatusCode)
					{
						// If OnRequestError returns without throwing, the method returns null.
						await OnRequestError(response, requestUri, content).ConfigureAwait(continueOnCapturedContext: false);
					}
					else
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(continueOnCapturedContext: false))
						{
							// The cast throws if the top-level JSON value is not an object.
							JsonObject jsonObject = (JsonObject)new JsonParser(new StreamReader(stream)).Parse();
							if (jsonObject != null)
							{
								result = new TodoTaskList(jsonObject);
							}
						}
					}
				}
			}
			finally
			{
				// The request is disposed, along with its content, whether sending succeeds or
				// throws.
				if (request != null)
				{
					request.Dispose();
				}
			}
			return result;
		}

		public async Task<DriveItem> UploadDriveItem(string path, byte[] content)
		{
			return await UploadDriveItem(path, null, content).ConfigureAwait(continueOnCapturedContext: false);
		}

		public async Task<DriveItem> UploadDriveItem(string path, Stream content)
		{
			return await UploadDriveItem(path, null, content).ConfigureAwait(continueOnCapturedContext: false);
		}
	}
}
