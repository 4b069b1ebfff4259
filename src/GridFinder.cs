using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>Finds the results grids of the active query window.</summary>
public class GridFinder
{
    private readonly AddinHost host;

    public GridFinder(AddinHost host)
    {
        this.host = host;
        Collections = new GridCollections();
    }

    public GridCollections Collections { get; }

    /// <summary>Collects the grids under the window of the active document, in their order in the window.</summary>
    public void PopulateCollections()
    {
        IList<GridControl> grids = Collections.Focus.ControlOrAncestorFocused;
        grids.Clear();
        Window window = host.ActiveDocumentSource.GetActiveWindow();
        if (window != null)
            Collect(Control.FromHandle(window.HWnd), grids);
    }

    /// <summary>The selected cells of the grid by row and then column, each once; the row-number column is left out.</summary>
    public static IEnumerable<GridRowInfo> SelectedCells(GridControl grid)
    {
        return grid.SelectedCells
            .SelectMany(block => Enumerable.Range(0, (int)(block.Bottom - block.Y + 1))
                .SelectMany(row => Enumerable.Range(block.X, block.Right - block.X + 1).Select(column => new { Row = block.Y + row, Column = column })))
            .Where(cell => cell.Column > 0).Distinct().OrderBy(cell => cell.Row).ThenBy(cell => cell.Column)
            .Select(cell => new GridRowInfo(cell.Row, cell.Column));
    }

    private static void Collect(Control parent, IList<GridControl> grids)
    {
        foreach (Control control in parent.Controls)
        {
            if (control is GridControl)
                grids.Add((GridControl)control);
            else
                Collect(control, grids);
        }
    }
}

public class GridCollections
{
    public FocusedGrids Focus { get; } = new FocusedGrids();
}

public class FocusedGrids
{
    /// <summary>The grids of the window that holds the focus; the one with the focus itself is Focused.</summary>
    public IList<GridControl> ControlOrAncestorFocused { get; } = new List<GridControl>();

    /// <summary>Repaints the grids.</summary>
    public void Repaint()
    {
        foreach (GridControl grid in ControlOrAncestorFocused)
            grid.Invalidate();
    }
}
