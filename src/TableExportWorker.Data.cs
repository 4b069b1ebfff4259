using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;

/// <summary>
/// The server side of the group queries and of the search options: the command on a registered
/// server group, the connections, and the queries for server names, databases, objects and the
/// rows to search.
/// </summary>
public partial class TableExportWorker
{
    private const string ServerNamesQuery = "SELECT server_name FROM msdb.dbo.sysmanagement_shared_registered_servers ORDER BY server_name";

    private const string DatabasesQuery = "SELECT name FROM sys.databases WHERE state = 0 AND HAS_DBACCESS(name) = 1 ORDER BY name";

    private const string TablesQuery = @"SELECT o.object_id, DB_NAME() AS database_name, s.name AS schema_name, o.name AS table_name, o.type AS object_type,
    CAST(CASE WHEN EXISTS (SELECT 1 FROM sys.partitions p WHERE p.object_id = o.object_id AND p.rows > 0) THEN 1 ELSE 0 END AS bit) AS has_rows
FROM sys.objects o JOIN sys.schemas s ON s.schema_id = o.schema_id
WHERE o.type IN ('U', 'V', 'S') AND (o.is_ms_shipped = 0 OR @isHidden = 1)";

    private const string ColumnsQuery = @"SELECT c.object_id, c.name AS column_name, t.name AS type_name, CAST(CASE WHEN c.is_computed = 0 THEN 1 ELSE 0 END AS bit) AS searchable
FROM sys.columns c JOIN sys.types t ON t.user_type_id = c.user_type_id JOIN sys.objects o ON o.object_id = c.object_id
WHERE o.type IN ('U', 'V', 'S') AND (o.is_ms_shipped = 0 OR @isHidden = 1)";

    private const string ObjectsQuery = @"SELECT CAST(1 AS bit) AS selected, DB_NAME() AS database_name, s.name + '.' + o.name AS object_name, o.type_desc,
    CASE WHEN o.type = 'U' THEN 1 WHEN o.type = 'V' THEN 2 WHEN o.type IN ('P', 'PC') THEN 4 WHEN o.type IN ('TR', 'TA') THEN 16 ELSE 8 END AS type_code,
    CASE WHEN @withText = 1 THEN m.definition END AS definition
FROM sys.objects o JOIN sys.schemas s ON s.schema_id = o.schema_id LEFT JOIN sys.sql_modules m ON m.object_id = o.object_id
WHERE o.is_ms_shipped = 0 AND o.type IN ('U', 'V', 'P', 'PC', 'FN', 'IF', 'TF', 'FS', 'FT', 'TR', 'TA')
UNION ALL
SELECT CAST(1 AS bit), DB_NAME(), s.name + '.' + i.name, 'INDEX', 32, NULL
FROM sys.indexes i JOIN sys.objects o ON o.object_id = i.object_id JOIN sys.schemas s ON s.schema_id = o.schema_id
WHERE o.is_ms_shipped = 0 AND i.name IS NOT NULL";

    private const string ObjectColumnsQuery = @"SELECT CAST(1 AS bit) AS selected, DB_NAME() AS database_name, s.name + '.' + o.name AS object_name, c.name AS column_name, t.name AS type_name
FROM sys.columns c JOIN sys.objects o ON o.object_id = c.object_id JOIN sys.schemas s ON s.schema_id = o.schema_id JOIN sys.types t ON t.user_type_id = c.user_type_id
WHERE o.is_ms_shipped = 0 AND o.type IN ('U', 'V')";

    private SearchWorker groupWorker;

    internal void AddGroupCommand()
    {
        CommandControl control = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton, "RunGroupQueries", "Run Group Queries...", "Searches the data of every server of the group and scripts what it finds", 0, "");
        control.AddClickHandler(new CommandControl.ClickHandler(this.RunGroupQueries));
        control.AddToCommandBar(Host.Menus.ServerGroupMenu);
    }

    /// <summary>
    /// Asks for the value to look for, builds the settings of the selected registered server group
    /// and runs ExportGroup in the background; the status strip shows the progress. Run again
    /// while it works, it cancels the run.
    /// </summary>
    private bool RunGroupQueries()
    {
        UIConnectionGroupInfo selected = Host.Connection.SelectedServerGroup;
        if (selected == null)
            return false;

        if (groupWorker != null && groupWorker.IsBusy)
        {
            groupWorker.CancelAsync();
            return true;
        }

        string value = AskValue(selected.Name);
        if (string.IsNullOrEmpty(value))
            return false;

        ServerGroup group = new ServerGroup { Name = selected.Name, ConnectionInfo = Host.Connection.CurrentConnectionInfo ?? selected.FirstOrDefault() };
        group.Settings = new GroupSettings { Name = value, Description = "", Group = group, ObjectTypeFilter = (ObjectTypes)EmbeddedResourceReader.GetIntValue(190), IsDefault = true };
        foreach (UIConnectionInfo server in selected)
            group.Servers.Add(new RegisteredServer { Group = group, Name = server.DisplayName ?? server.ServerName, ServerName = server.ServerName, Description = UIConnectionInfoUtil.GetDatabaseName(server) });

        groupWorker = new SearchWorker { State = group.Settings };
        groupWorker.DoWork += (sender, e) => e.Result = this.ExportGroup((SearchWorker)sender);
        groupWorker.ProgressChanged += (sender, e) => ShowStatus(((SearchWorker)sender).Message + " " + ((SearchWorker)sender).Status + " " + e.ProgressPercentage + "%");
        groupWorker.RunWorkerCompleted += this.OnGroupQueriesCompleted;
        groupWorker.RunWorkerAsync();
        return true;
    }

    /// <summary>Opens the script in a new query window on the group's connection.</summary>
    private void OnGroupQueriesCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            ShowStatus(e.Error.Message);
        }
        else if (!(bool)e.Result)
        {
            ShowStatus("Group queries cancelled");
        }
        else
        {
            ConnectionInfoBuilder result = (ConnectionInfoBuilder)((SearchWorker)sender).State;
            Host.QueryEditor.Open(result.ConnectionInfo, "", result.Builder.ToString());
            ShowStatus("Group queries done");
        }
    }

    private void ShowStatus(string text)
    {
        Host.Workbench.StatusStrip.Items[0].Text = text;
    }

    /// <summary>The value to look for on the servers of the group; null when cancelled.</summary>
    private static string AskValue(string groupName)
    {
        using (Form form = new Form { Text = "Run Group Queries: " + groupName, ClientSize = new Size(360, 70), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
        {
            TextBox value = new TextBox { Location = new Point(10, 10), Width = 340 };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(194, 38) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(275, 38) };
            form.Controls.AddRange(new Control[] { value, ok, cancel });
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return form.ShowDialog(ActiveDocumentLocator.MainWindow) == DialogResult.OK ? value.Text : null;
        }
    }

    /// <summary>Opens a connection to the server and database with the login of the connection info.</summary>
    private static SqlConnection OpenConnection(UIConnectionInfo connectionInfo, string serverName, string userName, string databaseName)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder { DataSource = serverName, InitialCatalog = databaseName ?? "" };
        builder.IntegratedSecurity = connectionInfo.AuthenticationType == 0;
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = userName;
            builder.Password = connectionInfo.Password ?? "";
        }

        SqlConnection connection = new SqlConnection(builder.ConnectionString);
        connection.Open();
        return connection;
    }

    /// <summary>The servers registered on the group's server (a central management server).</summary>
    private IList<string> GetServerNames(UIConnectionInfo connectionInfo)
    {
        return GetNames(connectionInfo, ServerNamesQuery);
    }

    /// <summary>The databases of the server that the login can open.</summary>
    internal IList<string> GetDbNames(UIConnectionInfo connectionInfo)
    {
        return GetNames(connectionInfo, DatabasesQuery);
    }

    private static IList<string> GetNames(UIConnectionInfo connectionInfo, string query)
    {
        List<string> names = new List<string>();
        using (SqlConnection connection = OpenConnection(connectionInfo, connectionInfo.ServerName, connectionInfo.UserName, UIConnectionInfoUtil.GetDatabaseName(connectionInfo)))
        using (SqlDataReader reader = new SqlCommand(query, connection).ExecuteReader())
        {
            while (reader.Read())
                names.Add(reader.GetString(0));
        }
        return names;
    }

    /// <summary>
    /// The tables of the server's database (the registered server's description) with their columns:
    /// one row per table, its type and whether it has rows; one row per column, with the type code of
    /// its data type and whether it can be searched.
    /// </summary>
    private DataSet LoadData(SearchWorker worker, UIConnectionInfo connectionInfo, string name, string serverName, string description, bool isHidden)
    {
        DataSet data = new DataSet(name);
        DataTable tables = new DataTable(ResourceStrings.GetString(3504));
        DataTable columns = new DataTable(ResourceStrings.GetString(3420));
        using (SqlConnection connection = OpenConnection(connectionInfo, serverName, connectionInfo.UserName, description))
        {
            SqlDataAdapter adapter = new SqlDataAdapter(TablesQuery, connection);
            adapter.SelectCommand.Parameters.AddWithValue("@isHidden", isHidden);
            adapter.Fill(tables);
            adapter.SelectCommand.CommandText = ColumnsQuery;
            adapter.Fill(columns);
        }

        tables.Columns[4].ColumnName = ResourceStrings.GetString(3396);
        tables.Columns[5].ColumnName = ResourceStrings.GetString(3508);
        columns.Columns[1].ColumnName = ResourceStrings.GetString(3833);
        columns.Columns[3].ColumnName = ResourceStrings.GetString(3508);
        columns.Columns.Add(ResourceStrings.GetString(3785), typeof(int));
        foreach (DataRow column in columns.Rows)
            column[ResourceStrings.GetString(3785)] = this.GetObjectType(column[2].ToString());

        data.Tables.Add(tables);
        data.Tables.Add(columns);
        data.Relations.Add(ResourceStrings.GetString(3445), tables.Columns[0], columns.Columns[0]);
        return data;
    }

    /// <summary>
    /// Counts, column by column, the rows of one table that hold the group's value, as rows of
    /// database, schema, table, column, count and time. A query that fails gives one row with the
    /// count -1 and the error text in place of the column.
    /// </summary>
    private DataTable RunQuery(RegisteredServer server, DataRow row, SearchWorker worker, int index, int rowCount)
    {
        GroupSettings settings = server.Group.Settings;
        string database = row[1].ToString();
        string schema = row[2].ToString();
        string table = row[3].ToString();
        worker.Status = string.Concat(index.ToString(), "/", rowCount.ToString(), " ", schema, ".", table);
        try
        {
            string script = this.BuildScript(this.ToSearchPattern(settings.Name, SearchMode.Contains), database, schema, table, settings.IsExpanded, row.GetChildRows(ResourceStrings.GetString(3445)));
            using (SqlConnection connection = OpenConnection(server.Group.ConnectionInfo, server.ServerName, server.Group.ConnectionInfo.UserName, database))
            {
                DataTable counts = new DataTable();
                new SqlDataAdapter(script, connection).Fill(counts);
                return this.PivotCounts(counts);
            }
        }
        catch (Exception exception)
        {
            DataTable result = this.CreateResultTable();
            result.Rows.Add(server.ServerName, database, schema, table, this.GetExceptionMessages(exception), -1L, DateTime.Now);
            return result;
        }
    }

    /// <summary>
    /// The objects of every database of the server that the login can open, one row each (ticked,
    /// database, schema-qualified name, type, type code and, with withText, the module text), and the
    /// columns of the tables and views as their detail rows.
    /// </summary>
    internal DataSet GetObjectsInNames(SearchWorker worker, UIConnectionInfo connectionInfo, string serverName, string databaseName, string userName, bool withText)
    {
        DataSet data = new DataSet();
        DataTable objects = new DataTable(ResourceStrings.GetString(64766));
        DataTable details = new DataTable();
        IList<string> databases = this.GetDbNames(connectionInfo);
        using (SqlConnection connection = OpenConnection(connectionInfo, serverName, userName, databaseName))
        {
            SqlDataAdapter objectsAdapter = new SqlDataAdapter(ObjectsQuery, connection);
            objectsAdapter.SelectCommand.Parameters.AddWithValue("@withText", withText);
            SqlDataAdapter detailsAdapter = new SqlDataAdapter(ObjectColumnsQuery, connection);
            for (int i = 0; i < databases.Count && !worker.CancellationPending; i++)
            {
                connection.ChangeDatabase(databases[i]);
                objectsAdapter.Fill(objects);
                detailsAdapter.Fill(details);
            }
        }

        foreach (DataTable table in new[] { objects, details })
        {
            table.Columns[0].ColumnName = ResourceStrings.GetString(65420);
            table.Columns[1].ColumnName = ResourceStrings.GetString(65459);
            table.Columns[2].ColumnName = ResourceStrings.GetString(65444);
        }
        details.Columns[3].ColumnName = ResourceStrings.GetString(65499);
        details.Columns.Add("type_code", typeof(int));
        foreach (DataRow column in details.Rows)
            column[5] = this.GetObjectType(column[4].ToString());

        data.Tables.Add(objects);
        data.Tables.Add(details);
        data.Relations.Add(new DataRelation(ResourceStrings.GetString(64730), new[] { objects.Columns[1], objects.Columns[2] }, new[] { details.Columns[1], details.Columns[2] }, false));
        return data;
    }
}
