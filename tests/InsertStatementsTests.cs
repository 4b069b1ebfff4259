using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SSMSToolsPackFeatures.InsertStatements;
using Studio;
using Xunit;

public class InsertStatementsTests : IDisposable
{
    private StudioHost studio;

    public void Dispose() => studio?.MainForm.Close();

    internal const string Rows = "Id:int\tName\tPrice:decimal\n1\tAnn\t1.5\n2\tNULL\t-3\n\nCode:varbinary\tDay:bit\n0x0AFF\t1\n";

    /// <summary>The studio, shown, with a query window whose Execute showed the results; the grid of that index has the focus.</summary>
    internal static StudioHost Studio(string results, int focused)
    {
        var studio = StudioHost.Start();
        studio.MainForm.Show();
        studio.NewQuery();
        studio.SetQueryText("");
        studio.Results = results;
        studio.Execute();
        studio.ActiveQueryWindow.Grids[focused].Focus();
        return studio;
    }

    /// <summary>
    /// Runs the add-in command as a click does and then waits until done holds (or 30 s); each dialog it opens is
    /// handed to answer, which closes it by default. Returns the dialogs' captions.
    /// </summary>
    internal static List<string> Run(StudioHost studio, string command, Action<Form> answer = null, Func<bool> done = null)
    {
        var captions = new List<string>();
        var timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                captions.Add(form.Text);
                (answer ?? (f => f.Close()))(form);
            }
        };
        timer.Start();
        studio.RunCommand("Connect." + command);
        for (var start = DateTime.Now; done != null && !done() && DateTime.Now - start < TimeSpan.FromSeconds(30); Thread.Sleep(20))
            Application.DoEvents();
        timer.Stop();
        return captions;
    }

    private static string EditorText(StudioHost studio) => Text(studio.ActiveQueryWindow.Editor.Text);

    /// <summary>The text with "\n" line breaks.</summary>
    internal static string Text(string text) => text.Replace("\r\n", "\n");

    [Fact]
    public void OptionsDialogShowsTheSettingsAndCancelDropsAChange()
    {
        studio = Studio(Rows, 0);
        object shown = null;
        var captions = Run(studio, "s48891", form =>
        {
            shown = form.Controls.OfType<PropertyGrid>().Single().SelectedObject;
            InsertStatementsSettings.Default.AddGO = false;
            form.CancelButton.PerformClick();
        });

        Assert.Equal(new[] { "Insert Statements Options" }, captions);
        Assert.Same(InsertStatementsSettings.Default, shown);
        Assert.True(InsertStatementsSettings.Default.AddGO);
    }

    [Fact]
    public void ExportGridRowsPutsTheInsertsOfEveryGridInTheEditor()
    {
        studio = Studio(Rows, 0);
        Run(studio, "s48976", done: () => EditorText(studio) != "");

        Assert.Equal("INSERT INTO [Table1] ([Id], [Name], [Price]) VALUES (1, s40415Anns40415, 1.5)\n"
            + "INSERT INTO [Table1] ([Id], [Name], [Price]) VALUES (2, NULL, -3)\n"
            + "INSERT INTO [Table2] ([Code], [Day]) VALUES (s403910A-FF, s40528)\n", EditorText(studio));
    }

    [Fact]
    public void CopyFocusedValueCopiesTheCurrentCellsText()
    {
        studio = Studio(Rows, 0);
        var grid = studio.ActiveQueryWindow.Grids[0];
        grid.CurrentCell = grid.Rows[0].Cells[1];
        var captions = Run(studio, "s45155");

        Assert.Equal("Ann", Text(Clipboard.GetText()));
        Assert.Equal(new[] { "Test" }, captions);
    }

    [Fact]
    public void CopyColumnNamesPutsTheFocusedGridsColumnsInTheEditor()
    {
        studio = Studio(Rows, 1);
        Run(studio, "s45360");

        Assert.Equal("[Code], [Day]", EditorText(studio));
    }

    [Fact]
    public void InsertStatementsScriptOnlyTheFocusedGrid()
    {
        studio = Studio(Rows, 1);
        Run(studio, "s45615");

        Assert.Equal("INSERT INTO [Table2] ([Code], [Day]) VALUES (s403910A-FF, s40528)\n", EditorText(studio));
    }

    [Fact]
    public void SqlLiteralsOfTheSelectedCellsGoOneLineARow()
    {
        studio = Studio(Rows, 0);
        var grid = studio.ActiveQueryWindow.Grids[0];
        grid.ClearSelection();
        foreach (var (row, column) in new[] { (1, 2), (0, 0), (1, 1), (0, 1) })
            grid.Rows[row].Cells[column].Selected = true;
        Run(studio, "s45906");

        Assert.Equal("1, s37554Anns37554\nNULL, -3", EditorText(studio));
    }

    [Fact]
    public void InsertFromGridSecondaryCopiesTheStatementsToTheClipboard()
    {
        studio = Studio(Rows, 1);
        var captions = Run(studio, "s46249");

        Assert.Equal("INSERT INTO [Table2] ([Code], [Day]) VALUES (s403910A-FF, s40528)\n", Text(Clipboard.GetText()));
        Assert.Equal(new[] { "s40616" }, captions);
    }

    [Fact]
    public void GridFocusCommandsMoveTheFocusToTheFirstAndSecondGrid()
    {
        studio = Studio(Rows, 0);
        var grids = studio.ActiveQueryWindow.Grids;
        studio.ActiveQueryWindow.Editor.Focus();
        studio.RunCommand("Connect.s46575");
        bool second = grids[1].Focused;
        studio.RunCommand("Connect.s46448");

        Assert.True(second);
        Assert.True(grids[0].Focused);
    }

    [Fact]
    public void ScriptTableDataAsksForTheSelectedTablesAndTakesThemToTheServer()
    {
        studio = Studio(Rows, 0);
        studio.Connect("localhost", "master", "sa");
        studio.SetQueryText("dbo.T");
        studio.ActiveQueryWindow.Editor.SelectAll();
        string input = null;
        var captions = Run(studio, "ScriptTableData", form =>
        {
            if (form.Text != "s43723")
            {
                form.Close();
                return;
            }
            var boxes = form.Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<TextBox>()).ToList();
            input = boxes.First(b => b.Multiline && !b.ReadOnly).Text;
            var count = form.Controls.OfType<TextBox>().Single(b => b.Text == "s43570");
            count.Text = "10";
            // Enter in the row count box, handed on as the text box hands on a key.
            var enter = Message.Create(count.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
            typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(count, new object[] { enter });
        }, () => Application.OpenForms.Count == 1 && !studio.ActiveQueryWindow.Editor.Text.StartsWith("dbo"));

        Assert.Equal("dbo.T", input);
        Assert.Equal(new[] { "s43723", "Error" }, captions);
    }

    [Fact]
    public void TableRowsBecomeInsertsOfBatchSizeRowsInATransaction()
    {
        var table = new DataTable();
        table.Columns.Add("Id", typeof(int)).AutoIncrement = true;
        table.Columns.Add("Name", typeof(string));
        foreach (var name in new object[] { "a", DBNull.Value, "c" })
            table.Rows.Add(null, name);
        var settings = InsertStatementsSettings.Default;
        settings.BatchSize = 2;
        var inserter = new StatementInserter(null);
        string Script(bool values)
        {
            settings.UseValuesInsteadOfUnionALL = values;
            var writer = new StringWriter();
            inserter.ExportReader(table.CreateDataReader(), writer, "[dbo].[T]", new SearchWorker());
            return writer.ToString();
        }
        string values = Script(true), unions = Script(false);
        settings.BatchSize = 50;

        Assert.Equal("SET IDENTITY_INSERT [dbo].[T] ON\nBEGIN TRANSACTION\nINSERT [dbo].[T] ([Id],[Name])\nVALUES(0, s40415as40415),\n(1, NULL)\n"
            + "COMMIT TRANSACTION\nSELECT 'INSERT [dbo].[T]' as \"batch\", 2 as \"inserted\"\nGO\n\n"
            + "BEGIN TRANSACTION\nINSERT [dbo].[T] ([Id],[Name])\nVALUES(2, s40415cs40415)\n"
            + "COMMIT TRANSACTION\nSELECT 'INSERT [dbo].[T]' as \"batch\", 1 as \"inserted\"\nGO\n\nSET IDENTITY_INSERT [dbo].[T] OFF\n", Text(values));
        Assert.Contains("INSERT [dbo].[T] ([Id],[Name])\nSELECT 0, s40415as40415 UNION ALL\nSELECT 1, NULL\nCOMMIT", Text(unions));
    }

    [Fact]
    public void GridCommandsDoNothingWithoutAFocusedGridAndOnlyWarnWhenTheFeatureIsOff()
    {
        studio = Studio(Rows, 0);
        studio.ActiveQueryWindow.Editor.Focus();
        Run(studio, "s45615");
        string unfocused = EditorText(studio);

        studio.MainForm.Close();
        studio = Studio(Rows, 0);
        InsertStatementsSettings.Default.Enabled = false;
        var captions = Run(studio, "s46125");
        InsertStatementsSettings.Default.Enabled = true;

        Assert.Equal("", unfocused);
        Assert.Equal("", EditorText(studio));
        Assert.Equal(new[] { "s40573" }, captions);
    }
}
