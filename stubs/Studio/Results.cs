// Stand-in for the management studio's results pane (it cannot reach SQL Server here): Execute
// shows under the query window a results grid of Results, a tab-separated text that a test sets:
// the first line names the columns, the other lines hold the values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.Grid;

namespace Studio
{
    public partial class StudioHost
    {
        /// <summary>The result the next Execute shows; null shows none.</summary>
        public string Results { get; set; }

        private void ShowResults(StudioWindow w)
        {
            if (w == null || Results == null) return;
            var lines = Results.Replace("\r\n", "\n").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            var grid = new GridControl { Dock = DockStyle.Fill, ContextMenuStrip = ContextMenu("Results Grid Context") };
            w.ResultsPanel.Controls.Clear();
            w.ResultsPanel.Controls.Add(grid);
            grid.GridStorage = new StorageViewBase(lines[0].Split('\t'), lines.Skip(1).Select(l => l.Split('\t').Cast<object>().ToArray()).ToList());
            if (!w.Page.Controls.Contains(w.ResultsPanel)) w.Page.Controls.Add(w.ResultsPanel);
        }
    }

    public partial class StudioWindow
    {
        /// <summary>The results pane under the editor, shown by the first Execute with results.</summary>
        public Panel ResultsPanel { get; } = new Panel { Dock = DockStyle.Bottom, Height = 250 };

        /// <summary>The results grids.</summary>
        public List<GridControl> Grids => ResultsPanel.Controls.OfType<GridControl>().ToList();
    }
}
