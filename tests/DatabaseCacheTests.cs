using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Studio;
using Xunit;

public class DatabaseCacheTests
{
    [Fact]
    public void NewQueryOnTheCurrentConnectionOpensOnItsServerAndDatabase()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");

        studio.RunCommand("Connect.NewQueryOnCurrentConnection");

        Assert.Equal(2, studio.QueryWindows.Count);
        Assert.Equal("srv1", studio.ActiveQueryWindow.Connection.ServerName);
        Assert.Equal("Sales", UIConnectionInfoUtil.GetDatabaseName(studio.ActiveQueryWindow.Connection));
    }

    [Fact]
    public void CacheSettingsResetTheCachedItemsOfTheDatabaseOnOkOnly()
    {
        var studio = StudioHost.Start(server: "srv1", database: "Sales", user: "sa");
        DatabaseColumnCache.ItemsByDatabase("srv1", "Sales")["dbo.Orders"] = new List<string> { "Id" };
        DatabaseColumnCache.ItemsByDatabase("srv1", "Archive")["dbo.Old"] = new List<string> { "Id" };

        Dialogs.When<Form>(form => form.CancelButton.PerformClick());
        studio.RunCommand("Connect.DatabaseCacheSettings");
        Assert.Single(DatabaseColumnCache.ItemsByDatabase("srv1", "Sales"));

        Dialogs.When<Form>(form => Dialogs.Click(form, "OK"));
        studio.RunCommand("Connect.DatabaseCacheSettings");
        Assert.Empty(DatabaseColumnCache.ItemsByDatabase("srv1", "Sales"));
        Assert.Single(DatabaseColumnCache.ItemsByDatabase("srv1", "Archive"));
    }
}
