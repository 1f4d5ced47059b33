/*
 * Pairs a row number with its cells; callers fill the cell list in place.
 */
using System.Collections.Generic;

namespace Independentsoft.Graph.Workbooks
{
    public class Row
    {
        private readonly IList<Cell> cells = new List<Cell>();
        public int Index;

        public IList<Cell> Cells
        {
            get
            {
                return cells;
            }
        }
    }
}
