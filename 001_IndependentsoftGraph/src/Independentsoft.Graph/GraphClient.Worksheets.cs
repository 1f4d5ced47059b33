/*
 * Exposes GraphClient's worksheet and workbook-table operations as chains of overloads. Each
 * shorter overload fills in the arguments it lacks and calls the fullest overload of its group:
 * null for resourceId, name or query, and false for valuesOnly. Only that fullest overload passes
 * the request on, to the matching Internal method. Nothing here keeps state, so the overloads can
 * be called in any order, and passing null yourself gives the same result as the shorter form.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Independentsoft.Graph.QueryOptions;
using Independentsoft.Graph.Workbooks;

namespace Independentsoft.Graph
{
	public partial class GraphClient
	{		
		/// <summary>
		/// Leaves resourceId null. Unlike the other groups, tables have no overload that takes only
		/// workbookId.
		/// </summary>
		public async Task<IList<Table>> GetWorkbookTables(string workbookId, Query query)
		{		
			return await this.GetWorkbookTables(workbookId, null, query); 
		}

		public async Task<IList<Table>> GetWorkbookTables(string workbookId, ResourceId resourceId)
		{		
			return await this.GetWorkbookTables(workbookId, resourceId, null); 
		}

		/// <summary>
		/// The other two table overloads end here, so GetWorkbookTablesInternal always gets all
		/// three arguments, nulls included.
		/// </summary>
		public async Task<IList<Table>> GetWorkbookTables(string workbookId, ResourceId resourceId, Query query)
		{			
			return await this.GetWorkbookTablesInternal(workbookId, resourceId, query); 
		}

		/// <summary>
		/// Both name and resourceId go on as null.
		/// </summary>
		public async Task<Worksheet> CreateWorksheet(string workbookId)
		{
			return await this.CreateWorksheet(workbookId, null, null);
		}

		public async Task<Worksheet> CreateWorksheet(string workbookId, string name)
		{
			return await this.CreateWorksheet(workbookId, name, null);
		}

		/// <summary>
		/// A bare null as the second argument fits both this overload and the string one, so a
		/// caller must cast it to choose one.
		/// </summary>
		public async Task<Worksheet> CreateWorksheet(string workbookId, ResourceId resourceId)
		{
			return await this.CreateWorksheet(workbookId, null, resourceId);
		}

		public async Task<Worksheet> CreateWorksheet(string workbookId, string name, ResourceId resourceId)
		{
			return await this.CreateWorksheetInternal(workbookId, name, resourceId);
		}

		/// <summary>
		/// Row and column are passed on unchanged and are not range-checked here; resourceId is
		/// null.
		/// </summary>
		public async Task<Cell> GetWorksheetCell(string workbookId, string worksheetId, int row, int column)
		{		
			return await this.GetWorksheetCell(workbookId, worksheetId, row, column, null); 
		}

		public async Task<Cell> GetWorksheetCell(string workbookId, string worksheetId, int row, int column, ResourceId resourceId)
		{
			return await this.GetWorksheetCellInternal(workbookId, worksheetId, row, column, resourceId);
		}

		/// <summary>
		/// Sets valuesOnly to false, the same default the ResourceId overload uses.
		/// </summary>
		public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId)
		{			
			return await this.GetWorksheetUsedRange(workbookId, worksheetId, false, null); 
		}

		public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, bool valuesOnly)
		{			
			return await this.GetWorksheetUsedRange(workbookId, worksheetId, valuesOnly, null); 
		}

		public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, ResourceId resourceId)
		{			
			return await this.GetWorksheetUsedRange(workbookId, worksheetId, false, resourceId); 
		}

		/// <summary>
		/// All four used-range overloads end here before calling GetWorksheetUsedRangeInternal.
		/// </summary>
		public async Task<Range> GetWorksheetUsedRange(string workbookId, string worksheetId, bool valuesOnly, ResourceId resourceId)
		{
			return await this.GetWorksheetUsedRangeInternal(workbookId, worksheetId, valuesOnly, resourceId);
		}

		public async Task<Worksheet> GetWorksheet(string workbookId, string worksheetId)
		{			
			return await this.GetWorksheet(workbookId, worksheetId, null); 
		}

		public async Task<Worksheet> GetWorksheet(string workbookId, string worksheetId, ResourceId resourceId)
		{
			return await this.GetWorksheetInternal(workbookId, worksheetId, resourceId);
		}

		public async Task<IList<Worksheet>> GetWorksheets(string workbookId)
		{	
			return await this.GetWorksheets(workbookId, null, null); 
		}

		public async Task<IList<Worksheet>> GetWorksheets(string workbookId, Query query)
		{			
			return await this.GetWorksheets(workbookId, null, query); 
		}

		public async Task<IList<Worksheet>> GetWorksheets(string workbookId, ResourceId resourceId)
		{			
			return await this.GetWorksheets(workbookId, resourceId, null); 
		}

		/// <summary>
		/// All four GetWorksheets overloads end here, with query and resourceId each possibly null.
		/// </summary>
		public async Task<IList<Worksheet>> GetWorksheets(string workbookId, ResourceId resourceId, Query query)
		{	
			return await this.GetWorksheetsInternal(workbookId, resourceId, query);
		}
	}
}
