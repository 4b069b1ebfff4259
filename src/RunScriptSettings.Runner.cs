using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

public partial class RunScriptSettings
{
    // The target dialog for the server of the active query window, whose databases come from the
    // server through SMO; then the window's script runs on each database ticked: all in one window,
    // each part moving on with its USE header, or a window per database on its own connection, where
    // the header is added only when the options say so. Execute runs each window as it opens.
    private bool Run()
    {
        UIConnectionInfo connection = Host.Connection.CurrentConnectionInfo;
        if (connection == null)
            return false;

        TextDocument document = ActiveDocumentLocator.GetTextDocument(Host.Dte.ActiveWindow);
        string script = document.StartPoint.CreateEditPoint().GetText(document.EndPoint);
        // Authentication type 1 is a SQL Server login; any other signs in as the Windows user.
        ServerConnection serverConnection = connection.AuthenticationType == 1
            ? new ServerConnection(connection.ServerName, connection.UserName, connection.Password)
            : new ServerConnection(connection.ServerName);
        using (ScriptTargetsForm form = new ScriptTargetsForm(new Server(serverConnection)))
        {
            if (form.ShowDialog(ActiveDocumentLocator.MainWindow) != DialogResult.OK)
                return true;

            bool newWindow = form.IsScriptInNewWindow();
            string text = "";
            foreach (ScriptTarget target in form.GetCheckedDatabases())
            {
                string targetScript = target.BuildScript(script, form.IsProgressTracking(), newWindow);
                if (!newWindow)
                {
                    text += targetScript;
                    continue;
                }
                UIConnectionInfo targetConnection = connection.Copy();
                targetConnection.AdvancedOptions["DATABASE"] = target.RawDatabaseName();
                Open(targetConnection, targetScript, form.IsSingleScriptMode());
            }
            if (!newWindow)
                Open(connection.Copy(), text, form.IsSingleScriptMode());
        }
        return true;
    }

    private void Open(UIConnectionInfo connection, string text, bool singleScript)
    {
        Host.QueryEditor.Open(connection, "", text);
        if (!singleScript)
            Host.Dte.ExecuteCommand("Query.Execute", "");
    }
}
