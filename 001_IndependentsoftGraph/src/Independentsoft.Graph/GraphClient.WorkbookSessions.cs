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
			return RefreshWorkbookSessionInternal(workbookId, null, null);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		/// <param name="sessionId" >key: id of workbookSessionInfo</param>
		public Task RefreshWorkbookSession(string workbookId, string sessionId)
		{
			return RefreshWorkbookSessionInternal(workbookId, sessionId, null);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		public Task RefreshWorkbookSession(string workbookId, ResourceId resourceId)
		{
			return RefreshWorkbookSessionInternal(workbookId, null, resourceId);
		}

		/// <param name="workbookId" >key: id of workbook</param>
		/// <param name="sessionId" >key: id of workbookSessionInfo</param>
		public Task RefreshWorkbookSession(string workbookId, string sessionId, ResourceId resourceId)
		{
			return RefreshWorkbookSessionInternal(workbookId, sessionId, resourceId);
		}

		#endregion

		#region CloseWorkbookSession

		/// <param name="workbookId" >key: id of workbook</param>
		public Task CloseWorkbookSession(string workbookId)
		{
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
		private string cjg(string workbookId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/createSession";

			return path;
		}

		private string cjh(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks";

			return path;
		}

		private string cji()
		{
			return _serviceRootUrl + "/workbooks";
		}

		private string cjj(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/createSession";
		}

		private string cjk(string workbookId, string sessionId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/refreshSession";
		}

		private string cjl(string workbookId, string sessionId, string columnId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId;
		}

		private string cjm(string workbookId, string sessionId, string columnId, string cellAddress)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId + "/cellAddress(address='" + cellAddress;
		}

		private string cjn(string workbookId, string sessionId, string columnId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId + "/delete";
		}

		private string cjo(string workbookId, string sessionId, string columnId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/columns/" + columnId;
		}

		private string cjp(string workbookId, string sessionId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId + "/close";
		}

		private string cjq(string workbookId, string sessionId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/" + sessionId;
		}

		private string cjr(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/refreshSession";
		}

		private string cjs(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/close";
		}

		private string cjt(string workbookId)
		{
			return _serviceRootUrl + "/workbooks/" + workbookId + "/delete";
		}

		private string cju(string workbookId, string sessionId, string rangeAddress, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/" + sessionId + "/range(address='" + rangeAddress;

			return path;
		}

		private string cjv(string workbookId, string sessionId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/" + sessionId + "/delete";

			return path;
		}

		private string cjw(string workbookId, string sessionId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/" + sessionId;

			return path;
		}

		private string cjx(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks/functions";

			return path;
		}

		private string cjy(string workbookId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + workbookId + "/functions";

			return path;
		}

		private string cjz(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks/application/functions";

			return path;
		}

		private string cka(UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path += "/workbooks/application";

			return path;
		}

		private string ckb(string itemId, UserId userId)
		{
			String path = _serviceRootUrl;

			if (userId != null)
			{
				path += userId.Path;
			}

			path = path + "/workbooks/" + itemId;

			return path;
		}

		private string ckc(UserId userId)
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

		private string ckd(string sessionId)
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

		private string cke(string sheetName)
		{
			return _serviceRootUrl + "/workbooks/worksheets/" + sheetName;
		}

		private string ckf(string sheetName)
		{
			return _serviceRootUrl + "/workbooks/worksheets/" + sheetName + "/delete";
		}

		private string ckg(string sheetName)
		{
			return _serviceRootUrl + "/workbooks/worksheets/" + sheetName + "/add";
		}

		private string ckh()
		{
			return _serviceRootUrl + "/workbooks/worksheets";
		}

		private string cki(UserId userId)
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

			path = path + "/me/drive/items/worksheets";

			return path;
		}

		private string ckj(ResourceId resourceId, string sessionId)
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

		private string ckk(ResourceId resourceId, string sessionId)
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

		private string ckl(ResourceId resourceId, string sessionId)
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

		private string ckm(ResourceId resourceId, string sessionId)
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

		private string ckn(ResourceId resourceId, string sessionId)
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

		private string ckp(UserId userId)
		{
			return _serviceRootUrl + userId.Path + "/drive";
		}

		private string ckq(UserId userId)
		{
			return ckr(userId, null);
		}

		#endregion
	}
}
