using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using SSMSToolsPackFeatures.ExcelExport;
using Studio;
using Xunit;
using static InsertStatementsTests;

public class ExcelExportTests : IDisposable
{
    private const string Results = "Id:int\tName\tCode:varbinary\n1\tAnn\t0x0AFF\n2\tNULL\t0x01\n\nName\tName\n3\tBo\n";
    private readonly string folder = Path.Combine(Path.GetTempPath(), "excel-export-" + Guid.NewGuid().ToString("N"));
    private StudioHost studio;

    public ExcelExportTests() => Directory.CreateDirectory(folder);

    public void Dispose()
    {
        studio?.MainForm.Close();
        Directory.Delete(folder, true);
    }

    /// <summary>Runs the export command with the folder and the one-workbook choice given; the captions of the dialogs.</summary>
    private string[] Export(string command, bool filePerGrid)
    {
        return Run(studio, command, form =>
        {
            if (form.Text == "Export to Excel" && form.AcceptButton != null)
            {
                ExcelExportSettings.Default().ExportFolder = folder;
                ExcelExportSettings.Default().FilePerGrid = filePerGrid;
                form.AcceptButton.PerformClick();
            }
            else
                form.Close();
        }).ToArray();
    }

    /// <summary>The header row the exporter built last.</summary>
    private static ExcelExporter.ExportRow Header(ExcelExporter exporter) =>
        (ExcelExporter.ExportRow)typeof(ExcelExporter).GetField("m_ExcelTableInfo", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(exporter);

    [Fact]
    public void ExportGridsStartsOneWorkbookForAllGridsInTheFolder()
    {
        studio = InsertStatementsTests.Studio(Results, 0);
        var captions = Export("ExportGridsToExcel", false);

        Assert.Equal(new[] { "Export to Excel", "Export to Excel" }, captions);
        Assert.StartsWith("Result From ", Path.GetFileName(Directory.GetFiles(folder).Single()));
    }

    [Fact]
    public void ExportSelectedCellsStartsAWorkbookForTheFirstGridWithASelection()
    {
        studio = InsertStatementsTests.Studio(Results, 0);
        var captions = Export("ExportSelectionToExcel", true);

        Assert.Equal(new[] { "Export to Excel", "Export to Excel" }, captions);
        Assert.Matches(@"^SelectedRows_.*_s89517\.xlsx$", Path.GetFileName(Directory.GetFiles(folder).Single()));
    }

    [Fact]
    public void ExportReaderBuildsTheHeaderBeforeTheWorkbookStops()
    {
        var table = new DataTable();
        table.Columns.Add("Id", typeof(int));
        table.Columns.Add("Name", typeof(string));
        table.Rows.Add(1, "Ann");
        var exporter = new ExcelExporter(folder, -1);

        Assert.Throws<ArgumentException>(() => exporter.ExportReader(table.CreateDataReader(), "Rows"));
        Assert.Equal(new[] { "Id", "Name" }, Header(exporter).Cells.Select(c => c.Value));
        Assert.True(File.Exists(Path.Combine(folder, "Rows.xlsx")));
    }

    [Fact]
    public void GridRowsAndSelectedCellsBecomeCellsAsTheSettingsSay()
    {
        studio = InsertStatementsTests.Studio(Results, 1);
        var settings = ExcelExportSettings.Default();
        var grids = studio.ActiveQueryWindow.Grids;
        grids[0].ClearSelection();
        grids[0].Rows[1].Cells[1].Selected = true;
        grids[0].Rows[0].Cells[2].Selected = true;
        var exporter = new ExcelExporter(folder, -1);
        string[][] Cells(int grid, bool all) =>
            exporter.BuildGridColumnsInfo(grids[grid], all).Prepend(Header(exporter))
                .Select(r => r.Cells.Select(c => c.Value).ToArray()).ToArray();

        settings.ReplaceNullWithNullText = true;
        var selected = Cells(0, false);
        settings.ReplaceNullWithNullText = false;
        settings.ExportBinaryData = false;
        var all = Cells(0, true);
        settings.ExportBinaryData = true;
        var duplicates = Cells(1, true);

        Assert.Equal(new[] { new[] { "Name", "Code" }, new[] { "", "0x0AFF" }, new[] { "NULL", "" } }, selected);
        Assert.Equal(new[] { new[] { "Id", "Name", "Code" }, new[] { "1", "Ann", "" }, new[] { "2", "", "" } }, all);
        Assert.Equal(new[] { new[] { "Name", "Name2" }, new[] { "3", "Bo" } }, duplicates);
    }
}
