using System;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Studio;
using Xunit;

public class ServerGroupQueryTests
{
    internal static object Call(object target, string method, params object[] args)
    {
        try
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    /// <summary>Pumps messages until the condition holds or the seconds are up.</summary>
    internal static void WaitFor(Func<bool> condition, int seconds = 60)
    {
        var watch = Stopwatch.StartNew();
        while (!condition() && watch.Elapsed.TotalSeconds < seconds)
            Application.DoEvents();
    }

    /// <summary>Acts on the next modal dialog from a timer, for ten seconds at the most.</summary>
    internal static void OnNextDialog(Action<Form> act)
    {
        var timer = new Timer { Interval = 200 };
        int ticks = 0;
        timer.Tick += (s, e) =>
        {
            var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (form == null && ++ticks < 50) return;
            timer.Dispose();
            if (form != null) act(form);
        };
        timer.Start();
    }

    private static GroupSettings Group(int servers, bool filtered)
    {
        var group = new ServerGroup { Name = "Production" };
        group.Settings = new GroupSettings { Name = "Smith", Group = group, ObjectTypeFilter = ObjectTypes.Tables, IsDefault = filtered };
        for (int i = 1; i <= servers; i++)
            group.Servers.Add(new RegisteredServer { Group = group, Name = "srv" + i, ServerName = "nosuch\\srv" + i });
        return group.Settings;
    }

    private static DataSet Tables(string parent, string parentColumn, Type parentType, string child, string childColumn, Type childType, string relation)
    {
        var data = new DataSet();
        var parents = data.Tables.Add(parent);
        parents.Columns.Add("id", typeof(int));
        parents.Columns.Add(parentColumn, parentType);
        var children = data.Tables.Add(child);
        children.Columns.Add("parent", typeof(int));
        children.Columns.Add(childColumn, childType);
        data.Relations.Add(relation, parents.Columns[0], children.Columns[0]);
        return data;
    }

    [Fact]
    public void RunGroupQueriesOnAGroupLoadsEveryServerAndReportsWhatStopsIt()
    {
        var studio = StudioHost.Start(server: "nosuch\\home", database: "master", user: "sa");
        studio.AddServerGroup("Production", "nosuch\\a", "nosuch\\b");
        var command = studio.ContextMenu("Server Group Context").Items.Cast<ToolStripItem>().Single(i => i.Text == "Run Group Queries...");

        OnNextDialog(form =>
        {
            form.Controls.OfType<TextBox>().First().Text = "Smith";
            ((Button)form.AcceptButton).PerformClick();
        });
        command.PerformClick();
        WaitFor(() => studio.StatusText.Contains("SQL Server"));

        // The first server's data is loaded from SQL Server, which cannot be reached here: the run
        // ends with the connection error and opens no script.
        Assert.Contains("SQL Server", studio.StatusText);
        Assert.Single(studio.QueryWindows);
    }

    [Fact]
    public void AGroupWhoseRowsAreAllFilteredAwayScriptsTheEmptyResultNamingItsServer()
    {
        foreach (var servers in new[] { 1, 2 })
        {
            var settings = Group(servers, false);
            foreach (var server in settings.Group.Servers)
            {
                server.Data = new DataSet();
                server.Data.Tables.Add("s3504");
            }
            var worker = new SearchWorker { State = settings };

            Assert.True((bool)Call(new TableExportWorker(), "ExportGroup", worker));

            var script = ((ConnectionInfoBuilder)worker.State).Builder.ToString();
            Assert.StartsWith("s709Smiths715" + (servers == 1 ? "srv1" : "s3330") + "s743", script);
        }
    }

    [Fact]
    public void SeveralServersKeepTheirRowsByObjectTypeAndDropHiddenOnes()
    {
        var settings = Group(2, true);
        var server = settings.Group.Servers[0];
        server.Data = Tables("s3413", "s3396", typeof(string), "s3420", "s3429", typeof(int), "s3445");
        var parents = server.Data.Tables["s3413"];
        var children = server.Data.Tables["s3420"];
        parents.Rows.Add(1, "U");
        parents.Rows.Add(2, "U");
        parents.Rows.Add(3, "s3400");
        parents.Rows.Add(4, "U");
        children.Rows.Add(1, 1);
        children.Rows.Add(1, 4);
        children.Rows.Add(2, 8);
        children.Rows.Add(3, 1);

        Call(new TableExportWorker(), "LoadServerData", server, new SearchWorker());

        Assert.Equal(new[] { 1 }, parents.Rows.Cast<DataRow>().Select(r => (int)r[0]));
        Assert.Equal(new[] { 1 }, children.Rows.Cast<DataRow>().Select(r => (int)r[1]));
    }

    [Fact]
    public void OneServerKeepsTheFlaggedRowsWithTheirFlaggedChildren()
    {
        var server = Group(1, true).Group.Servers[0];
        server.Data = Tables("s3477", "s3508", typeof(bool), "s3484", "s3508", typeof(bool), "s3460");
        var parents = server.Data.Tables["s3477"];
        var children = server.Data.Tables["s3484"];
        parents.Rows.Add(1, true);
        parents.Rows.Add(2, true);
        parents.Rows.Add(3, false);
        children.Rows.Add(1, true);
        children.Rows.Add(1, false);
        children.Rows.Add(2, false);
        children.Rows.Add(3, true);

        Call(new TableExportWorker(), "LoadServerData", server, new SearchWorker());

        Assert.Equal(new[] { 1 }, parents.Rows.Cast<DataRow>().Select(r => (int)r[0]));
        Assert.Equal(new[] { 1 }, children.Rows.Cast<DataRow>().Select(r => (int)r[0]));
        Assert.True((bool)children.Rows[0][1]);
    }

    [Fact]
    public void TypeCodesAndSearchPatternsFollowTheirRules()
    {
        var worker = new TableExportWorker();

        Assert.Equal(4, Call(worker, "GetObjectType", "a S64239 b"));
        Assert.Equal(1, Call(worker, "GetObjectType", "s64232 s64215"));
        Assert.Equal(30, Call(worker, "GetObjectType", "s64281"));
        Assert.Equal(1, Call(worker, "GetObjectType", "nvarchar"));

        Assert.Equal("s64266as64264bs64266", Call(worker, "ToSearchPattern", "as64266b", SearchMode.Contains));
        Assert.Equal("as64271s64266", Call(worker, "ToSearchPattern", "as64257", SearchMode.StartsWith));
        Assert.Equal("s64266a", Call(worker, "ToSearchPattern", "a", SearchMode.EndsWith));
        Assert.Equal("a", Call(worker, "ToSearchPattern", "a", SearchMode.Exact));
    }

    [Fact]
    public void CountsPivotIntoARowPerColumnThatHasHits()
    {
        var source = new DataTable();
        foreach (var name in new[] { "s4067", "s14", "s20", "s4092", "Name", "City", "Note" })
            source.Columns.Add(name, name == "s4092" ? typeof(DateTime) : name.StartsWith("s") ? typeof(string) : typeof(long));
        var now = DateTime.Now;
        source.Rows.Add("Sales", "dbo", "Customer", now, 3L, 0L, DBNull.Value);

        var table = (DataTable)Call(new TableExportWorker(), "PivotCounts", source);

        Assert.Equal(new object[] { "Sales", "dbo", "Customer", "Name", 3L, now }, table.Rows.Cast<DataRow>().Single().ItemArray);
    }

    [Fact]
    public void ATableQueryNamesItsTableAndAFailedOneGivesAMinusOneRow()
    {
        var worker = new TableExportWorker();
        var server = Group(1, false).Group.Servers[0];
        server.Group.ConnectionInfo = new Microsoft.SqlServer.Management.Smo.RegSvrEnum.UIConnectionInfo { UserName = "sa" };
        var data = Tables("s3504", "database", typeof(string), "s3420", "s3785", typeof(int), "s3445");
        data.Tables[0].Columns.Add("schema");
        data.Tables[0].Columns.Add("table");
        data.Tables[0].Rows.Add(1, "Sales", "dbo", "Customer");
        data.Tables[1].Columns.Add("s3833");
        data.Tables[1].Rows.Add(1, 4, "Name");
        var tables = data.Tables[0];

        Assert.Equal("s3645as3617bs3628Customers3673s3700s3707Saless3759as3619bs3759Customers3755",
            Call(worker, "BuildScript", "x", "Sales", "as3619b", "Customer", false, data.Tables[1].Rows.Cast<DataRow>().ToList()));

        var result = (DataTable)Call(worker, "RunQuery", server, tables.Rows[0], new SearchWorker(), 1, 1);

        var row = result.Rows.Cast<DataRow>().Single();
        Assert.Equal(new object[] { "nosuch\\srv1", "Sales", "dbo", "Customer" }, row.ItemArray.Take(4));
        Assert.EndsWith("s64352", (string)row[4]);
        Assert.Equal(-1L, row[5]);
    }
}
