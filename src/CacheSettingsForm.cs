using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>The database cache of the active window's database: how many objects it holds; OK resets it.</summary>
internal sealed class CacheSettingsForm : PlainDialog
{
    public CacheSettingsForm(AddinHost host)
        : base("Database Cache Settings")
    {
        UIConnectionInfo connection = host.Connection.CurrentConnectionInfo;
        string server = connection == null ? "" : connection.ServerName;
        string database = connection == null ? "" : UIConnectionInfoUtil.GetDatabaseName(connection);
        var text = new Label
        {
            Dock = DockStyle.Fill,
            Text = string.Format("Database {0} on {1}: {2} objects cached.\nOK resets the cached items of this database.",
                database, server, DatabaseColumnCache.ItemsByDatabase(server, database).Count)
        };
        AddControls(text);
        ClientSize = new System.Drawing.Size(380, 110);
    }
}
