using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using GraphService;
using Independentsoft.Graph.Files;
using Independentsoft.Graph.Users;
using Independentsoft.Graph.Workbooks;
using Xunit;
using Range = Independentsoft.Graph.Workbooks.Range;

namespace Independentsoft.Graph.Tests
{
    public class WorkbooksTests
    {
        private readonly GraphServiceHandler service = Service.Create();
        private readonly GraphClient client;

        public WorkbooksTests()
        {
            client = Service.SignedIn(service);
        }

        // What the workbook file holds but no workbook call writes (the drive item, cells, tables, names, comments).
        private Task<string> Seed(HttpMethod method, string path, string json)
        {
            return Service.Seed(service, client, method, path, json);
        }

        private Task<string> NewWorkbook(string name)
        {
            return Seed(HttpMethod.Post, "/me/drive/root/children", "{\"name\":\"" + name + "\"}");
        }

        [Fact]
        public async Task WorkbookSessionCreatedRefreshedClosedAndItsIdSentOnLaterCalls()
        {
            string book = await NewWorkbook("Budget.xlsx");

            WorkbookSessionInfo session = await client.CreateWorkbookSession(book);
            Assert.True(session.PersistChanges);
            Assert.Equal(session.Id, client.WorkbookSessionId);

            await client.RefreshWorkbookSession(book);
            await client.CreateWorksheet(book, "Q1");
            Assert.Single(await client.GetWorksheets(book));

            await client.CloseWorkbookSession(book);
            Assert.Null(client.WorkbookSessionId);

            GraphException closed = await Assert.ThrowsAsync<GraphException>(() => client.RefreshWorkbookSession(book, session.Id));
            Assert.Equal("itemNotFound", closed.Code);

            client.WorkbookSessionId = null;
            WorkbookSessionInfo unsaved = await client.CreateWorkbookSession(book, false);
            Assert.False(unsaved.PersistChanges);
            await client.CloseWorkbookSession(book, unsaved.Id);
        }

        [Fact]
        public async Task WorksheetsCreatedListedAndRead()
        {
            string book = await NewWorkbook("Budget.xlsx");

            Worksheet q1 = await client.CreateWorksheet(book, "Q1");
            Assert.Equal("Q1", q1.Name);
            await client.CreateWorksheet(book, "Q2");

            Assert.Equal(new[] { "Q1", "Q2" }, (await client.GetWorksheets(book)).Select(w => w.Name));
            Assert.Equal(new[] { "Q1", "Q2" }, (await client.GetWorksheets(book, new DriveId((await client.GetMyDrive()).Id))).Select(w => w.Name));

            Assert.Equal("Q1", (await client.GetWorksheet("/Budget.xlsx", q1.Id)).Name);
            Assert.Equal("Q2", (await client.GetWorksheet("/Budget.xlsx", "Q2")).Name);

            GraphException unknown = await Assert.ThrowsAsync<GraphException>(() => client.GetWorksheet("/Budget.xlsx", Guid.NewGuid().ToString("N")));
            Assert.Equal("itemNotFound", unknown.Code);
        }

        [Fact]
        public async Task WorksheetUsedRangeAndCellRead()
        {
            string book = await NewWorkbook("Sales.xlsx");
            Worksheet sheet = await client.CreateWorksheet(book, "Sales");
            await Seed(new HttpMethod("PATCH"), "/me/drive/items/" + book + "/workbook/worksheets/" + sheet.Id, "{\"values\":[[\"Item\",\"Qty\"],[\"Pens\",3],[\"\",\"\"]]}");

            Range used = await client.GetWorksheetUsedRange(book, sheet.Id, true);
            Assert.Equal("Sales!A1:B2", used.Address);
            Assert.Equal(2, used.RowCount);
            Assert.Equal(new[] { "Pens", "3" }, used.Rows[1].Cells.Select(c => c.Value));
            Assert.Equal(CellValueType.Double, used.Rows[1].Cells[1].ValueType);

            Assert.Equal("Sales!A1:B3", (await client.GetWorksheetUsedRange(book, sheet.Id)).Address);

            Cell cell = await client.GetWorksheetCell("/Sales.xlsx", "Sales", 1, 0);
            Assert.Equal("Sales!A2", cell.Address);
            Assert.Equal("Pens", cell.Value);
            Assert.Equal(CellValueType.String, cell.ValueType);
        }

        [Fact]
        public async Task TablesNamedItemsCommentsAndRepliesListed()
        {
            string book = await NewWorkbook("Orders.xlsx");
            string workbook = "/me/drive/items/" + book + "/workbook";
            await Seed(HttpMethod.Post, workbook + "/tables", "{\"name\":\"Orders\",\"showHeaders\":true}");
            await Seed(HttpMethod.Post, workbook + "/tables", "{\"name\":\"Returns\",\"showHeaders\":false}");
            await Seed(HttpMethod.Post, workbook + "/names", "{\"name\":\"TaxRate\",\"type\":\"Double\",\"value\":\"0.2\",\"visible\":true}");
            string comment = await Seed(HttpMethod.Post, workbook + "/comments", "{\"content\":\"Check the totals\",\"contentType\":\"plain\"}");
            await Seed(HttpMethod.Post, workbook + "/comments/" + comment + "/replies", "{\"content\":\"Done\",\"contentType\":\"plain\"}");

            Assert.Equal(new[] { "Orders", "Returns" }, (await client.GetWorkbookTables(book)).Select(t => t.Name));
            Assert.True((await client.GetWorkbookTables(book, new QueryOptions.Query { Top = 1 })).Single().ShowHeaders);

            NamedItem taxRate = (await client.GetWorkbookNamedItems(book)).Single();
            Assert.Equal("TaxRate", taxRate.Name);
            Assert.Equal("0.2", taxRate.Value);

            Assert.Equal("Check the totals", (await client.GetWorkbookComments(book)).Single().Content);
            Assert.Equal("Done", (await client.GetWorkbookCommentReplies(book, comment)).Single().Content);
        }

        [Fact]
        public async Task ChartsCreatedListedReadPositionedAndImageFetched()
        {
            string book = await NewWorkbook("Report.xlsx");
            Worksheet sheet = await client.CreateWorksheet(book, "Data");

            Chart column = await client.CreateWorkbookChart(new Chart { Type = ChartType.ColumnClustered, SourceData = "A1:B3", SeriesBy = ChartSeriesBy.Columns }, book, sheet.Id);
            Chart line = await client.CreateWorkbookChartAsync(new Chart { Type = ChartType.Line, SourceData = "A1:B3", SeriesBy = ChartSeriesBy.Rows }, book, sheet.Id, null);
            Assert.Equal("Chart 2", line.Name);
            Chart third = await client.CreateWorkbookChart(book, "worksheets/Data", new Chart { Type = ChartType.Line, SourceData = "A1:A3" });
            Assert.Equal(ChartType.Line, third.Type);

            Assert.Equal(new[] { column.Id, line.Id, third.Id }, (await client.GetWorkbookCharts(book, sheet.Id)).Select(c => c.Id));

            await client.SetWorkbookChartPosition(book, "Data", "Chart 2", "C3", "F10");
            Chart moved = await client.GetWorkbookChart(book, sheet.Id, line.Id);
            Assert.Equal(new[] { 96.0, 30.0, 192.0, 120.0 }, new[] { moved.Left, moved.Top, moved.Width, moved.Height });

            byte[] image = await client.GetWorkbookChartImage(book, sheet.Id, line.Id, 200, 100);
            Assert.Equal(new byte[] { 137, 80, 78, 71 }, image.Take(4));
            Assert.Equal(new byte[] { 0, 0, 0, 200, 0, 0, 0, 100 }, image.Skip(16).Take(8));

            GraphException unknown = await Assert.ThrowsAsync<GraphException>(() => client.GetWorkbookChart(book, sheet.Id, Guid.NewGuid().ToString("N")));
            Assert.Equal("itemNotFound", unknown.Code);

            UserId alex = new UserId("alex@contoso.com");
            string shared = await Seed(HttpMethod.Post, "/users/alex@contoso.com/drive/root/children", "{\"name\":\"Shared.xlsx\"}");
            Worksheet alexSheet = await client.CreateWorksheet(shared, "Data", alex);
            Chart alexChart = await client.CreateWorkbookChartAsync(new Chart { Type = ChartType.Pie, SourceData = "A1:B3" }, shared, alexSheet.Id, alex);
            Assert.Equal(alexChart.Id, (await client.GetWorkbookCharts(shared, alexSheet.Id, alex)).Single().Id);
        }

        [Fact]
        public async Task DriveActivitiesListedByDriveId()
        {
            string activity = await Seed(HttpMethod.Post, "/me/drive/root/activities", "{\"action\":{\"edit\":{}}}");

            Assert.Equal(activity, (await client.GetDriveItemActivities(new DriveId((await client.GetMyDrive()).Id))).Single().Id);
        }

        [Fact]
        public async Task WorkbookApplicationReadAndCalculationRequested()
        {
            string book = await NewWorkbook("Budget.xlsx");

            Assert.Equal(CalculationMode.Automatic, (await client.GetWorkbookApplication(book)).CalculationMode);

            await client.CalculateWorkbookApplication(book);
            await client.CalculateWorkbookApplication(book, CalculationType.Recalculate);
        }
    }
}
