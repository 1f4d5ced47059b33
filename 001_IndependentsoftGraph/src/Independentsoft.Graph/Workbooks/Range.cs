/*
 * Models a block of worksheet cells parsed from a JSON object, storing its counts, address and
 * visibility read-only and regrouping the per-cell arrays into Row objects that hold Cell
 * instances. The constructor first flattens each nested array into one list in reading order:
 * formulas, local and R1C1 formulas, number formats, text, value types and values. It then
 * rebuilds a rowCount by columnCount grid, taking each cell's entries from every list at the same
 * flat index. Cell addresses come from ExcelColumn.GetCellAddresses applied to the range address
 * and are indexed the same way.
 */
using System.Collections.Generic;
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    public class Range
    {
        private readonly string address;
        private readonly string addressLocal;
        private readonly int cellCount;
        private readonly int columnCount;
        private readonly bool hidden;
        private readonly int rowCount;
        /// <summary>
        /// Created empty and filled only by the JSON constructor, so a Range made with the public
        /// constructor has no rows and zero counts.
        /// </summary>
        private readonly IList<Row> rows = new List<Row>();

        public Range()
        {
        }

        /// <summary>
        /// Every flat list, including the address list, must hold at least rowCount × columnCount
        /// entries in row-major order, because the grid loop indexes them directly and a shorter
        /// list makes the indexer throw.
        /// </summary>
        internal Range(JsonObject jsonObject)
        {
            address = jsonObject.GetStringValue("address");
            addressLocal = jsonObject.GetStringValue("addressLocal");
            cellCount = jsonObject.GetIntValue("cellCount");
            columnCount = jsonObject.GetIntValue("columnCount");
            rowCount = jsonObject.GetIntValue("rowCount");
            hidden = jsonObject.GetBooleanValue("hidden");

            // Reads the Address property, which returns the field assigned just above, so this
            // line must stay after that assignment.
            IList<CellAddress> cellAddresses = ExcelColumn.GetCellAddresses(Address);
            IList<string> jsonFormulas = new List<string>();
            IList<string> jsonFormulasLocal = new List<string>();
            IList<string> jsonFormulasR1C1 = new List<string>();
            IList<string> jsonNumberFormat = new List<string>();
            IList<string> jsonText = new List<string>();
            IList<CellValueType> jsonValueTypes = new List<CellValueType>();
            IList<string> jsonValues = new List<string>();

            // Each element of formulas is one row array, and appending row after row flattens the
            // grid, so [["=A1","=B1"],["=A2","=B2"]] becomes =A1, =B1, =A2, =B2.
            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("formulas"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    jsonFormulas.Add(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString());
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("formulasLocal"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    jsonFormulasLocal.Add(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString());
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("formulasR1C1"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    jsonFormulasR1C1.Add(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString());
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("numberFormat"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    jsonNumberFormat.Add(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString());
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("text"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    jsonText.Add(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString());
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("valueTypes"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    // Value types are converted to the enum while flattening, so the grid loop can
                    // assign them directly.
                    jsonValueTypes.Add(EnumConverter.ParseCellValueType(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString()));
                }
            }

            foreach (JsonArray jsonArray in jsonObject.GetArrayValues("values"))
            {
                foreach (JsonValue jsonValue in jsonArray.Values)
                {
                    jsonValues.Add(jsonValue is JsonString ? ((JsonString)jsonValue).Value : jsonValue.ToString());
                }
            }

            // Rows and columns come from the reported counts, not from the array lengths; with
            // rowCount 0 no rows are added.
            for (int i = 0; i < rowCount; i++)
            {
                Row row = new Row();

                for (int j = 0; j < columnCount; j++)
                {
                    // Row-major flat index: in a 2 × 3 range, i = 1 and j = 2 give 1 × 3 + 2 = 5,
                    // which is the sixth entry and the last cell of the second row.
                    int index = i * columnCount + j;
                    Cell cell = new Cell();

                    // Address, row index and column index come from the computed address list
                    // rather than from the JSON arrays.
                    cell.Address = cellAddresses[index].ToString();
                    cell.RowIndex = cellAddresses[index].RowIndex;
                    cell.ColumnIndex = cellAddresses[index].ColumnIndex;
                    cell.Formula = jsonFormulas[index];
                    cell.FormulaLocal = jsonFormulasLocal[index];
                    cell.FormulaR1C1 = jsonFormulasR1C1[index];
                    cell.Format = jsonNumberFormat[index];
                    cell.Text = jsonText[index];
                    cell.ValueType = jsonValueTypes[index];
                    cell.Value = jsonValues[index];

                    row.Cells.Add(cell);
                }

                // Goes through the Rows property, which returns the same list as the rows field.
                Rows.Add(row);
            }
        }

        public string Address
        {
            get
            {
                return address;
            }
        }

        public string AddressLocal
        {
            get
            {
                return addressLocal;
            }
        }

        public int CellCount
        {
            get
            {
                return cellCount;
            }
        }

        public int ColumnCount
        {
            get
            {
                return columnCount;
            }
        }

        public bool Hidden
        {
            get
            {
                return hidden;
            }
        }

        public int RowCount
        {
            get
            {
                return rowCount;
            }
        }

        public IList<Row> Rows
        {
            get
            {
                return rows;
            }
        }
    }
}
