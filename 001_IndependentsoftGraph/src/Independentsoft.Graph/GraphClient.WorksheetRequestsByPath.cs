/*
 * Fetches one worksheet, or one cell of a worksheet, from a workbook addressed by its path under a
 * drive root, through the Graph REST API. Both methods build a GET URL from GetDriveUri, send it
 * through SendAsync, and parse a successful JSON body into a Workbooks object. A failed status
 * goes to OnRequestError instead. Each returns null when the parsed body is null, or when
 * OnRequestError returns without throwing.
 */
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

			// The "/root:" and ":" pair addresses the workbook by its path from the drive root;
			// row 2, column 3 yields "cell(row=2, column=3)".
			string requestUrl = GetDriveUri(driveId) + "/root:" + workbookPath + ":/workbook/worksheets/" + worksheetId + "/cell(row=" + row.ToString() + ", column=" + column.ToString() + ")";
			Cell result = null;
			using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
				{
					if (response.IsSuccessStatusCode)
					{
						using (Stream stream = await response.Content.ReadAsStreamAsync().ConfigureAwait(false))
						{
							// The cast requires the top-level JSON value to be an object; any
							// other kind throws InvalidCastException.
							Independentsoft.Json.Parser.JsonObject jsonObject = (Independentsoft.Json.Parser.JsonObject)new Json.Parser.JsonParser(new StreamReader(stream)).Parse();

							if (jsonObject != null)
							{
								result = new Workbooks.Cell(jsonObject);
							}
						}
					}
					else
					{
						await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
					}
				}
			}

			// Still null here if the status failed and OnRequestError did not throw.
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

			// Same path form as the cell request, ending at the worksheet id.
			string requestUrl = GetDriveUri(driveId) + "/root:" + workbookPath + ":/workbook/worksheets/" + worksheetId;
			Worksheet result = null;
			using (HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Get, requestUrl))
			{
				using (HttpResponseMessage response = await SendAsync(message).ConfigureAwait(false))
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
						await OnRequestError(response, requestUrl, null).ConfigureAwait(false);
					}
				}
			}

			return result;
		}
	}
}
