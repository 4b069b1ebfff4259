using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

public partial class EpaPackage
{
    /// <summary>
    /// The background setup for the active window's connection; null when the window has no
    /// server.
    /// </summary>
    private EpaSetupContext Context()
    {
        UIConnectionInfo connection = Host.Connection.CurrentConnectionInfo;
        if (connection == null || string.IsNullOrEmpty(connection.ServerName))
            return null;
        return new EpaSetupContext(connection, Host.Workbench.StatusStrip);
    }
}

/// <summary>
/// The background setup of the index analyzer: it checks that the connection reads the server's
/// missing-index suggestions for its database and reports their count, or the failure, in the
/// status strip.
/// </summary>
internal sealed class EpaSetupContext
{
    private const string MissingIndexCount = "SELECT COUNT(*) FROM sys.dm_db_missing_index_details WHERE database_id = DB_ID(@database)";

    private readonly UIConnectionInfo connection;
    private readonly StatusStrip status;
    private string database;

    internal EpaSetupContext(UIConnectionInfo connection, StatusStrip status)
    {
        this.connection = connection;
        this.status = status;
    }

    internal void Run()
    {
        SearchWorker worker = new SearchWorker();
        worker.DoWork += CountMissingIndexes;
        worker.RunWorkerCompleted += Report;
        worker.RunWorkerAsync();
    }

    private void CountMissingIndexes(object sender, DoWorkEventArgs e)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
        builder.DataSource = connection.ServerName;
        builder.InitialCatalog = Microsoft.SqlServer.Management.UI.ConnectionDlg.UIConnectionInfoUtil.GetDatabaseName(connection);
        builder.IntegratedSecurity = connection.AuthenticationType == 0;
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = connection.UserName;
            builder.Password = connection.Password ?? "";
        }

        using (SqlConnection sql = new SqlConnection(builder.ConnectionString))
        using (SqlCommand command = new SqlCommand(MissingIndexCount, sql))
        {
            sql.Open();
            database = sql.Database;
            command.Parameters.AddWithValue("@database", database);
            e.Result = command.ExecuteScalar();
        }
    }

    private void Report(object sender, RunWorkerCompletedEventArgs e)
    {
        status.Items[0].Text = e.Error != null
            ? "SQL Index Analyzer setup failed: " + e.Error.Message
            : "SQL Index Analyzer set up: " + e.Result + " missing index suggestions in " + database + ".";
    }
}

internal static class SqlEPAMessages
{
    internal const string ENABLE_ERROR_MESSAGE = "The SQL Index Analyzer is disabled. Enable it in the options before setting it up.";
}
