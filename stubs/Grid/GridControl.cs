// Stand-in for the management studio's results grid (Microsoft.SqlServer.Management.UI.Grid; the
// studio is not available here): the grid control under a query window, over a Windows Forms
// DataGridView, its storage of typed cell values with the column names and server type names,
// the selected cells as blocks, and a cell by row and column. Grid column 0 is the row-number column, so data column i is
// grid column i + 1, as in the studio.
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
            RowHeadersWidth = 50;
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
                for (int c = 0; c < value.NumColumns(); c++) Columns[Columns.Add("c" + c, value.GetColumnInfo(c).GetName())].SortMode = DataGridViewColumnSortMode.NotSortable;
                for (long r = 0; r < value.NumRows(); r++)
                {
                    int i = Rows.Add(Enumerable.Range(0, value.NumColumns()).Select(c => (object)StorageViewBase.Text(value.GetCellData(r, c))).ToArray());
                    Rows[i].HeaderCell.Value = (r + 1).ToString();
                }
            }
        }

        /// <summary>The columns with the row-number column.</summary>
        public int ColumnsNumber => storage == null ? 1 : storage.NumColumns() + 1;

        /// <summary>One block of one cell for each selected cell.</summary>
        public new BlockOfCellsCollection SelectedCells
        {
            get
            {
                var blocks = new BlockOfCellsCollection();
                foreach (DataGridViewCell cell in base.SelectedCells) blocks.Add(new BlockOfCells(cell.RowIndex, cell.ColumnIndex + 1));
                return blocks;
            }
        }

        /// <summary>The row and grid column of the current cell; -1 and 0 when there is none.</summary>
        public void GetCurrentCell(out long rowIndex, out int columnIndex)
        {
            rowIndex = CurrentCell == null ? -1 : CurrentCell.RowIndex;
            columnIndex = CurrentCell == null ? 0 : CurrentCell.ColumnIndex + 1;
        }
    }

    /// <summary>The rows of one result: typed values (DBNull for NULL) under named, typed columns.</summary>
    public class StorageViewBase
    {
        private readonly IList<IColumnInfo> columns;
        private readonly IList<object[]> rows;

        public StorageViewBase(IEnumerable<string> names, IEnumerable<string> dataTypeNames, IList<object[]> rows)
        {
            columns = names.Zip(dataTypeNames, (n, t) => (IColumnInfo)new Column { Name = n, DataTypeName = t }).ToList();
            this.rows = rows;
        }

        public int NumColumns() => columns.Count;
        public IColumnInfo GetColumnInfo(int column) => columns[column];
        public long NumRows() => rows.Count;
        public object GetCellData(long row, int column) => rows[(int)row][column];

        /// <summary>The text the grid shows for a value: NULL, 0x-hex binary, or the value's text.</summary>
        internal static string Text(object value) =>
            value is DBNull ? "NULL" : value is byte[] b ? "0x" + BitConverter.ToString(b).Replace("-", "")
            : value is DateTime d ? d.ToString("yyyy-MM-dd HH:mm:ss.fff") : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);

        private class Column : IColumnInfo
        {
            public string Name, DataTypeName;
            public string GetName() => Name;
            public string GetDataTypeName() => DataTypeName;
        }
    }

    public interface IColumnInfo
    {
        string GetName();
        /// <summary>The server type name, e.g. "nvarchar" or "int".</summary>
        string GetDataTypeName();
    }

    /// <summary>A rectangle of cells: X and Right are grid columns, Y and Bottom rows.</summary>
    public class BlockOfCells
    {
        public BlockOfCells(long row, int column)
        {
            Y = Bottom = row;
            X = Right = column;
        }

        public int X { get; }
        public long Y { get; }
        public int Right { get; }
        public long Bottom { get; }
    }

    public class BlockOfCellsCollection : List<BlockOfCells>
    {
    }

    /// <summary>One cell of the grid: its row and grid column.</summary>
    public class GridRowInfo
    {
        public GridRowInfo(long rowNumber, int columnNumber)
        {
            RowNumber = rowNumber;
            ColumnNumber = columnNumber;
        }

        public long RowNumber { get; }
        public int ColumnNumber { get; }
    }
}
