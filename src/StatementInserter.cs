using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using PostSharp.Patterns.Diagnostics;
using SSMSToolsPackFeatures.InsertStatements;

internal sealed partial class StatementInserter : StatementWriter
{
    #region execution

    [Log]
    private bool DoProgress(SearchWorker worker)
    {
        worker.ReportProgress(1);

        worker.ReportProgress(100);

        ExportTheResult(worker);

        return true;
    }

    [Log]
    private bool DoWork(SearchWorker worker)
    {
        // With no query there is nothing to deliver, so false is returned.
        if (worker.Query == null)
        {
            return false;
        }

        // Offset 3 sends the script to the editor and offset 4 to the clipboard; any other value
        // does neither yet still returns true.
        if (Offset == 3)
        {
            // The finally block restores the status indicator even if inserting the text throws.
            try
            {
                DiagnosticsHost.EditorState.Update(false, false);
                InsertText(worker.Query.ToString());
            }
            finally
            {
                DiagnosticsHost.EditorState.Update(true, false);
            }
        }
        else if (Offset == 4)
        {
            Clipboard.SetText(worker.Query.ToString(), TextDataFormat.UnicodeText);
            MessageBox.Show("The resulting query has been copied to clipboard", "Complete",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        return true;
    }

    [Log]
    private bool ExportTohandler(DbDataReader r, TextWriter tw, ItemTracker ec,
              ulong rowsInPortion, ulong totalRows, SearchWorker worker)
    {
        ulong rowsWritten;
        const int notifyProgressOnEachX = 100;
        if (InsertStatementsSettings.Default.WrapInTransaction) // holding a transaction?
        {
            WriteLineText("BEGIN TRANSACTION", tw);
        }
        WriteLineText("INSERT " + ec.GetLabel() + " (" + ec.JoinItems() + ")", tw);
        // Rows already written by earlier portions, so the progress count carries on across
        // batches: with 500 rows per portion and totalRows 3, the count starts at 1000.
        rowsWritten = rowsInPortion * (totalRows - 1);

        if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
        {
            WriteText("VALUES", tw);
        }
        for (ulong rowIterator = 0; rowIterator < rowsInPortion; rowIterator++)
        {
            if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
            {
                WriteText("(", tw);
            }
            else
            {
                WriteText("SELECT ", tw);
            }

            ExportDataToBatchesAux(r, tw);

            rowsWritten++;
            // Progress is reported only when the running count is a multiple of 100, which keeps
            // UI updates infrequent during large exports.
            if ((rowsWritten % notifyProgressOnEachX) == 0)
            {
                // After every 100 iterations
                worker.ProgressText = "Generated" + rowsWritten;
                worker.ReportProgress(worker.ExportedRowCount);
            }

            // The row for this iteration is written before advancing, so when Read returns false
            // the statement is closed here and the reader is closed, ending this portion early
            // even if rowsInPortion is not reached.
            if (!r.Read())
            {
                if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
                {
                    WriteLineText(")", tw);
                }
                else
                {
                    WriteLineText("", tw);
                }

                r.Close();
                break;
            }

            if (InsertStatementsSettings.Default.UseValuesInsteadOfUnionALL)
            {
                // A trailing comma or UNION ALL is written only between rows, so the last row of a
                // full portion ends the statement cleanly.
                WriteLineText(rowIterator < rowsInPortion - 1 ? ")," : ")", tw);
                // no comma at ending rows
            }
            else
            {
                WriteLineText(rowIterator < rowsInPortion - 1 ? "UNION ALL" : "", tw);
            }

            // Cancellation returns before COMMIT and GO are written, so a cancelled script may
            // leave BEGIN TRANSACTION without a matching COMMIT.
            if (worker.CancellationPending)
            {
                return false;
            }
        }

        if (InsertStatementsSettings.Default.WrapInTransaction) // holding a transaction?
        {
            WriteLineText("COMMIT TRANSACTION", tw);
        }

        if (InsertStatementsSettings.Default.NotifyClientAfterBatchEnd)
        {
            // The client notice reports totalRows, not the rows in this portion.
            WriteLineText("SELECT 'INSERT " + ec.GetLabel() + "' as \"batch\", " + totalRows + " as \"inserted\"", tw);
        }
        if (InsertStatementsSettings.Default.AddGO)
        {
            // The extra newline leaves a blank line between GO-separated batches.
            WriteLineText("GO" + Environment.NewLine, tw);
        }

        if (worker.CancellationPending)
        {
            return false;
        }

        worker.ProgressText = "Generated" + rowsWritten;

        return true;
    }

    #endregion

    #region Nested type: InsertRequest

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
        public List<ScriptTarget2> Items;

        [Log]
        public InsertRequest()
        {
            Items = new List<ScriptTarget2>();
        }
    }

    #endregion
}
