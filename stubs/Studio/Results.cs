// Stand-in for the management studio's results pane and tool windows (it cannot reach SQL Server
// here): Execute shows under the query window one results grid for each result set of Results, a
// tab-separated text that a test sets or that --results FILE reads. Result sets are separated by
// a blank line; the first line of each names the columns as "name:type" (type defaults to
// nvarchar), the other lines hold the values, "NULL" for NULL and 0x-hex for binary. An add-in's
// tool window is a panel docked at the right of the main window, with its caption on top.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;

namespace Studio
{
    public partial class StudioHost
    {
        /// <summary>The result sets the next Execute shows; null shows none.</summary>
        public string Results { get; set; }

        private void ShowResults(StudioWindow w)
        {
            if (w == null || Results == null) return;
            w.ResultsPanel.Controls.Clear();
            var sets = Results.Replace("\r\n", "\n").Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var set in sets)
            {
                var lines = set.Split('\n').Where(l => l.Length > 0).ToList();
                var columns = lines[0].Split('\t').Select(c => c.Split(':')).ToList();
                var types = columns.Select(c => c.Length > 1 ? c[1] : "nvarchar").ToList();
                var rows = lines.Skip(1).Select(l => l.Split('\t').Select((v, i) => Parse(v, types[i])).ToArray()).ToList();
                var grid = new GridControl
                {
                    Top = 125 * w.ResultsPanel.Controls.Count, Width = w.ResultsPanel.ClientSize.Width, Height = 120,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right, ContextMenuStrip = ContextMenu("Results Grid Context"),
                };
                w.ResultsPanel.Controls.Add(grid);
                grid.GridStorage = new StorageViewBase(columns.Select(c => c[0]), types, rows);
            }
            if (!w.Page.Controls.Contains(w.ResultsPanel)) w.Page.Controls.Add(w.ResultsPanel);
        }

        public Document GetDocument(Control control) => control == MainForm ? ActiveQueryWindow?.Document
            : QueryWindows.FirstOrDefault(w => w.Page == control || w.Page.Contains(control))?.Document;

        /// <summary>Creates the control of the class from the assembly in a new tool window, hidden.</summary>
        internal Window CreateToolWindow(string assembly, string className, string caption, ref object control)
        {
            var content = (Control)Activator.CreateInstance(Assembly.LoadFrom(assembly).GetType(className, true));
            var window = new StudioToolWindow(this, content, caption);
            MainForm.Controls.Add(window.Panel);
            MainForm.Controls.SetChildIndex(window.Panel, 1);
            control = content;
            return window;
        }

        /// <summary>The value of the text for the server type.</summary>
        private static object Parse(string text, string type)
        {
            var c = CultureInfo.InvariantCulture;
            switch (text == "NULL" ? "null" : type.Split('(')[0].ToLowerInvariant())
            {
                case "null": return DBNull.Value;
                case "int": return int.Parse(text, c);
                case "bigint": return long.Parse(text, c);
                case "smallint": return short.Parse(text, c);
                case "tinyint": return byte.Parse(text, c);
                case "bit": return text == "1" || text.ToLowerInvariant() == "true";
                case "decimal": case "numeric": case "money": case "smallmoney": return decimal.Parse(text, c);
                case "float": return double.Parse(text, c);
                case "real": return float.Parse(text, c);
                case "date": case "datetime": case "datetime2": case "smalldatetime": return DateTime.Parse(text, c);
                case "datetimeoffset": return DateTimeOffset.Parse(text, c);
                case "time": return TimeSpan.Parse(text, c);
                case "uniqueidentifier": return Guid.Parse(text);
                case "binary": case "varbinary": case "image":
                    return Enumerable.Range(0, text.Length / 2 - 1).Select(i => Convert.ToByte(text.Substring(2 + 2 * i, 2), 16)).ToArray();
                default: return text;
            }
        }
    }

    public partial class StudioWindow
    {
        /// <summary>The results pane under the editor, shown by the first Execute with results.</summary>
        public Panel ResultsPanel { get; } = new Panel { Dock = DockStyle.Bottom, Height = 250, AutoScroll = true };

        /// <summary>The results grids, top to bottom.</summary>
        public List<GridControl> Grids => ResultsPanel.Controls.OfType<GridControl>().ToList();
    }

    /// <summary>A tool window: its panel shows and hides with Visible; Caption is the text over its content.</summary>
    public class StudioToolWindow : StudioWindow, Window2
    {
        private readonly Label caption;
        private bool visible;

        internal StudioToolWindow(StudioHost host, Control content, string text) : base(host)
        {
            caption = new Label { Text = text, Dock = DockStyle.Top, Height = 20, BackColor = System.Drawing.SystemColors.ActiveCaption };
            content.Dock = DockStyle.Fill;
            Panel = new Panel { Dock = DockStyle.Right, Width = 420, Visible = false };
            Panel.Controls.Add(content);
            Panel.Controls.Add(caption);
        }

        public Panel Panel { get; }
        public new string Caption { get => caption.Text; set => caption.Text = value; }
        // Kept apart from the panel's, which stays false while the main window is not shown.
        public new bool Visible { get => visible; set => Panel.Visible = visible = value; }
        public new string Kind => "Tool";
    }
}
