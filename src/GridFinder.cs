using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>The results grids of the active window, by how they hold the focus, once they are found.</summary>
public class GridFinder
{
    public GridCollections Collections { get; internal set; }
}

public class GridCollections
{
    public FocusedGrids Focus { get; } = new FocusedGrids();
}

/// <summary>The grids that have the focus or hold it in a child control.</summary>
public class FocusedGrids
{
    public IList<GridControl> ControlOrAncestorFocused { get; } = new List<GridControl>();

    /// <summary>Repaints the grids.</summary>
    public void b()
    {
        foreach (GridControl grid in ControlOrAncestorFocused)
            grid.Invalidate();
    }
}
