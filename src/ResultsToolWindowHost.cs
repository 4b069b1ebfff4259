using System.Drawing;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

/// <summary>
/// The content of the results tool window: copies of results grids, top to bottom, each under a
/// caption in the colour of its query window.
/// </summary>
public class ResultsToolWindowHost : UserControl
{
    public const string WindowGuid = "{6D2E3C41-8B0A-4C55-9E61-2F4A7B90C311}";

    public ResultsToolWindowHost()
    {
        AutoScroll = true;
    }

    public void Clear()
    {
        while (Controls.Count > 0)
            Controls[0].Dispose();
    }

    /// <summary>Shows the grid, the show command having cleared the window first.</summary>
    public void ShowGrid(int viewIndex, string caption, GridControl grid, Color color)
    {
        AddGrid(viewIndex, caption, grid, color);
    }

    /// <summary>Adds a copy of the grid, the viewIndex-th of its query window, below the others.</summary>
    public void AddGrid(int viewIndex, string caption, GridControl grid, Color color)
    {
        AddCopy(caption + " - " + viewIndex, grid, color);
    }

    protected void AddCopy(string caption, GridControl grid, Color color)
    {
        Label label = new Label { Text = caption, BackColor = color, Dock = DockStyle.Top, AutoEllipsis = true };
        GridControl copy = new GridControl { Dock = DockStyle.Top, Height = 150 };
        Controls.Add(label);
        label.BringToFront();
        Controls.Add(copy);
        copy.BringToFront();
        copy.GridStorage = grid.GridStorage;
    }
}

/// <summary>The content of the mirror window: a copy of the grid that has the focus.</summary>
public class GridResultsToolWindow : ResultsToolWindowHost
{
    public new const string WindowGuid = "{0F7C5A92-3D18-4E6B-A2C4-81B95E6D7F20}";

    private GridControl activeGrid;

    /// <summary>Shows a copy of the grid in place of what the window showed.</summary>
    public void SetActiveGrid(GridControl grid, string caption, Color color)
    {
        Clear();
        AddCopy(caption, grid, color);
        activeGrid = grid;
    }

    /// <summary>Empties the window when it shows that grid.</summary>
    public void RemoveGrid(GridControl grid)
    {
        if (grid != activeGrid)
            return;
        Clear();
        activeGrid = null;
    }
}
