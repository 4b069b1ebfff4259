// Stand-in for the management studio's results grid (Microsoft.SqlServer.Management.UI.Grid; the
// studio is not available here): the grid control under a query window, over a Windows Forms
// DataGridView, the storage of its cells and the current cell. Grid column 0 is the row-number
// column, so data column i is grid column i + 1, as in the studio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : DataGridView
    {
        private StorageViewBase storage;

        public GridControl()
        {
            ReadOnly = true;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
        }

        /// <summary>The rows shown; setting it fills the grid with the cells' text.</summary>
        public StorageViewBase GridStorage
        {
            get => storage;
            set
            {
                storage = value;
                Rows.Clear();
                Columns.Clear();
                foreach (var name in value.Names) Columns.Add(name, name);
                for (long r = 0; r < value.NumRows(); r++) Rows.Add(Enumerable.Range(0, value.NumColumns()).Select(c => value.GetCellData(r, c)).ToArray());
            }
        }

        /// <summary>The row and grid column of the current cell; -1 and 0 when there is none.</summary>
        public void GetCurrentCell(out long rowIndex, out int columnIndex)
        {
            rowIndex = CurrentCell == null ? -1 : CurrentCell.RowIndex;
            columnIndex = CurrentCell == null ? 0 : CurrentCell.ColumnIndex + 1;
        }
    }

    /// <summary>The rows of one result under named columns.</summary>
    public class StorageViewBase
    {
        private readonly IList<object[]> rows;

        public StorageViewBase(IEnumerable<string> names, IList<object[]> rows)
        {
            Names = names.ToList();
            this.rows = rows;
        }

        internal IList<string> Names { get; }
        public int NumColumns() => Names.Count;
        public long NumRows() => rows.Count;
        public object GetCellData(long row, int column) => rows[(int)row][column];
    }
}
