using System.Configuration;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.DatabaseCache;

public partial class CacheSettingsPresenter
{
    public override ApplicationSettingsBase Settings
    {
        get { return DbCacheSettings.Default; }
    }

    internal void AddCommands()
    {
        CommandControl newQuery = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "NewQueryOnCurrentConnection", "New Query on Current Connection", "New Query on Current Connection", 0, "");
        newQuery.AddClickHandler(OnCurrentConnection);
        newQuery.AddToCommandBar(Host.Menus.ToolsMenu);
        CommandControl cacheSettings = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "DatabaseCacheSettings", "Database Cache Settings...", "Database Cache Settings", 0, "");
        cacheSettings.AddClickHandler(OnCacheSettings);
        cacheSettings.AddToCommandBar(Host.Menus.ToolsMenu);
    }

    /// <summary>Drops the cached items of the active window's database, to be read from the server again.</summary>
    private void ResetItemsByDatabase()
    {
        UIConnectionInfo connection = Host.Connection.CurrentConnectionInfo;
        if (connection != null)
            DatabaseColumnCache.ResetItemsByDatabase(connection.ServerName, UIConnectionInfoUtil.GetDatabaseName(connection));
    }
}
