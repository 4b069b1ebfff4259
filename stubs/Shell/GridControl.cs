// Stand-in for the management studio's results grid (Microsoft.SqlServer.Management.UI.Grid; the
// studio is not available here): the grid control with its row storage and column count, and the
// block of cells a grid selection is made of.
using System.Windows.Forms;

namespace Microsoft.SqlServer.Management.UI.Grid
{
    public class GridControl : Control
    {
        public IGridStorage GridStorage { get; set; }

        public int ColumnsNumber { get; set; }
    }

    public interface IGridStorage
    {
        long NumRows();
    }

    public class BlockOfCells
    {
    }
}
