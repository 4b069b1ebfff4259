/*
 * Turns rows of SQL Server tables into INSERT scripts. Run gathers the connection, the tables, the
 * row count and the target from a dialog, stores the target in Target and hands an InsertRequest
 * to a SearchWorker whose callbacks are DoProgress and DoWork. DoProgress calls ExportTheResult,
 * which runs TableQuery once per table over one connection and passes each reader to ExportReader;
 * ExportReader has ExportTohandler write one batch statement per call. The finished script is
 * stored in worker.Query, or Query is set to null when each table went to its own file. DoWork
 * reads Query and Target, so it relies on the export having run first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using PostSharp.Patterns.Diagnostics;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class StatementInserter : FormatterBase
{
    /// <summary>
    /// Reads the chosen table's rows, at most @count, of the columns that can be inserted: not
    /// computed nor rowversion, and identity columns only when @identity is 1.
    /// </summary>
    private const string TableQuery = @"DECLARE @id int = OBJECT_ID(@name);
IF @id IS NULL RAISERROR(N'Invalid object name ''%s''.', 16, 1, @name);
DECLARE @columns nvarchar(max) = STUFF((SELECT N', ' + QUOTENAME(name) FROM sys.columns
    WHERE object_id = @id AND is_computed = 0 AND TYPE_NAME(system_type_id) <> N'timestamp' AND (is_identity = 0 OR @identity = 1)
    ORDER BY column_id FOR XML PATH(''), TYPE).value('.', 'nvarchar(max)'), 1, 2, N'');
DECLARE @sql nvarchar(max) = N'SELECT TOP (@count) ' + @columns + N' FROM ' + QUOTENAME(OBJECT_SCHEMA_NAME(@id)) + N'.' + QUOTENAME(OBJECT_NAME(@id));
EXEC sp_executesql @sql, N'@count bigint', @count;";

    public StatementInserter(AddinHost host)
        : base(host)
    {
    }

    /// <summary>
    /// Asks for the tables (the text selected in the editor, one a line, or else a choice of the
    /// database's tables), the row count and the target, then scripts the rows on a worker. The
    /// target is the form's: 3 the editor, 4 the clipboard, else a file a table in the folder.
    /// </summary>
    public override void Run(int target)
    {
        // The connection is captured here on the UI side; the worker later reads it from the
        // request to build its own SqlConnection.
        InsertRequest request = new InsertRequest();
        request.ServerConnection = Host.Connection.CurrentConnectionInfo;
        TextDocument document = ActiveDocumentLocator.GetTextDocument(DiagnosticsHost.ActiveDocumentSource.GetActiveWindow());
        // A missing document counts as an empty selection, which leads to listing the database's
        // tables instead of using typed names.
        string text = document == null ? "" : document.Selection.Text.Trim();
        List<DatabaseTable> tables = null;
        if (text == "")
        {
            try
            {
                tables = ReadTables(request.ServerConnection);
            }
            catch (DbException ex)
            {
                // A failure while reading the table list is shown, and the command ends before the
                // dialog opens.
                MessageBox.Show(ex.Message, "Script Table Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }
        // When text was selected, tables is still null here, so the dialog receives the text and a
        // null table list.
        using (SelectionForm form = new SelectionForm(tables, text))
        {
            if (form.ShowDialog(ActiveDocumentLocator.MainWindow) != DialogResult.OK)
            {
                return;
            }
            // ExportTheResult and DoWork both read Target on the worker, so it must be set before
            // RunWorker starts.
            Target = form.GetSelectedMode();
            request.Items = form.GetSelectedItems();
            request.ScriptText = form.GetInputText();
            request.RowCount = form.GetRowCount();
            request.FolderPath = form.GetFolderPath();
        }
        SearchWorker worker = new SearchWorker();
        worker.Payload = request;
        RunWorker(worker, DoProgress, DoWork);
    }

    /// <summary>Scripts the rows of each table into one script, or into a file a table.</summary>
    private void ExportTheResult(SearchWorker worker)
    {
        InsertRequest request = (InsertRequest)worker.Payload;
        // Any target other than 3 or 4 means one .sql file per table in FolderPath.
        bool toFiles = Target != 3 && Target != 4;
        // Chosen items become schema.name pairs through QuoteName; with none chosen, each
        // non-blank line of the text is trimmed and taken as a table name, which OBJECT_ID in
        // TableQuery resolves.
        IEnumerable<string> tables = request.Items.Count > 0
            ? request.Items.Select(item => QuoteName(item.GetSchema()) + "." + QuoteName(item.GetName()))
            : request.ScriptText.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(line => line.Trim());
        StringWriter script = new StringWriter();
        using (SqlConnection connection = new SqlConnection(ConnectionString(request.ServerConnection)))
        {
            connection.Open();
            foreach (string table in tables)
            {
                // TableQuery builds its dynamic SELECT from QUOTENAME of the resolved object's
                // schema and name, so the typed @name text is only ever used as a parameter.
                SqlCommand command = new SqlCommand(TableQuery, connection);
                command.Parameters.AddWithValue("@name", table);
                command.Parameters.AddWithValue("@count", (long)request.RowCount);
                command.Parameters.AddWithValue("@identity", InsertStatementsSettings.Default.IncludeIdentityColumns);
                // The file name is the table name with each invalid file-name character replaced
                // by an underscore, so x:y becomes x_y.sql; in editor or clipboard mode file is
                // null and every table writes into the shared script.
                using (SqlDataReader reader = command.ExecuteReader())
                using (TextWriter file = toFiles ? CreateWriter(Path.Combine(request.FolderPath, string.Join("_", table.Split(Path.GetInvalidFileNameChars())) + ".sql")) : null)
                {
                    ExportReader(reader, file ?? script, table, worker);
                }
            }
        }
        // A null Query makes DoWork return false, since the output already sits in the files.
        worker.Query = toFiles ? null : script.ToString();
    }

    /// <summary>
    /// Scripts the reader's rows as INSERTs into the table, BatchSize rows a statement; identity
    /// values go in between SET IDENTITY_INSERT ON and OFF.
    /// </summary>
    internal void ExportReader(DbDataReader reader, TextWriter writer, string table, SearchWorker worker)
    {
        // Columns arrive in TableQuery's column_id order, and a column counts as identity by the
        // schema table's IsAutoIncrement flag; identity columns are only selected when
        // IncludeIdentityColumns is set.
        ItemTracker columns = new ItemTracker(reader.FieldCount, table);
        DataTable schema = reader.GetSchemaTable();
        for (int i = 0; i < reader.FieldCount; i++)
        {
            columns.AddItem(QuoteName(reader.GetName(i)), (bool)schema.Rows[i]["IsAutoIncrement"]);
        }
        if (columns.HasIdentity())
        {
            WriteLineText("SET IDENTITY_INSERT " + table + " ON", writer);
        }
        ulong portion = 0;
        // ExportTohandler expects the reader to be positioned on a row, so the first row is read
        // here; an empty table therefore produces no INSERT at all.
        if (reader.Read())
        {
            // Each call leaves the next unwritten row current; the loop ends when a call reports
            // cancellation or the reader was closed after the last row. Portion numbers start at
            // 1.
            while (ExportTohandler(reader, writer, columns, InsertStatementsSettings.Default.BatchSize, ++portion, worker) && !reader.IsClosed)
            {
            }
        }
        if (columns.HasIdentity())
        {
            WriteLineText("SET IDENTITY_INSERT " + table + " OFF", writer);
        }
    }

    /// <summary>Writes the values of the reader's current row as literals, comma separated.</summary>
    private void ExportDataToBatchesAux(DbDataReader reader, TextWriter writer)
    {
        for (int i = 0; i < reader.FieldCount; i++)
        {
            // Literal renders each value using the column's type name, in the same order as the
            // INSERT column list.
            WriteText((i == 0 ? "" : ", ") + Literal(reader.GetValue(i), reader.GetDataTypeName(i), false), writer);
        }
    }

    /// <summary>The user tables of the connection's database, by schema and name.</summary>
    private static List<DatabaseTable> ReadTables(UIConnectionInfo connectionInfo)
    {
        List<DatabaseTable> tables = new List<DatabaseTable>();
        using (SqlConnection connection = new SqlConnection(ConnectionString(connectionInfo)))
        {
            connection.Open();
            SqlCommand command = new SqlCommand("SELECT SCHEMA_NAME(schema_id), name FROM sys.tables ORDER BY 1, 2", connection);
            using (SqlDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Each table's index is its position in this list, which is ordered by schema
                    // and then name.
                    tables.Add(new DatabaseTable(tables.Count, reader.GetString(0), reader.GetString(1)));
                }
            }
        }
        return tables;
    }

    /// <summary>Windows authentication when the connection names no user.</summary>
    internal static string ConnectionString(UIConnectionInfo connectionInfo)
    {
        SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
        builder.DataSource = connectionInfo.ServerName;
        builder.InitialCatalog = UIConnectionInfoUtil.GetDatabaseName(connectionInfo);
        // A null or empty user name selects Windows authentication; otherwise a SQL login is used,
        // with a null password sent as empty.
        builder.IntegratedSecurity = string.IsNullOrEmpty(connectionInfo.UserName);
        if (!builder.IntegratedSecurity)
        {
            builder.UserID = connectionInfo.UserName;
            builder.Password = connectionInfo.Password ?? "";
        }
        return builder.ConnectionString;
    }

    #region execution

    [Log]
    private bool DoProgress(SearchWorker worker)
    {
        // Progress jumps to 100 before any row is written; during the export ExportTohandler
        // reports worker.ExportedRowCount every 100 rows.
        worker.ReportProgress(1);

        worker.ReportProgress(100);

        ExportTheResult(worker);

        return true;
    }

    [Log]
    private bool DoWork(SearchWorker worker)
    {
        if (worker.Query == null)
        {
            return false;
        }

        // Target 3 sends the script to the editor and target 4 to the clipboard; any other value
        // does neither yet still returns true.
        if (Target == 3)
        {
            try
            {
                // The finally block restores the editor state even when InsertText throws.
                DiagnosticsHost.EditorState.Update(false, false);
                InsertText(worker.Query.ToString());
            }
            finally
            {
                DiagnosticsHost.EditorState.Update(true, false);
            }
        }
        else if (Target == 4)
        {
            // The script is copied as Unicode text, so non-ASCII literals survive.
            Clipboard.SetText(worker.Query.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show("The resulting query has been copied to clipboard", "Complete",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return true;
    }

    [Log]
    private bool ExportTohandler(DbDataReader reader, TextWriter writer, ItemTracker columns,
              ulong rowsInPortion, ulong portion, SearchWorker worker)
    {
        ulong rowsWritten;
        const int notifyProgressOnEachX = 100;
        if (InsertStatementsSettings.Default.WrapInTransaction) // holding a transaction?
        {
            WriteLineText("BEGIN TRANSACTION", writer);
        }
        // Each portion is a separate INSERT that repeats the full column list.
        WriteLineText("INSERT " + columns.GetTable() + " (" + columns.JoinItems() + ")", writer);
        // Rows already written by earlier portions, so the progress count carries on across
        // batches: with 500 rows per portion and portion 3, the count starts at 1000.
        rowsWritten = rowsInPortion * (portion - 1);

        if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
        {
            WriteText("VALUES", writer);
        }
        // With BatchSize 2 and three rows in VALUES mode, portion 1 writes rows 1 and 2, the
        // second ending in ")" because rowIterator equals rowsInPortion - 1, and row 3 stays
        // current; portion 2 writes row 3, finds no next row and closes the reader.
        for (ulong rowIterator = 0; rowIterator < rowsInPortion; rowIterator++)
        {
            if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
            {
                WriteText("(", writer);
            }
            else
            {
                WriteText("SELECT ", writer);
            }

            ExportDataToBatchesAux(reader, writer);

            rowsWritten++;
            // rowsWritten is cumulative across portions, so progress is reported at 100, 200 and
            // so on regardless of batch boundaries.
            if ((rowsWritten % notifyProgressOnEachX) == 0)
            {
                // After every 100 iterations
                worker.ProgressText = "Generated " + rowsWritten;
                worker.ReportProgress(worker.ExportedRowCount);
            }

            // Reading ahead decides whether this row is the last: a failed read closes the row,
            // closes the reader and skips the separator.
            if (!reader.Read())
            {
                if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
                {
                    WriteLineText(")", writer);
                }
                else
                {
                    WriteLineText("", writer);
                }

                reader.Close();
                break;
            }

            if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
            {
                WriteLineText(rowIterator < rowsInPortion - 1 ? ")," : ")", writer);
                // no comma at ending rows
            }
            else
            {
                WriteLineText(rowIterator < rowsInPortion - 1 ? " UNION ALL" : "", writer);
            }

            // A cancel here returns before COMMIT or GO is written for this portion.
            if (worker.CancellationPending)
            {
                return false;
            }
        }

        if (InsertStatementsSettings.Default.WrapInTransaction) // holding a transaction?
        {
            WriteLineText("COMMIT TRANSACTION", writer);
        }

        if (InsertStatementsSettings.Default.NotifyClientAfterBatchEnd)
        {
            // The client notice reports the rows in this portion.
            WriteLineText("SELECT 'INSERT " + columns.GetTable() + "' as \"batch\", " + (rowsWritten - rowsInPortion * (portion - 1)) + " as \"inserted\"", writer);
        }
        if (InsertStatementsSettings.Default.AddGO)
        {
            WriteLineText("GO" + Environment.NewLine, writer);
        }

        if (worker.CancellationPending)
        {
            return false;
        }

        worker.ProgressText = "Generated " + rowsWritten;

        return true;
    }

    #endregion

    #region Nested type: InsertRequest

    /// <summary>
    /// Carries the dialog's choices from Run to the worker through worker.Payload.
    /// </summary>
    private class InsertRequest
    {
        public string ServerName;
        public string DatabaseName;
        public UIConnectionInfo ServerConnection;
        public string TableName;
        public string SchemaName;
        public string ScriptText;
        public string ProgressText;
        public ulong RowsWritten;
        public bool IsCompleted;
        public List<DatabaseTable> Items;
        public ulong RowCount;
        public string FolderPath;

        [Log]
        public InsertRequest()
        {
            // Run replaces this empty list with the dialog's selection before the request is used.
            Items = new List<DatabaseTable>();
        }
    }

    #endregion
}
