using System.Collections.Generic;

namespace Independentsoft.Graph.Workbooks
{
    internal static class ExcelColumn
    {
        internal static int GetIndex(string name)
        {
            int index = 0;

            foreach (char c in name.ToUpperInvariant())
            {
                if (c >= 'A' && c <= 'Z')
                {
                    index = index * 26 + (c - 'A' + 1);
                }
            }

            return index - 1;
        }

        internal static string GetName(int index)
        {
            string name = "";

            for (int i = index + 1; i > 0; i = (i - 1) / 26)
            {
                name = (char)('A' + (i - 1) % 26) + name;
            }

            return name;
        }

        internal static IList<CellAddress> GetCellAddresses(string address)
        {
            IList<CellAddress> addresses = new List<CellAddress>();

            if (string.IsNullOrEmpty(address))
            {
                return addresses;
            }

            string sheetName = null;
            int index = address.LastIndexOf('!');

            if (index >= 0)
            {
                sheetName = address.Substring(0, index);
                address = address.Substring(index + 1);
            }

            string[] corners = address.Split(':');
            CellAddress first = new CellAddress(corners[0]);
            CellAddress last = corners.Length > 1 ? new CellAddress(corners[1]) : first;

            for (int row = first.RowIndex; row <= last.RowIndex; row++)
            {
                for (int column = first.ColumnIndex; column <= last.ColumnIndex; column++)
                {
                    addresses.Add(new CellAddress(sheetName, column, row));
                }
            }

            return addresses;
        }
    }
}
