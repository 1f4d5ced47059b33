// Part of the Graph stand-in: the Excel workbook calls (workbook items addressed by name,
// function arguments such as usedRange(valuesOnly=true), sessions and their workbook-session-id header, the application
// and calculate, the add actions, chart position and image, and the used range and cells of a worksheet's stored "values").
// It computes no formulas.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;

namespace GraphService
{
    public partial class GraphServiceHandler
    {
        private static readonly string[] workbookCollections = { "worksheets", "charts", "tables", "names", "comments" };
        private static readonly string[] calculationTypes = { "Recalculate", "Full", "FullRebuild" };
        private const double ColumnWidth = 48, RowHeight = 15;

        // Open sessions: session id -> key of its workbook.
        private readonly Dictionary<string, string> workbookSessions = new Dictionary<string, string>();

        // Called for every Graph path before the generic tree (after the drive has resolved its items): resolves what the
        // workbook calls address indirectly.
        private string Workbook(HttpRequestMessage request, string path, Dictionary<string, string> query)
        {
            int workbook = path.IndexOf("/workbook", StringComparison.OrdinalIgnoreCase);

            if (workbook < 0)
            {
                return path;
            }

            Match function = Regex.Match(path, @"^(.*)/([^/(]+)\(([^)]*)\)$");

            if (function.Success)
            {
                foreach (string argument in function.Groups[3].Value.Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] pair = argument.Split('=', 2);
                    query[pair[0].Trim()] = pair.Length > 1 ? pair[1].Trim().Trim('\'') : "";
                }

                path = function.Groups[1].Value + "/" + function.Groups[2].Value;
            }

            string[] segments = path.Split('/');

            for (int i = 1; i < segments.Length; i++)
            {
                string collection = string.Join("/", segments.Take(i));

                if (workbookCollections.Contains(segments[i - 1], StringComparer.OrdinalIgnoreCase) && Find(Key(collection + "/" + segments[i])) == null)
                {
                    segments[i] = Children(Key(collection)).Where(c => string.Equals((string)c.Value.Json["name"], segments[i], StringComparison.OrdinalIgnoreCase)).Select(c => (string)c.Value.Json["id"]).FirstOrDefault() ?? segments[i];
                }
            }

            path = string.Join("/", segments);
            IEnumerable<string> sessionHeader;

            if (request.Headers.TryGetValues("workbook-session-id", out sessionHeader) && !path.EndsWith("/createSession", StringComparison.OrdinalIgnoreCase))
            {
                string session = sessionHeader.First();
                string owner;

                if (!workbookSessions.TryGetValue(session, out owner) || owner != Key(path.Substring(0, workbook + "/workbook".Length)))
                {
                    throw Fail(HttpStatusCode.NotFound, "itemNotFound", "The session '" + session + "' does not exist or has been closed.");
                }

                query["workbook-session-id"] = session;
            }

            return path;
        }

        // POST …/workbook/createSession: a new session of the workbook.
        private HttpResponseMessage OnCreateSession(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject session = new JsonObject { ["id"] = Guid.NewGuid().ToString("N"), ["persistChanges"] = Body(body)["persistChanges"]?.DeepClone() ?? false };
            workbookSessions[(string)session["id"]] = key;
            return Json(HttpStatusCode.Created, session);
        }

        // POST …/workbook/refreshSession: the session named by the workbook-session-id header is still open (checked in Workbook).
        private HttpResponseMessage OnRefreshSession(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            SessionOf(query);
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        // POST …/workbook/closeSession: the session named by the header is closed.
        private HttpResponseMessage OnCloseSession(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            workbookSessions.Remove(SessionOf(query));
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        private static string SessionOf(Dictionary<string, string> query)
        {
            return query.GetValueOrDefault("workbook-session-id") ?? throw Fail(HttpStatusCode.BadRequest, "invalidRequest", "The workbook-session-id header is required.");
        }

        // GET …/workbook/application: the workbook's application, kept from its first read on (calculation mode Automatic).
        private HttpResponseMessage OnGetApplication(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Entry application = new Entry { Json = new JsonObject { ["calculationMode"] = "Automatic" }, Seq = ++clock, Version = clock };
            items[key + "/application"] = application;
            return Json(HttpStatusCode.OK, application.Json);
        }

        // POST …/workbook/application/calculate: a known calculation type is accepted (no formulas are computed here).
        private HttpResponseMessage OnCalculate(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            string calculationType = (string)Body(body)["calculationType"];

            if (!calculationTypes.Contains(calculationType))
            {
                throw Fail(HttpStatusCode.BadRequest, "invalidArgument", "The calculation type '" + calculationType + "' is not valid.");
            }

            return new HttpResponseMessage(HttpStatusCode.Accepted);
        }

        // POST …/{collection}/add (charts/add, worksheets/add, …): the body becomes an item of the collection; a chart gets Excel's name "Chart N".
        private HttpResponseMessage OnAdd(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject item = Body(body);

            if (Last(key) == "charts" && item["name"] == null)
            {
                item["name"] = "Chart " + (Children(key).Count() + 1);
            }

            return Json(HttpStatusCode.Created, Add(key, item));
        }

        // POST …/charts/{id}/setPosition: the chart's top and left move to the start cell, its size to the end cell.
        private HttpResponseMessage OnSetPosition(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            Entry chart = Get(key);
            JsonObject position = Body(body);
            int[] start = CellOf((string)position["startCell"] ?? throw Fail(HttpStatusCode.BadRequest, "invalidArgument", "The start cell is required."));
            chart.Json["left"] = start[1] * ColumnWidth;
            chart.Json["top"] = start[0] * RowHeight;

            if (position["endCell"] != null)
            {
                int[] end = CellOf((string)position["endCell"]);
                chart.Json["width"] = (end[1] - start[1] + 1) * ColumnWidth;
                chart.Json["height"] = (end[0] - start[0] + 1) * RowHeight;
            }

            chart.Version = ++clock;
            return new HttpResponseMessage(HttpStatusCode.NoContent);
        }

        // "B3" -> { row 2, column 1 } (zero-based).
        private static int[] CellOf(string address)
        {
            Match cell = Regex.Match(address.Substring(address.IndexOf('!') + 1), "^([A-Za-z]+)([0-9]+)$");

            if (!cell.Success)
            {
                throw Fail(HttpStatusCode.BadRequest, "invalidArgument", "The cell '" + address + "' is not valid.");
            }

            return new[] { int.Parse(cell.Groups[2].Value) - 1, cell.Groups[1].Value.ToUpperInvariant().Aggregate(0, (n, c) => n * 26 + c - 'A' + 1) - 1 };
        }

        private static string AddressOf(int row, int column)
        {
            string name = "";

            for (int i = column + 1; i > 0; i = (i - 1) / 26)
            {
                name = (char)('A' + (i - 1) % 26) + name;
            }

            return name + (row + 1);
        }

        // GET …/charts/{id}/image(width=…,height=…): a blank PNG of the asked size (the chart's own size when 0), base64 in "value".
        private HttpResponseMessage OnGetImage(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject chart = Get(key).Json;
            int width = int.Parse(query.GetValueOrDefault("width") ?? "0");
            int height = int.Parse(query.GetValueOrDefault("height") ?? "0");
            width = width > 0 ? width : (int)(((double?)chart["width"] ?? 360) * 4 / 3);
            height = height > 0 ? height : (int)(((double?)chart["height"] ?? 216) * 4 / 3);
            return Json(HttpStatusCode.OK, new JsonObject { ["value"] = Convert.ToBase64String(Png(width, height)) });
        }

        private static byte[] Png(int width, int height)
        {
            MemoryStream pixels = new MemoryStream();

            using (ZLibStream zlib = new ZLibStream(pixels, CompressionLevel.Fastest, true))
            {
                byte[] row = Enumerable.Repeat((byte)255, 1 + width * 3).ToArray();
                row[0] = 0;

                for (int y = 0; y < height; y++)
                {
                    zlib.Write(row, 0, row.Length);
                }
            }

            MemoryStream png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 2, 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", pixels.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static byte[] BigEndian(int value)
        {
            return new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            byte[] typed = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            uint crc = 0xFFFFFFFF;

            foreach (byte b in typed)
            {
                crc ^= b;

                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }

            png.Write(BigEndian(data.Length));
            png.Write(typed);
            png.Write(BigEndian((int)~crc));
        }

        // GET …/worksheets/{id}/usedRange: the range from A1 over the worksheet's stored "values" (rows of cells);
        // with valuesOnly=true, trailing empty rows and columns are left out.
        private HttpResponseMessage OnGetUsedRange(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            JsonObject sheet = Get(key).Json;
            JsonArray values = sheet["values"] as JsonArray ?? new JsonArray();
            int rows = values.Count;
            int columns = values.Select(r => (r as JsonArray)?.Count ?? 0).DefaultIfEmpty(0).Max();

            if (query.GetValueOrDefault("valuesonly") == "true")
            {
                while (rows > 0 && Enumerable.Range(0, columns).All(c => IsEmpty(ValueAt(sheet, "values", rows - 1, c))))
                {
                    rows--;
                }

                while (columns > 0 && Enumerable.Range(0, rows).All(r => IsEmpty(ValueAt(sheet, "values", r, columns - 1))))
                {
                    columns--;
                }
            }

            return Json(HttpStatusCode.OK, RangeOf(sheet, 0, 0, Math.Max(rows, 1), Math.Max(columns, 1)));
        }

        // GET …/worksheets/{id}/cell(row=…,column=…): one cell (zero-based row and column) as a range.
        private HttpResponseMessage OnGetCell(string key, Dictionary<string, string> query, byte[] body, Grant grant)
        {
            return Json(HttpStatusCode.OK, RangeOf(Get(key).Json, int.Parse(query["row"]), int.Parse(query["column"]), 1, 1));
        }

        private static JsonNode ValueAt(JsonObject sheet, string name, int row, int column)
        {
            return sheet[name] is JsonArray rows && row < rows.Count && rows[row] is JsonArray cells && column < cells.Count ? cells[column] : null;
        }

        private static bool IsEmpty(JsonNode value)
        {
            return value == null || (value is JsonValue v && v.TryGetValue(out string text) && text.Length == 0);
        }

        private static JsonObject RangeOf(JsonObject sheet, int row, int column, int rows, int columns)
        {
            string address = (string)sheet["name"] + "!" + AddressOf(row, column) + (rows * columns > 1 ? ":" + AddressOf(row + rows - 1, column + columns - 1) : "");
            JsonObject range = new JsonObject { ["address"] = address, ["addressLocal"] = address, ["rowIndex"] = row, ["columnIndex"] = column, ["rowCount"] = rows, ["columnCount"] = columns, ["cellCount"] = rows * columns, ["hidden"] = false };

            foreach (string name in new[] { "values", "text", "formulas", "formulasLocal", "formulasR1C1", "numberFormat", "valueTypes" })
            {
                range[name] = new JsonArray(Enumerable.Range(row, rows).Select(r => (JsonNode)new JsonArray(Enumerable.Range(column, columns).Select(c => CellProperty(sheet, name, r, c)).ToArray())).ToArray());
            }

            return range;
        }

        private static JsonNode CellProperty(JsonObject sheet, string name, int row, int column)
        {
            JsonNode value = ValueAt(sheet, "values", row, column);

            switch (name)
            {
                case "values":
                    return value?.DeepClone() ?? "";
                case "text":
                    return value == null ? "" : value is JsonValue v && v.TryGetValue(out string text) ? text : value.ToJsonString();
                case "numberFormat":
                    return "General";
                case "valueTypes":
                    return IsEmpty(value) ? "Empty" : value.GetValueKind() == System.Text.Json.JsonValueKind.String ? "String" : value.GetValueKind() == System.Text.Json.JsonValueKind.Number ? "Double" : "Boolean";
                default:
                    return (ValueAt(sheet, "formulas", row, column) ?? value)?.DeepClone() ?? "";
            }
        }
    }
}
