/*
 * Provides the workbook-session calls of GraphClient and the private helpers that build the
 * request URLs for workbook, worksheet, chart and drive operations. Each public Refresh and Close
 * overload forwards to one internal method, passing null for any session id or resource id the
 * caller left out. The URL helpers read only the shared _serviceRootUrl field. Most of them add an
 * optional user or resource path prefix, then fixed workbook segments, and for chart requests a
 * session_id query only when a session id is given.
 */
using System;
using System.Threading.Tasks;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{
		#region RefreshWorkbookSession

		/// <param name="workbookId" >key: id of workbook</param>
		public Task RefreshWorkbookSession(string workbookId)
		{
			// No session id and no resource id are given here, so both go to the internal method
			// as null; this overload and its three siblings differ only in which of those two
			// arguments they fill.
			return RefreshWorkbookSessionInternal(workbookId, null, null);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		/// <param name="sessionId" >key: id of workbookSessionInfo</param>
		public Task RefreshWorkbookSession(string workbookId, string sessionId)
		{
			// Session id is given; the resource id is still null.
			return RefreshWorkbookSessionInternal(workbookId, sessionId, null);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		public Task RefreshWorkbookSession(string workbookId, ResourceId resourceId)
		{
			// Resource id is given without a session id, so sessionId reaches the internal method
			// as null.
			return RefreshWorkbookSessionInternal(workbookId, null, resourceId);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		/// <param name="sessionId" >key: id of workbookSessionInfo</param>
		public Task RefreshWorkbookSession(string workbookId, string sessionId, ResourceId resourceId)
		{
			// Both optional arguments are passed through unchanged, so the caller may still pass
			// null for either one.
			return RefreshWorkbookSessionInternal(workbookId, sessionId, resourceId);
		}

		#endregion

		#region CloseWorkbookSession

		/// <param name="workbookId" >key: id of workbook</param>
		public Task CloseWorkbookSession(string workbookId)
		{
			// These overloads mirror the refresh overloads: each fills the same null gaps before
			// calling CloseWorkbookSessionInternal.
			return CloseWorkbookSessionInternal(workbookId, null, null);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		/// <param name="sessionId" >key: id of workbookSessionInfo</param>
		public Task CloseWorkbookSession(string workbookId, string sessionId)
		{
			return CloseWorkbookSessionInternal(workbookId, sessionId, null);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		public Task CloseWorkbookSession(string workbookId, ResourceId resourceId)
		{
			return CloseWorkbookSessionInternal(workbookId, null, resourceId);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		/// <param name="sessionId" >key: id of workbookSessionInfo</param>
		public Task CloseWorkbookSession(string workbookId, string sessionId, ResourceId resourceId)
		{
			return CloseWorkbookSessionInternal(workbookId, sessionId, resourceId);
		}

		#endregion



		#region Paths
		/// <summary>
		/// The user prefix is optional. With userId null the result is root +
		/// "/workbooks/w1/createSession"; with a userId, userId.Path sits between the root and
		/// "/workbooks".
		/// </summary>
		private string GetCreateWorkbookSessionUrl(string workbookId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/createSession";

			return path;
		}

		private string GetWorkbooksUrl(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks";

			return path;
		}

		/// <summary>
		/// Same result as GetWorkbooksUrl(null): no user prefix is ever added.
		/// </summary>
		private string GetWorkbooksUrl()
		{
			return _serviceRootUrl + "/workbooks";
		}

		private string GetCreateWorkbookSessionUrl(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/createSession";
		}

		/// <summary>
		/// The session id is placed as its own path segment between the workbook id and the action.
		/// For workbook "w1" and session "s1" this gives root + "/workbooks/w1/s1/refreshSession".
		/// </summary>
		private string GetRefreshWorkbookSessionUrl(string workbookId, string sessionId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/refreshSession";
		}

		private string GetWorkbookColumnUrl(string workbookId, string sessionId, string columnId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId;
		}

		private string GetWorkbookColumnCellAddressUrl(string workbookId, string sessionId, string columnId, string cellAddress)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId + "/cellAddress(address='" + cellAddress;
		}

		private string GetDeleteWorkbookColumnUrl(string workbookId, string sessionId, string columnId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId + "/delete";
		}

		/// <summary>
		/// Builds exactly the same string as GetWorkbookColumnUrl for the same three arguments.
		/// </summary>
		private string cjo(string workbookId, string sessionId, string columnId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId;
		}

		private string GetCloseWorkbookSessionUrl(string workbookId, string sessionId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/close";
		}

		private string GetWorkbookSessionUrl(string workbookId, string sessionId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId;
		}

		/// <summary>
		/// This overload has no session segment, so the action follows the workbook id directly.
		/// </summary>
		private string GetRefreshWorkbookSessionUrl(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/refreshSession";
		}

		private string GetCloseWorkbookUrl(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/close";
		}

		private string GetDeleteWorkbookUrl(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/delete";
		}

		/// <summary>
		/// The range address is appended right after "range(address='", and the method adds nothing
		/// after it.
		/// </summary>
		private string GetWorkbookRangeUrl(string workbookId, string sessionId, string rangeAddress, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/" + sessionId + "/range(address='" + rangeAddress;

			return path;
		}

		/// <summary>
		/// Same prefix rule as the other user-aware builders: userId.Path is added only when userId
		/// is non-null, then the workbook and session segments and "/delete".
		/// </summary>
		private string GetDeleteWorkbookSessionUrl(string workbookId, string sessionId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/" + sessionId + "/delete";

			return path;
		}

		private string GetWorkbookSessionUrl(string workbookId, string sessionId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/" + sessionId;

			return path;
		}

		private string GetWorkbookFunctionsUrl(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks/functions";

			return path;
		}

		private string GetWorkbookFunctionsUrl(string workbookId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/functions";

			return path;
		}

		private string GetWorkbookApplicationFunctionsUrl(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks/application/functions";

			return path;
		}

		private string GetWorkbookApplicationUrl(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks/application";

			return path;
		}

		private string GetUserWorkbookUrl(string itemId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + itemId;

			return path;
		}

		/// <summary>
		/// Both branches append the same suffix, so the only difference is whether userId.Path
		/// comes before it.
		/// </summary>
		private string GetWorksheetsUrl(UserId userId)
		{
			String path = _serviceRootUrl;
			
			if (userId != null)
			{
				path += userId.Path;
				path += "/workbooks/worksheets";
			}
			else
			{
				path += "/workbooks/worksheets";
			}

			return path;
		}

		/// <summary>
		/// Only null counts as having no session here. An empty string still takes the first branch
		/// and gives "getActiveChartsInAllWorksheets(session_id='')", while null gives
		/// "getActiveChartsInAllWorksheets()".
		/// </summary>
		private string GetActiveChartsInAllWorksheetsUrl(string sessionId)
		{
			String path = _serviceRootUrl;
			
			if (sessionId != null)
			{
				path = path + "/workbooks/getActiveChartsInAllWorksheets(session_id='" + sessionId + "')";
			}
			else
			{
				path += "/workbooks/getActiveChartsInAllWorksheets()";
			}		

			return path;
		}

		private string GetWorksheetUrl(string sheetName)
		{
			return _serviceRootUrl + "/workbooks/worksheets/" + sheetName;
		}

		private string GetDeleteWorksheetUrl(string sheetName)
		{
			return _serviceRootUrl + "/workbooks/worksheets/" + sheetName + "/delete";
		}

		private string GetAddWorksheetUrl(string sheetName)
		{
			return _serviceRootUrl + "/workbooks/worksheets/" + sheetName + "/add";
		}

		private string GetWorksheetsUrl()
		{
			return _serviceRootUrl + "/workbooks/worksheets";
		}

		/// <summary>
		/// The drive path always has a user segment: when userId is null, the Path of a newly
		/// constructed UserId is used instead.
		/// </summary>
		private string GetDriveItemsWorksheetsUrl(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}
			else
			{
				path += new UserId().Path;
			}

			path = path + "/drive/items/worksheets";

			return path;
		}

		/// <summary>
		/// The resource prefix is optional. The query string is added only for a non-null,
		/// non-empty session id, so "s1" gives "...getActiveChartsInWorksheet?session_id=s1" and ""
		/// gives no query.
		/// </summary>
		private string GetActiveChartsInWorksheetUrl(ResourceId resourceId, string sessionId)
		{
			String path = _serviceRootUrl;

			if (resourceId != null)
			{
				path += resourceId.Path;
			}

			path += "/workbooks/getActiveChartsInWorksheet";

			if (sessionId != null && sessionId.Length > 0)
			{
				path += "?session_id=" + sessionId;
			}

			return path;
		}

		/// <summary>
		/// Follows the same pattern as GetActiveChartsInWorksheetUrl: an optional resource prefix,
		/// a fixed segment, then an optional session_id query.
		/// </summary>
		private string GetChartAreaPositionAndSizeUrl(ResourceId resourceId, string sessionId)
		{
			String path = _serviceRootUrl;

			if (resourceId != null)
			{
				path += resourceId.Path;
			}

			path += "/workbooks/chartAreaPositionAndSize";

			if (sessionId != null && sessionId.Length > 0)
			{
				path += "?session_id=" + sessionId;
			}

			return path;
		}

		private string GetChartTitleUrl(ResourceId resourceId, string sessionId)
		{
			String path = _serviceRootUrl;

			if (resourceId != null)
			{
				path += resourceId.Path;
			}

			path += "/workbooks/chartTitle";

			if (sessionId != null && sessionId.Length > 0)
			{
				path += "?session_id=" + sessionId;
			}

			return path;
		}

		/// <summary>
		/// The chart index is fixed at 0 in the path. The session id, when non-empty, is added as a
		/// query after the parenthesised index.
		/// </summary>
		private string GetFirstChartUrl(ResourceId resourceId, string sessionId)
		{
			String path = _serviceRootUrl;

			if (resourceId != null)
			{
				path += resourceId.Path;
			}

			if (sessionId != null && sessionId.Length > 0)
			{
				path += "/workbooks/chartAt(index=0)?session_id=" + sessionId;
			}
			else
			{
				path += "/workbooks/chartAt(index=0)";
			}

			return path;
		}

		/// <summary>
		/// An empty or null session id both produce the bare "/workbooks/charts/Add" path.
		/// </summary>
		private string GetAddChartUrl(ResourceId resourceId, string sessionId)
		{
			String path = _serviceRootUrl;

			if (resourceId != null)
			{
				path += resourceId.Path;
			}

			if (sessionId != null && sessionId.Length > 0)
			{
				path += "/workbooks/charts/Add?session_id=" + sessionId;
			}
			else
			{
				path += "/workbooks/charts/Add";
			}

			return path;
		}

		/// <summary>
		/// Unlike GetActiveChartsInAllWorksheetsUrl, this builder passes the session as a query
		/// string rather than a function argument, and it treats an empty string like null.
		/// </summary>
		private string cko(string sessionId)
		{
			String path = _serviceRootUrl;
			
			if (sessionId != null && sessionId.Length > 0)
			{
				path = path + "/workbooks/getActiveChartsInAllWorksheets?session_id=" + sessionId + "";
			}
			else
			{
				path += "/workbooks/getActiveChartsInAllWorksheets";
			}

			return path;
		}

		/// <summary>
		/// There is no null check here, so userId must be non-null. A null value raises
		/// NullReferenceException when Path is read.
		/// </summary>
		private string GetUserDriveUrl(UserId userId)
		{
			return _serviceRootUrl + userId.Path + "/drive";
		}

		/// <summary>
		/// Forwards to the two-argument GetMessagesUrl overload with null as the second argument.
		/// </summary>
		private string GetMessagesUrl(UserId userId)
		{
			return GetMessagesUrl(userId, null);
		}

		#endregion
	}
}
