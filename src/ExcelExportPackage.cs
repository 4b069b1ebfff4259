using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.Grid;
using SSMSToolsPackFeatures.ExcelExport;

/// <summary>
/// Exports results to Excel workbooks: all rows or the selected cells of the results grids (grid
/// context menu), or the rows the query in the editor reads from the server (editor context
/// menu). Each asks for the folder and the options first.
/// </summary>
public class ExcelExportPackage : PackageBase
{
    public override ApplicationSettingsBase Settings
    {
        get { return ExcelExportSettings.Default(); }
    }

    internal void RegisterCommands()
    {
        CommandControl exportGrids = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
            "ExportGridsToExcel", "Export to Excel...", "Export all rows of the results grids to Excel", 0, "");
        exportGrids.AddClickHandler(ExportGrids);
        exportGrids.InsertIntoCommandBar(Host.Menus.ResultsGridMenu, Host.Menus.ResultsGridMenu.Controls.Count + 1, true);

        CommandControl exportSelection = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
            "ExportSelectionToExcel", "Export Selected Cells to Excel...", "Export the selected cells of the results grids to Excel", 0, "");
        exportSelection.AddClickHandler(ExportSelectedCells);
        exportSelection.AddToCommandBar(Host.Menus.ResultsGridMenu);

        CommandControl exportQuery = Host.Menus.Builder.AddCommand(vsCommandControlType.vsCommandControlTypeButton,
            "ExportQueryToExcel", "Export Query Results to Excel...", "Run the query and export the rows it reads to Excel", 0, "");
        exportQuery.AddClickHandler(ExportQuery);
        exportQuery.AddToCommandBar(Host.Menus.BaseMenu);
    }

    private bool ExportGrids()
    {
        return Export((exporter, grids) => exporter.ExportGrids(grids, ExcelExportSettings.Default().FilePerGrid));
    }

    private bool ExportSelectedCells()
    {
        return Export((exporter, grids) => exporter.ExportSelectedGridCells(grids, ExcelExportSettings.Default().FilePerGrid));
    }

    /// <summary>Runs the selection, or else the whole text, of the active query window and exports what it reads.</summary>
    private bool ExportQuery()
    {
        TextDocument document = ActiveDocumentLocator.GetTextDocument(Host.ActiveDocumentSource.GetActiveWindow());
        if (document == null)
            return true;
        string query = document.Selection.IsEmpty ? document.StartPoint.CreateEditPoint().GetText(document.EndPoint) : document.Selection.Text;
        return Export((exporter, grids) =>
        {
            using (SqlConnection connection = new SqlConnection(StatementInserter.ConnectionString(Host.Connection.CurrentConnectionInfo)))
            {
                connection.Open();
                using (SqlDataReader reader = new SqlCommand(query, connection).ExecuteReader())
                    exporter.ExportReader(reader, "Query From " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss"));
            }
        });
    }

    /// <summary>
    /// Asks for the folder and the options, then exports into that folder; the progress and then
    /// the files written show in the status bar, an error in a message.
    /// </summary>
    private bool Export(Action<ExcelExporter, IList<GridControl>> export)
    {
        using (SettingsGridDialog dialog = new SettingsGridDialog(ExcelExportSettings.Default(), "Export to Excel"))
        {
            if (dialog.ShowDialog(ActiveDocumentLocator.MainWindow) != DialogResult.OK)
                return true;
        }
        string folder = ExcelExportSettings.Default().ExportFolder;
        if (!Directory.Exists(folder))
        {
            MessageBox.Show("The folder \"" + folder + "\" does not exist.", "Export to Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return true;
        }

        ToolStripItem status = Host.Workbench.StatusStrip.Items[0];
        SearchWorker worker = new SearchWorker();
        worker.ProgressChanged += (sender, e) => status.Text = worker.Message;
        ExcelExporter exporter = new ExcelExporter(folder, -1, worker);
        Host.GridFinder.PopulateCollections();
        try
        {
            export(exporter, Host.GridFinder.Collections.Focus.ControlOrAncestorFocused);
            status.Text = "Exported to Excel: " + string.Join(", ", exporter.FilePaths);
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "Export to Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        return true;
    }
}
