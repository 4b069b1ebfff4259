using System.Collections.Generic;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>Moves the focus to a results grid of the active query window.</summary>
internal sealed class GridFocusHelpers
{
    private readonly AddinHost host;

    public GridFocusHelpers(AddinHost host)
    {
        this.host = host;
    }

    /// <summary>Focuses the first grid.</summary>
    public void RunFirst()
    {
        FocusGrid(0);
    }

    /// <summary>Focuses the second grid; with fewer grids nothing changes.</summary>
    public void RunSecond()
    {
        FocusGrid(1);
    }

    private void FocusGrid(int index)
    {
        host.GridFinder.PopulateCollections();
        IList<GridControl> grids = host.GridFinder.Collections.Focus.ControlOrAncestorFocused;
        if (index < grids.Count)
            grids[index].Focus();
    }
}
