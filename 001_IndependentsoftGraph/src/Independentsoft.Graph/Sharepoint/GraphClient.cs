using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		public async Task<WorkingHours> GetMailboxSettings(UserId userId = null)
		{
			string requestUrl = GetUri(userId) + "/mailboxSettings";
			WorkingHours result = null;
			using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await GetResponse(message).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new WorkingHours(jsonObject);
							}
						}
					}
					else
					{
						await HandleException(response, requestUrl).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		public async Task<Workbooks.Worksheet> GetWorksheet(string workbookPath, string worksheetId)
		{
			return await GetWorksheet(workbookPath, worksheetId, null).ConfigureAwait(false);
		}

		public async Task<Workbooks.Worksheet> GetWorksheet(string workbookPath, string worksheetId, ResourceId driveId)
		{
			return await GetWorksheetInternal(workbookPath, worksheetId, driveId).ConfigureAwait(false);
		}

		public async Task<Cell> GetWorksheetCell(string workbookPath, string worksheetId, int row, int column)
		{
			return await GetWorksheetCell(workbookPath, worksheetId, row, column, null).ConfigureAwait(false);
		}

		public async Task<Cell> GetWorksheetCell(string workbookPath, string worksheetId, int row, int column, ResourceId driveId)
		{
			return await GetWorksheetCellInternal(workbookPath, worksheetId, row, column, driveId).ConfigureAwait(false);
		}

		private async Task<Cell> GetWorksheetCellInternal(string workbookPath, string worksheetId, int row, int column, ResourceId driveId)
		{
			if (workbookPath == null)
			{
				throw new ArgumentNullException(nameof(workbookPath));
			}

			if (worksheetId == null)
			{
				throw new ArgumentNullException(nameof(worksheetId));
			}

			string requestUrl = GetDriveItemUri(driveId, workbookPath) + ":/workbook/worksheets/" + worksheetId + "/cell(row=" + row.ToString() + ", column=" + column.ToString() + ")";
			Cell result = null;
			using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await GetResponse(message).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Workbooks.Cell(jsonObject);
							}
						}
					}
					else
					{
						await HandleException(response, requestUrl).ConfigureAwait(false);
					}
				}
			}

			return result;
		}

		private async Task<Worksheet> GetWorksheetInternal(string workbookPath, string worksheetId, ResourceId driveId)
		{
			if (workbookPath == null)
			{
				throw new ArgumentNullException(nameof(workbookPath));
			}

			if (worksheetId == null)
			{
				throw new ArgumentNullException(nameof(worksheetId));
			}

			string requestUrl = GetDriveUri(driveId) + "/root:" + workbookPath + ":/workbook/worksheets/" + worksheetId;
			Worksheet result = null;
			using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await GetResponse(message).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Workbooks.Worksheet(jsonObject);
							}
						}
					}
					else
					{
						await HandleException(response, requestUrl).ConfigureAwait(false);
					}
				}
			}

			return result;
		}
	}
}
