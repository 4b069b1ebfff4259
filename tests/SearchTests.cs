using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SSMSToolsPackFeatures.Search;
using Studio;
using Xunit;
using static ServerGroupQueryTests;

public class SearchTests
{
    private static IEnumerable<Control> All(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

    private static T Find<T>(Control parent, string textOrName) where T : Control => All(parent).OfType<T>().First(c => c.Text == textOrName || c.Name == textOrName);

    private static void DismissDialog() => OnNextDialog(form => form.DialogResult = DialogResult.OK);

    /// <summary>Objects as the options dialog loads them: ticked, database, name, type, type code, module text.</summary>
    private static DataSet Objects()
    {
        var data = new DataSet();
        var objects = data.Tables.Add("s64766");
        objects.Columns.Add("selected", typeof(bool));
        foreach (var name in new[] { "database", "name", "type" })
            objects.Columns.Add(name);
        objects.Columns.Add("code", typeof(int));
        objects.Columns.Add("definition");
        objects.Rows.Add(true, "Sales", "dbo.Customer", "USER_TABLE", 1, null);
        objects.Rows.Add(true, "Sales", "dbo.Orders", "USER_TABLE", 1, null);
        objects.Rows.Add(true, "Sales", "dbo.GetCustomer", "SQL_STORED_PROCEDURE", 4, "SELECT * FROM dbo.Customer");
        objects.Rows.Add(false, "Sales", "dbo.CustArchive", "USER_TABLE", 1, null);
        objects.Rows.Add(true, "Ops", "dbo.Customer", "USER_TABLE", 1, null);
        return data;
    }

    private static SearchDialog OpenSearch(StudioHost studio)
    {
        studio.MenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Search tabpage").PerformClick();
        return Application.OpenForms.OfType<SearchDialog>().Last();
    }

    [Fact]
    public void SearchOnTheMainMenuOrItsKeyOpensTheDialogOverAQueryWindowOnly()
    {
        // Mono saves the settings a run did not set as blanks, the key among them.
        SearchTabPageSettings.GetDefault().RunSearchShortCut = "Ctrl+Alt+K";
        var studio = StudioHost.Start();
        int open = Application.OpenForms.OfType<SearchDialog>().Count();
        studio.MenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Search tabpage").PerformClick();
        Assert.Equal(open, Application.OpenForms.OfType<SearchDialog>().Count());

        studio.Connect("nosuch\\dev", "Sales", "sa");
        studio.NewQuery();
        var dialog = OpenSearch(studio);
        studio.PressKey(Keys.Control | Keys.Alt | Keys.K);

        Assert.Equal(open + 2, Application.OpenForms.OfType<SearchDialog>().Count());
        Assert.True(dialog.Visible);
        Assert.Same(studio.MainForm, dialog.Owner);
        foreach (var form in Application.OpenForms.OfType<SearchDialog>().ToList())
            form.Close();
    }

    [Fact]
    public void FindShowsTheFirstHitAndTheCountNextAndPreviousGoRoundAndCloseSavesTheHistory()
    {
        var studio = StudioHost.Start(server: "nosuch\\dev", database: "Sales", user: "sa");
        var dialog = OpenSearch(studio);
        Call(dialog.Options, "SetDataSet", Objects());
        var text = Find<TextBox>(dialog, "TextBox_SearchText");
        var label = Find<Label>(dialog, "Found");
        Find<CheckBox>(dialog, "checkBox1").Checked = true;
        Find<ComboBox>(dialog, "ComboBox_SearchType").SelectedIndex = 0;

        text.Text = "Cust";
        Find<Button>(dialog, "Button_Search").PerformClick();
        Assert.Equal("1s623222", label.Text);
        Assert.Equal("Sales.dbo.Customer", studio.StatusText);

        var next = Find<Button>(dialog, "Next Found Object(&F12)");
        var previous = Find<Button>(dialog, "Previous Found Object(&B)");
        next.PerformClick();
        Assert.Equal("2s623222", label.Text);
        Assert.Equal("Sales.dbo.GetCustomer", studio.StatusText);
        Call(dialog, "NextButton_KeyDown", next, new KeyEventArgs(Keys.Right));
        Assert.Equal("1s623222", label.Text);
        previous.PerformClick();
        Assert.Equal("2s623222", label.Text);
        Call(dialog, "PreviousButton_KeyDown", previous, new KeyEventArgs(Keys.PageUp));
        Assert.Equal("1s623222", label.Text);

        text.Text = "Invoice";
        Find<ComboBox>(dialog, "ComboBox_SearchType").SelectedIndex = 2;
        Find<Button>(dialog, "Button_Search").PerformClick();
        Assert.Equal("0s623220", label.Text);
        Assert.Equal("", studio.StatusText);

        dialog.Close();
        Assert.Equal(new[] { "Cust", "Invoice" }, SearchTabPageSettings.GetDefault().SearchItems.Cast<string>().Skip(SearchTabPageSettings.GetDefault().SearchItems.Count - 2));
        Assert.Equal(2, SearchTabPageSettings.GetDefault().LastSearchTypeIndex);
    }

    [Fact]
    public void ObjectsMatchByTypeModeWholeWordAndRegularExpression()
    {
        var objects = Objects().Tables[0];
        string[] Names(string text, SearchMode type, SearchMode mode = SearchMode.Contains, bool wholeWord = false, bool regex = false, string database = "Sales") =>
            SearchTabPage.FindObjects(objects, new[] { database }, text, type, mode, wholeWord, regex).Select(r => (string)r[2]).ToArray();

        Assert.Equal(new[] { "dbo.Customer" }, Names("customer", SearchMode.Objects, wholeWord: true));
        Assert.Equal(new[] { "dbo.Customer" }, Names("Cust", SearchMode.Objects, SearchMode.StartsWith));
        Assert.Equal(new[] { "dbo.Customer", "dbo.GetCustomer" }, Names("mer", SearchMode.Objects, SearchMode.EndsWith));
        Assert.Equal(new[] { "dbo.Orders" }, Names("Orders", SearchMode.Objects, SearchMode.Exact));
        Assert.Equal(new[] { "dbo.GetCustomer" }, Names("FROM dbo.Customer", SearchMode.Text));
        Assert.Equal(new[] { "dbo.Orders", "dbo.GetCustomer" }, Names("^Get|Orders$", SearchMode.Default));
        Assert.Equal(new[] { "dbo.Orders" }, Names("s$", SearchMode.Objects, regex: true));
        Assert.Equal(new[] { "dbo.GetCustomer" }, Names("Get Cust", SearchMode.Unset));
        Assert.Equal(new[] { "dbo.Customer" }, Names("Customer", SearchMode.Both, database: "Ops"));
    }

    [Fact]
    public void LoadFillsTheDatabasesThenTheObjectsAndAFailedLoadCanBeRetried()
    {
        StudioHost.Start();
        var options = new SearchOptionsForm(new TableExportWorker(), new UIConnectionInfo { ServerName = "nosuch\\dev", UserName = "sa" });
        options.Show();
        var load = Find<Button>(options, "s61571");
        var worker = (SearchWorker)typeof(SearchOptionsForm).GetField("bgWorkerGridFiller", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(options);

        DismissDialog();
        load.PerformClick();
        WaitFor(() => load.Enabled);
        Assert.Equal(0, Find<DataGridView>(options, "s61693").Rows.Count);

        Call(options, "bgWorkerGridFiller_RunWorkerCompleted", worker, new RunWorkerCompletedEventArgs(new List<string> { "Ops", "Sales" }, null, false));
        var databases = Find<DataGridView>(options, "s61693");
        Assert.Equal(new object[] { true, "Ops", true, "Sales" }, databases.Rows.Cast<DataGridViewRow>().SelectMany(r => new[] { r.Cells[0].Value, r.Cells[1].Value }));

        var data = Objects();
        var details = data.Tables.Add();
        foreach (var name in new[] { "selected", "database", "name", "column", "type", "code" })
            details.Columns.Add(name);
        data.Relations.Add("s64730", new[] { data.Tables[0].Columns[1], data.Tables[0].Columns[2] }, new[] { details.Columns[1], details.Columns[2] }, false);
        Call(options, "bgWorkerGridFiller_RunWorkerCompleted", worker, new RunWorkerCompletedEventArgs(data, null, false));

        var objects = Find<DataGridView>(options, "s62021");
        Assert.Equal(5, objects.Rows.Count);
        Assert.Equal(new[] { true, true, true, true, false, false }, objects.Columns.Cast<DataGridViewColumn>().Select(c => c.Visible));
        Assert.Same(data, options.GetDataSet());
        options.Close();
    }

    /// <summary>The options dialog of a studio, shown, with its database list loaded as one database, Sal.</summary>
    private static SearchOptionsForm OptionsWithTheDatabaseSal()
    {
        StudioHost.Start();
        var options = new SearchOptionsForm(new TableExportWorker(), new UIConnectionInfo { ServerName = "nosuch\\dev", UserName = "sa", AuthenticationType = 1 });
        options.Show();
        var worker = (SearchWorker)typeof(SearchOptionsForm).GetField("bgWorkerGridFiller", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(options);
        Call(options, "bgWorkerGridFiller_RunWorkerCompleted", worker, new RunWorkerCompletedEventArgs(new List<string> { "Sal" }, null, false));
        return options;
    }

    [Fact]
    public void TypeBoxesTickTheirObjectsAndASavedSearchComesBackWithItsTypes()
    {
        var options = OptionsWithTheDatabaseSal();
        var data = Objects();
        Call(options, "SetDataSet", data);

        Find<CheckBox>(options, "s61926").Checked = false;
        Assert.Equal(new object[] { false, false, true, false, false }, data.Tables[0].Rows.Cast<DataRow>().Select(r => r[0]));
        Assert.Equal(62, options.GetSearchFlags());
        Find<CheckBox>(options, "s61805").Checked = false;
        Find<CheckBox>(options, "s61805").Checked = true;
        Assert.Equal(63, options.GetSearchFlags());

        // The saved search reads its objects, the "all objects" box and the type filter from
        // tables under three hidden names; here they are three tables.
        data.Tables.Add("s64821").Columns.Add("s64828", typeof(bool));
        var saved = data.Tables.Add("s65416");
        var columns = data.Tables.Add("columns");
        foreach (var table in new[] { saved, columns })
        {
            table.Columns.Add("s65420", typeof(bool));
            table.Columns.Add("s65459");
            table.Columns.Add("s65444");
        }
        columns.Columns.Add("s65499");
        data.Relations.Add("s65451", new[] { saved.Columns[1], saved.Columns[2] }, new[] { columns.Columns[1], columns.Columns[2] }, false);
        saved.Rows.Add(true, "Sal", "dbo.Cust");
        saved.Rows.Add(false, "Sal", "dbo.Ord");
        columns.Rows.Add(true, "Sal", "dbo.Cust", "Id");
        columns.Rows.Add(false, "Sal", "dbo.Cust", "Nam");

        Find<TextBox>(options, "s61451").Text = "Cust";
        Find<CheckBox>(options, "s62078").Checked = true;
        Find<ComboBox>(options, "s61552").SelectedIndex = 2;
        Find<CheckBox>(options, "s61851").Checked = false;
        Find<CheckBox>(options, "s61939").Checked = false;
        var names = Find<ComboBox>(options, "s61821");
        names.Text = "Mine";
        Find<Button>(options, "s61743").PerformClick();

        Find<TextBox>(options, "s61451").Text = "";
        Find<CheckBox>(options, "s62078").Checked = false;
        Find<CheckBox>(options, "s61851").Checked = true;
        Find<CheckBox>(options, "s61939").Checked = true;
        saved.Rows[0][0] = false;
        columns.Rows[0][0] = false;
        names.SelectedIndex = names.Items.Count - 1;
        DismissDialog();
        Find<Button>(options, "s61764").PerformClick();

        Assert.Equal("Cust", options.GetSearchText());
        Assert.True(options.GetUseRegex());
        Assert.Equal(2, Find<ComboBox>(options, "s61552").SelectedIndex);
        Assert.Equal(1 | 4 | 8 | 16, options.GetSearchFlags());
        Assert.Equal(new object[] { true, true }, new[] { saved.Rows[0][0], columns.Rows[0][0] });
        Assert.Equal(false, columns.Rows[1][0]);
    }

    [Fact]
    public void TheAllObjectsBoxBeforeTheObjectsLoadChangesOnlyItselfAndASavedSearchUnticksTheRowsItDoesNotList()
    {
        var options = OptionsWithTheDatabaseSal();

        Find<CheckBox>(options, "s62032").Checked = false;

        // A row ticked before the saved search is applied, in the table the "all objects" box
        // clears, and the saved search's own (here empty) objects table.
        var data = Objects();
        var all = data.Tables.Add("s64821");
        all.Columns.Add("s64828", typeof(bool));
        all.Rows.Add(true);
        data.Tables.Add("s65416").Columns.Add("s65420", typeof(bool));
        Call(options, "SetDataSet", data);
        var names = Find<ComboBox>(options, "s61821");
        names.Text = "None";
        Find<Button>(options, "s61743").PerformClick();
        names.SelectedIndex = names.Items.Count - 1;
        DismissDialog();
        Find<Button>(options, "s61764").PerformClick();

        Assert.Equal(false, all.Rows[0][0]);
        options.Close();
    }
}
