using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.InsertStatements;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class ColumnNameCopier : FormatterBase
{
    public ColumnNameCopier(AddinHost host)
        : base(host)
    {
    }

    /// <summary>
    /// The base entry point always copies plain column names; CopyFocusedValue with cellValue set is
    /// the way to request the other form.
    /// </summary>
    public override void Run(int target)
    {
        CopyFocusedValue(target, false);
    }

    public void CopyFocusedValue(int target, bool cellValue)
    {
        if (!InsertStatementsSettings.Default.Enabled)
        {
            MessageBox.Show("Must enable Insert Statement feature and restart", "TSQL Smart Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return;
        }

        // Target must be stored before building text, because OutputText picks
        // insert-or-copy from it afterwards.
        Target = target;

        // Collections are refreshed on each call, so a grid focused since the last command is
        // found.
        DiagnosticsHost.GridFinder.PopulateCollections();
        gridControls = DiagnosticsHost.GridFinder.Collections.Focus.ControlOrAncestorFocused;
        // Only the grid that itself has focus is used; when none does, nothing is built or shown.
        GridControl grid = gridControls.Where(x => x.Focused).FirstOrDefault();
        if (grid == null)
            return;

        string data = BuildColumnNames(grid, cellValue);
        OutputText(data);
    }

    /// <summary>
    /// With cellValue set, the text of the grid's current cell ("NULL" for null); otherwise the
    /// grid's column names, comma separated.
    /// </summary>
    private string BuildColumnNames(GridControl grid, bool cellValue)
    {
        StorageViewBase storage = grid.GridStorage;
        if (!cellValue)
            return ColumnNames(storage);

        long row;
        int column;
        grid.GetCurrentCell(out row, out column);
        if (row < 0 || column < 1)
            return "";
        object value = storage.GetCellData(row, column - 1);
        return value is DBNull ? "NULL" : Convert.ToString(value, CultureInfo.InvariantCulture);
    }

    private void OutputText(string data)
    {
        // Offsets other than the two matched here do nothing after the text is built.
        if (Target == EmbeddedResourceReader.GetIntValue(8))
        {
            try
            {
                // The editor state is switched off around the insert, and the finally block
                // restores it even if InsertText throws.
                DiagnosticsHost.EditorState.Update(false, false);
                InsertText(data);
            }
            finally
            {
                DiagnosticsHost.EditorState.Update(true, false);
            }
        }
        else if (Target == EmbeddedResourceReader.GetIntValue(7))
        {
            Clipboard.SetText(data, TextDataFormat.UnicodeText);
            MessageBox.Show("Data has been copied to clipboard", "Test", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
