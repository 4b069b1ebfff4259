using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Studio;
using Xunit;

public class EditorContextMenuTests
{
    private static EditorContextMenu MenuOver(Form form, Control source)
    {
        form.Controls.Add(source);
        form.Show();
        var menu = new EditorContextMenu();
        source.ContextMenuStrip = menu;
        menu.Show(source, Point.Empty);
        // Mono names the source control only on a real right-click.
        typeof(ContextMenuStrip).GetMethod("SetSourceControl", BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(menu, new object[] { source });
        return menu;
    }

    private static void Click(EditorContextMenu menu, string caption)
    {
        menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == caption).PerformClick();
    }

    [Fact]
    public void InsertsAndReplacesTheTextOfTheSourceControlInTheActiveDocument()
    {
        var studio = StudioHost.Start();
        studio.NewQuery();
        studio.SetQueryText("SELECT 1" + "\r\n" + "SELECT 2");
        using (var form = new Form())
        {
        var menu = MenuOver(form, new TextBox { Text = "-- note" });

        Click(menu, "Insert at Start");
        Click(menu, "Insert at End");
        Assert.Equal("-- note\r\nSELECT 1\r\nSELECT 2\r\n-- note", studio.ActiveQueryWindow.Editor.Text);

        Click(menu, "Replace Window Text");
        Assert.Equal("-- note", studio.ActiveQueryWindow.Editor.Text);
        }
    }

    [Fact]
    public void TakesTheFirstColumnOfTheSelectedGridRowAndInsertsItAtTheCursor()
    {
        var studio = StudioHost.Start();
        studio.NewQuery();
        studio.SetQueryText("SELECT  FROM t");
        studio.ActiveQueryWindow.TextDocument.Selection.MoveToLineAndOffset(1, 8, false);
        var grid = new DataGridView { ColumnCount = 2, AllowUserToAddRows = false };
        grid.Rows.Add("a", "x");
        grid.Rows.Add("b", "y");
        using (var form = new Form())
        {
        var menu = MenuOver(form, grid);
        grid.CurrentCell = grid[1, 1];

        Click(menu, "Copy");
        Click(menu, "Insert at Cursor");

        Assert.Equal("b", Clipboard.GetText());
        Assert.Equal("SELECT b FROM t", studio.ActiveQueryWindow.Editor.Text);
        grid.ClearSelection();
        Click(menu, "Replace Active Document");
        Assert.Equal(ResourceStrings.GetString(22057), studio.ActiveQueryWindow.Editor.Text);
        }
    }
}
