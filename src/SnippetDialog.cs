using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

/// <summary>
/// The snippet editor: one row per snippet of the store, its shortcut, its text (a backslash is a
/// line break) and whether the shortcut ignores case; snippets are imported from and exported to
/// XML files. OK writes the store; rows without a shortcut are dropped.
/// </summary>
public class SnippetDialog : PlainDialog
{
    private readonly DataGridView grid = Grid(TextColumn("Shortcut"), TextColumn("Text"), CheckColumn("Ignore case"));
    private DataGridViewRow shownRow;

    public SnippetDialog(AddinHost host, ReplacementTextsProvider replacementTexts) : base("SQL Snippets")
    {
        foreach (XElement snippet in XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements("snippet"))
            AddRow(snippet);
        grid.Columns[1].FillWeight = 300;
        Button import = new Button { Text = "Import..." };
        Button export = new Button { Text = "Export..." };
        import.Click += (sender, e) => Import();
        export.Click += (sender, e) => Export();
        FlowLayoutPanel tools = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
        tools.Controls.AddRange(new Control[] { import, export });
        AddControls(grid, tools);
        Shown += (sender, e) => grid.CurrentCell = shownRow?.Cells[0] ?? grid.CurrentCell;
    }

    private void AddRow(XElement snippet)
    {
        DataGridViewRow row = grid.Rows[grid.Rows.Add(snippet.Element("shortcut").Value, snippet.Element("text").Value, bool.Parse(snippet.Element("ignorecase").Value))];
        row.Tag = snippet;
    }

    /// <summary>Shows the snippet whose shortcut or text is the given text; false when there is none.</summary>
    internal bool SelectSnippet(string text)
    {
        DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => !r.IsNewRow
            && (string.Equals((string)r.Cells[0].Value, text.Trim(), StringComparison.OrdinalIgnoreCase) || (string)r.Cells[1].Value == text));
        shownRow = row;
        return row != null;
    }

    /// <summary>Opens with a new snippet of that text, its shortcut to be typed.</summary>
    internal void AddNewSnippet(string title, string text)
    {
        Text = title;
        shownRow = grid.Rows[grid.Rows.Add("", text, true)];
    }

    /// <summary>The snippets ticked in the chosen file join the list, each in place of one with the same shortcut.</summary>
    private void Import()
    {
        using (SnippetImportForm form = new SnippetImportForm())
        {
            if (form.ShowDialog(this) != DialogResult.OK)
                return;
            foreach (SettingEntry entry in form.GetSelectedSnippets())
            {
                foreach (DataGridViewRow row in grid.Rows.Cast<DataGridViewRow>().Where(r => string.Equals((string)r.Cells[0].Value, entry.GetShortcut(), StringComparison.OrdinalIgnoreCase)).ToList())
                    grid.Rows.Remove(row);
                AddRow(XElement.Parse(entry.ToXml()));
            }
        }
    }

    /// <summary>Writes the snippets ticked in the saved store to the chosen file, in the store's own form.</summary>
    private void Export()
    {
        using (SnippetExportForm form = new SnippetExportForm())
        {
            if (form.ShowDialog(this) != DialogResult.OK || form.GetPathText() == "")
                return;
            File.WriteAllText(form.GetPathText(), "<SnippetCollection>" + string.Concat(form.GetSelectedSnippets().Select(entry => entry.ToXml())) + "</SnippetCollection>");
        }
    }

    protected override void Save()
    {
        XElement store = new XElement("SnippetCollection", new XAttribute("Date", DateTime.UtcNow.Ticks));
        foreach (DataGridViewRow row in grid.Rows)
        {
            if (string.IsNullOrEmpty((string)row.Cells[0].Value))
                continue;
            XElement snippet = row.Tag as XElement ?? XElement.Parse(new SettingEntry("", "", true, DateTime.Now.Ticks.ToString(), null).ToXml());
            snippet.SetElementValue("shortcut", row.Cells[0].Value);
            snippet.SetElementValue("text", row.Cells[1].Value ?? "");
            snippet.SetElementValue("ignorecase", true.Equals(row.Cells[2].Value));
            store.Add(snippet);
        }
        SqlSnippetSettings.GetInstance().SqlSnippets = store.ToString();
        SqlSnippetSettings.GetInstance().Save();
    }
}
