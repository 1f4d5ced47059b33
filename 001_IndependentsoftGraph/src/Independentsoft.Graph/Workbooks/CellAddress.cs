/*
 * Parses and formats cell references such as "B12". A reference string is split into an optional
 * part before "!", a column index and a row number, and ToString rebuilds a reference from the two
 * indexes through ExcelColumn. Both indexes start at -1, meaning unset.
 */
using Independentsoft.Json;
using Independentsoft.Json.Parser;

namespace Independentsoft.Graph.Workbooks
{
    internal class CellAddress
    {
        internal string ColumnName;
        internal int ColumnIndex = -1;
        internal int RowIndex = -1;

        internal CellAddress()
        {
        }

        internal CellAddress(string cellReference)
        {
            ParseCellReference(cellReference);
        }

        internal CellAddress(string columnName, int rowIndex)
        {
            // ColumnName stays null here; only the index is kept.
            ColumnIndex = ExcelColumn.GetIndex(columnName);
            RowIndex = rowIndex;
        }

        internal CellAddress(string columnName, int columnIndex, int rowIndex)
        {
            ColumnName = columnName;
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }

        private void ParseCellReference(string text)
        {
            // For "Sheet1!B12", the text before "!" goes into ColumnName and "B12" is parsed. A
            // leading "!" (index 0) is not treated as a separator.
            int index = text.IndexOf("!", System.StringComparison.Ordinal);

            if (index > 0)
            {
                ColumnName = text.Substring(0, index);
                text = text.Substring(index + 1);
            }

            // The column part ends at the first digit after position 0. If no digit is found, both
            // indexes stay -1. int.Parse throws when the rest is not all numeric, as in "A1B".
            for (int i = 1; i < text.Length; i++)
            {
                if (char.IsNumber(text, i))
                {
                    string colName = text.Substring(0, i);

                    ColumnIndex = ExcelColumn.GetIndex(colName);

                    RowIndex = int.Parse(text.Substring(i), System.Globalization.CultureInfo.InvariantCulture);

                    break;
                }
            }
        }

        public override string ToString()
        {
            // Gives "" while either index is unset. ColumnName is not part of the output.
            if (ColumnIndex == -1 || RowIndex == -1)
            {
                return "";
            }

            return ExcelColumn.GetName(ColumnIndex) + RowIndex;
        }
    }
}
