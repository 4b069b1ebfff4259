/*
 * Exports query results to .xlsx files, writing the Open Packaging zip container directly through
 * System.IO.Packaging. There are two sources: an IDataReader (ExportReader) and result grids
 * (ExportGrids and ExportSelectedGridCells), taken either whole or as their selected cells. Each
 * source is first turned into a header row kept in m_ExcelTableInfo and a lazy sequence of
 * ExportRow values. WriteSheet then streams the header and the rows into a sheet part, closes the
 * sheet and, when the CreateExcelTable setting was on at construction, adds a table part that
 * covers the written range. Because the rows come from iterators, reading the source, reporting
 * progress and writing XML happen one row at a time, and the header must be set before the rows
 * are enumerated.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.IO;
using System.IO.Packaging;
using System.Security;
using System.Data;
using System.Globalization;
using System.Linq;
using Microsoft.SqlServer.Management.UI.Grid;

using SSMSToolsPackFeatures.ExcelExport;

public partial class ExcelExporter
{
    #region Declarations

    /// <summary>
    /// Folder into which every generated file name is combined.
    /// </summary>
    private string m_strFilePath = "";
    private int m_iTotalRows = -1;
    /// <summary>
    /// Spreadsheet column letters indexed by zero-based column position, filled once by the static
    /// constructor; WriteRow and CreateExcelTablePart index into it, so its length bounds how many
    /// columns can be written.
    /// </summary>
    private static IList<string> ms_arrExcelColIndices;
    /// <summary>
    /// Receives the progress messages; every public export method sets it to null at its end, and
    /// the row builders dereference it, so one instance serves one export call.
    /// </summary>
    private SearchWorker m_WorkerInfo = null;
    /// <summary>
    /// Counts data rows read by BuildRowInfo; it drives the progress message.
    /// </summary>
    private long m_lReaderRow = 0;
    /// <summary>
    /// Grid row counter used for progress; it is reset before each grid in per-grid mode, but in
    /// one-file mode it keeps counting across the sheets.
    /// </summary>
    private long m_lCurrentResRow = 0;
    /// <summary>
    /// Header row of the sheet being written; WriteSheet writes it as row 1, and
    /// CreateExcelTablePart takes the column count and column names from it, so it must be set
    /// before WriteSheet runs.
    /// </summary>
    private ExportRow m_ExcelTableInfo = null;
    /// <summary>
    /// Read once at construction; it decides whether table styles, the tableParts entry and the
    /// table part are written, while the header builders read the setting again on each call.
    /// </summary>
    private bool m_bCreateExcelTable = ExcelExportSettings.Default().CreateExcelTable;

    #endregion

    /// <summary>
    /// With no worker given, the other constructor creates a fresh SearchWorker, so the progress
    /// code never needs a null check during the export.
    /// </summary>
    public ExcelExporter(string strFilePath, int iTotalRows)
        : this(strFilePath, iTotalRows, null)
    {
    }

    public ExcelExporter(string strFilePath, int iTotalRows, SearchWorker oWorkerInfo)
    {
        m_strFilePath = strFilePath;
        m_iTotalRows = iTotalRows;

        if (oWorkerInfo == null)
            this.m_WorkerInfo = new SearchWorker();
        else
            this.m_WorkerInfo = oWorkerInfo;

        // Starts empty; each write method appends the path of the file it finished.
        this.FilePaths = new List<string>();
    }

    /// <summary>
    /// Builds the column letters in spreadsheet order: index 0 is "A", 25 is "Z", 26 is "AA", 701
    /// is "ZZ" and 702 is "AAA".
    /// </summary>
    static ExcelExporter()
    {
        char[] arrColIndexCharSource = new char[26] {'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I','J', 'K', 'L', 'M',
            'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z'};

        IOrderedEnumerable<string> arrOneLetterCol = arrColIndexCharSource.Select(oChar => oChar.ToString()).OrderBy(o => o);
        // The nested query yields AA, AB … AZ, BA … ZZ, that is 676 names, and ordering keeps them
        // in that sequence.
        IOrderedEnumerable<string> arrTwoLettersCol = (from oChar1 in arrColIndexCharSource
                                                       from oChar2 in arrColIndexCharSource
                                                       select oChar1.ToString() + oChar2.ToString()).OrderBy(oString => oString);

        // The three-letter names (17576 of them) follow the two-letter ones, so position n in the
        // list is the name of column n+1.
        IOrderedEnumerable<string> arrThreeLettersCol = (from oChar1 in arrColIndexCharSource
                                                         from oChar2 in arrColIndexCharSource
                                                         from oChar3 in arrColIndexCharSource
                                                         select oChar1.ToString() + oChar2.ToString() + oChar3.ToString())
                                                            .OrderBy(oString => oString);

        // The list is cut to a count read from the embedded resources; that count is the largest
        // column count a sheet can hold.
        ms_arrExcelColIndices = arrOneLetterCol.Concat(arrTwoLettersCol).Concat(arrThreeLettersCol)
            .Take(EmbeddedResourceReader.GetIntValue(561)).ToList();
    }

    public List<string> FilePaths { get; private set; }

    /// <summary>
    /// The header is built from the reader schema before any Read call, and BuildRowInfo only
    /// creates an iterator; the reader is actually consumed inside WriteTableDataToFile while the
    /// package is open, so it must stay open until this method returns.
    /// </summary>
    public void ExportReader(System.Data.IDataReader oReader, string strName)
    {
        IEnumerable<ExportRow> arrRows = null;
        // Restarts the row counter used in the progress messages of this export.
        this.m_lReaderRow = 0;

        this.m_ExcelTableInfo = this.BuildColumnsInfo(oReader);

        arrRows = this.BuildRowInfo(oReader);

        this.WriteTableDataToFile(strName, arrRows);

        this.m_WorkerInfo = null;
    }

    /// <param name="bFilePerGrid">True - one file per grid, False - all grids in one file</param>
    public void ExportGrids(IList<GridControl> arrGrids, bool bFilePerGrid)
    {
        // The timestamp uses hyphens in the time part because colons are not allowed in Windows
        // file names.
        IEnumerable<ExportRow> arrRows = null;

        DateTime oCurrDate = DateTime.Now;

        string strDateTime = oCurrDate.ToString("yyyy-MM-dd HH-mm-ss");

        if (!bFilePerGrid)
        {
            // One file, one sheet per grid, every row of every grid.
            this.WriteGridsDataToFile("Result From " + strDateTime, arrGrids, true);
        }
        else
        {
            // save all rows
            int iTableIndex = 1;
            foreach (GridControl oGridControl in arrGrids)
            {
                // Each grid has its own file, so the progress count starts again at zero.
                this.m_lCurrentResRow = 0;

                // Sets m_ExcelTableInfo to this grid's header and returns its rows lazily; they
                // are read while the file is being written.
                arrRows = this.BuildGridColumnsInfo(oGridControl, true);

                // The sheet number is appended to the name through a format string taken from the
                // resources.
                this.WriteTableDataToFile("Result From " + strDateTime + "_"
                    + iTableIndex.ToString(ResourceStrings.GetString(89475)), arrRows);
                iTableIndex++;
            }
        }

        this.m_WorkerInfo = null;
    }

    /// <param name="bFilePerGrid">True - one file per grid, False - all grids in one file</param>
    public void ExportSelectedGridCells(IList<GridControl> arrGrids, bool bFilePerGrid)
    {
        IEnumerable<ExportRow> arrRows = null;

        DateTime oCurrDate = DateTime.Now;

        string strDateTime = oCurrDate.ToString("yyyy-MM-dd HH-mm-ss");

        if (!bFilePerGrid)
        {
            // One file, one sheet per grid, holding only the selected cells.
            this.WriteGridsDataToFile("SelectedRows_" + strDateTime, arrGrids, false);
        }
        else
        {
            // save selected rows
            int iTableIndex = 1;
            foreach (GridControl oGridControl in arrGrids)
            {
                this.m_lCurrentResRow = 0;

                // Grids with no selection produce no file, and iTableIndex only advances when a
                // file is written, so file numbers stay consecutive.
                if (oGridControl.SelectedCells.Count != 0)
                {
                    arrRows = this.BuildGridColumnsInfo(oGridControl, false);

                    this.WriteTableDataToFile("SelectedRows_" + strDateTime + "_"
                        + iTableIndex.ToString(ResourceStrings.GetString(89517)), arrRows);
                    iTableIndex++;
                }
            }
        }

        this.m_WorkerInfo = null;
    }

    // write every grid to its own sheet of one excel file
    private void WriteGridsDataToFile(string strBaseFileName, IList<GridControl> arrGrids, bool bAllRows)
    {
        // The full path is needed after the package has been disposed, to record it in FilePaths.
        string strPackagePath = "";
        string strFileName = strBaseFileName + ".xlsx";

        strPackagePath = Path.Combine(this.m_strFilePath, strFileName);

        // Disposing the package finishes the zip container; the path is recorded only after that,
        // so FilePaths lists only completed files.
        using (Package oPackage = Package.Open(strPackagePath, FileMode.Create))
        {
            // All sheet parts are created up front because the workbook part lists every sheet
            // before any sheet is written; sheet part i belongs to grid i.
            List<PackagePart> arrSheetParts = this.CreateExcelContent(oPackage, arrGrids.Count);

            for (int iGrid = 0; iGrid < arrSheetParts.Count; iGrid++)
            {
                GridControl oGridControl = arrGrids[iGrid];

                PackagePart oSheetPart = arrSheetParts[iGrid];
                int iSheetIndex = iGrid + 1;

                // The header is replaced for each grid before WriteSheet, so this sheet's header
                // row and table use this grid's columns.
                IEnumerable<ExportRow> arrRows = this.BuildGridColumnsInfo(oGridControl, bAllRows);

                this.WriteSheet(oPackage, oSheetPart, iSheetIndex, arrRows);
            }
        }// use using to dispose package correctly

        this.FilePaths.Add(strPackagePath);
    }

    // write the rows to one sheet of a new excel file
    private void WriteTableDataToFile(string strBaseFileName, IEnumerable<ExportRow> arrRows)
    {
        // FileMode.Create overwrites a file of the same name.
        string strPackagePath = Path.Combine(this.m_strFilePath, strBaseFileName + ".xlsx");

        using (Package oPackage = Package.Open(strPackagePath, FileMode.Create))
        {
            // A single sheet, numbered 1, in a new workbook.
            this.WriteSheet(oPackage, this.CreateExcelContent(oPackage, 1)[0], 1, arrRows);
        }

        this.FilePaths.Add(strPackagePath);
    }

    /// <summary>
    /// Writes the header (m_ExcelTableInfo) and the rows to the sheet, closes it and adds its
    /// Excel table.
    /// </summary>
    private void WriteSheet(Package oPackage, PackagePart oSheetPart, int iSheetIndex, IEnumerable<ExportRow> arrRows)
    {
        // The writer opened here stays open across all rows and is closed by
        // CloseExcelSheetContent.
        StreamWriter oXMLStreamWriter;
        this.CreateExcelTableContent(oSheetPart, out oXMLStreamWriter);

        // Rows are numbered from 1: the header is row 1 and data rows start at 2.
        int iRowIndex = 1;

        // header
        this.WriteRow(oXMLStreamWriter, this.m_ExcelTableInfo, iRowIndex);

        foreach (ExportRow oRow in arrRows)
        {
            // After the loop this holds the last written row number; for example, a header plus 3
            // rows leaves 4, which becomes the bottom row of the table range.
            iRowIndex++;

            this.WriteRow(oXMLStreamWriter, oRow, iRowIndex);

            // The package is flushed every N rows, N being read from the embedded resources, while
            // the rows keep streaming.
            if (iRowIndex % EmbeddedResourceReader.GetIntValue(222) == 0)
                oPackage.Flush();
        }

        // The sheet must be closed before the table part is added, since closing writes the
        // tableParts link and releases the sheet stream.
        this.CloseExcelSheetContent(oSheetPart, iSheetIndex, oXMLStreamWriter);
        this.CreateExcelTablePart(oPackage, iSheetIndex, iRowIndex);
    }

    /// <summary>
    /// Sets the header to the grid's columns, all or those with a selected cell, and returns the
    /// grid's rows, all or those with a selected cell; there a cell that is not selected is empty.
    /// </summary>
    internal IEnumerable<ExportRow> BuildGridColumnsInfo(GridControl oGrid, bool bAllRows)
    {
        StorageViewBase oStorage = oGrid.GridStorage;
        // The selected cells are read once into a list; null stands for the whole grid in
        // BuildGridRowInfo.
        List<GridRowInfo> arrCells = bAllRows ? null : GridFinder.SelectedCells(oGrid).ToList();

        // The header is set right away at call time, while the rows returned below are only
        // produced later, during enumeration.
        this.m_ExcelTableInfo = bAllRows ? this.BuildColumnsInfoForExcelTable(oStorage) : this.BuildSelectedColumnsInfo(oStorage, arrCells);

        return this.BuildGridRowInfo(oStorage, arrCells);
    }

    /// <summary>
    /// Like BuildRowInfo, a lazy iterator over the grid's rows; a null list of cells stands for
    /// the whole grid.
    /// </summary>
    private IEnumerable<ExportRow> BuildGridRowInfo(StorageViewBase oStorage, List<GridRowInfo> arrCells)
    {
        // GridRowInfo column numbers are 1-based and storage columns 0-based, hence the minus one;
        // row numbers are used as they are. For example, selected cells (row 3, column 2) and (row
        // 5, column 4) give columns [1, 3] and rows [3, 5], a 2×2 block.
        IEnumerable<int> arrColumns = arrCells == null ? Enumerable.Range(0, oStorage.NumColumns())
            : arrCells.Select(oCell => oCell.ColumnNumber - 1).Distinct().OrderBy(iCol => iCol).ToList();
        // The whole-grid case casts the row count to int for Enumerable.Range.
        IEnumerable<long> arrRows = arrCells == null ? Enumerable.Range(0, (int)oStorage.NumRows()).Select(iRow => (long)iRow)
            : arrCells.Select(oCell => oCell.RowNumber).Distinct().OrderBy(lRow => lRow).ToList();

        foreach (long lRow in arrRows)
        {
            ExportRow oRow = new ExportRow();

            foreach (int iCol in arrColumns)
            {
                ExportCell columnInfo = new ExportCell();
                // The server type name, lowercased, later picks the date, time and number
                // formatting in SetRowColumnValue and WriteRow.
                columnInfo.DataTypeName = oStorage.GetColumnInfo(iCol).GetDataTypeName().ToLower();

                // The whole selection list is scanned for each cell; in the example above, cells
                // (3, column 4) and (5, column 2) are not selected and come out blank.
                if (arrCells != null && !arrCells.Any(oCell => oCell.RowNumber == lRow && oCell.ColumnNumber == iCol + 1))
                {
                    // An empty value makes WriteRow skip the cell, so an unselected position stays
                    // an empty spreadsheet cell.
                    columnInfo.Value = "";
                }
                else
                {
                    object objValue = oStorage.GetCellData(lRow, iCol);
                    // DBNull is mapped to string only to pick a cell type; SetRowColumnValue then
                    // handles the null value itself.
                    Type oValueType = objValue is DBNull ? typeof(string) : objValue.GetType();

                    columnInfo.CellType = this.ReverseMapSmoDataType(oValueType);
                    SetRowColumnValue(columnInfo, objValue, oValueType);
                }

                oRow.Cells.Add(columnInfo);
            }

            // Progress is reported on row 0 and then every N rows, N being read from the embedded
            // resources.
            if (this.m_lCurrentResRow % EmbeddedResourceReader.GetIntValue(66) == 0)
            {
                this.m_WorkerInfo.Message = "Processing row " + this.m_lCurrentResRow.ToString();
                ((BackgroundWorker)this.m_WorkerInfo).ReportProgress(this.m_WorkerInfo.Progress);
            }

            this.m_lCurrentResRow++;

            // Execution pauses here until WriteSheet asks for the next row.
            yield return oRow;
        }
    }

    private ExportRow BuildSelectedColumnsInfo(StorageViewBase oGrid, IEnumerable<GridRowInfo> arrSelectedCells)
    {
        // This is the same sorted, distinct column list BuildGridRowInfo uses, so header cells
        // line up with data cells.
        List<int> arrColumns = arrSelectedCells.Select(oCell => oCell.ColumnNumber - 1).Distinct().OrderBy(iCol => iCol).ToList();

        ExportRow oTableInfo = new ExportRow();

        oTableInfo.IsHeader = true;

        // needed for duplicate column names
        Dictionary<string, int> dicColumnNames = new Dictionary<string, int>();

        string strColumnName = "";
        int iColsDublicateCountIdx;

        foreach (int iCol in arrColumns)
        {
            IColumnInfo oColumnInfo = oGrid.GetColumnInfo(iCol);

            ExportCell columnInfo = new ExportCell();

            // The name is escaped because it is written into the sheet XML and into the table
            // column definitions.
            strColumnName = SecurityElement.Escape(oColumnInfo.GetName());

            columnInfo.DataTypeName = oColumnInfo.GetDataTypeName().ToLower();
            // Header cells are always given the type that ReverseMapSmoDataType returns for
            // string.
            columnInfo.CellType = this.ReverseMapSmoDataType(typeof(string));

            // Names are made distinct only when tables are on, because an Excel table needs unique
            // column names; for example, Id, Name, Id, Id become Id, Name, Id2, Id3.
            if (ExcelExportSettings.Default().CreateExcelTable)
            {
                if (dicColumnNames.ContainsKey(strColumnName))
                {
                    dicColumnNames[strColumnName]++;
                }
                else
                {
                    dicColumnNames[strColumnName] = 0;
                }

                iColsDublicateCountIdx = dicColumnNames[strColumnName];

                string strNewColumn = (iColsDublicateCountIdx <= 0) ? strColumnName
                    : strColumnName + (iColsDublicateCountIdx + 1).ToString();
                columnInfo.Value = strNewColumn;
            }
            else
            {
                columnInfo.Value = strColumnName;
            }

            oTableInfo.Cells.Add(columnInfo);
        }

        return oTableInfo;
    }

    /// <summary>
    /// Builds the header for every column of a grid, with the same escaping and duplicate-name rule
    /// as BuildSelectedColumnsInfo.
    /// </summary>
    private ExportRow BuildColumnsInfoForExcelTable(StorageViewBase oGrid)
    {
        ExportCell columnInfo = null;

        ExportRow oTableInfo = new ExportRow();

        int iColumnsCount = oGrid.NumColumns();

        oTableInfo.IsHeader = true;

        string strColumnName = "";

        // needed for duplicate column names
        Dictionary<string, int> dicColumnNames = new Dictionary<string, int>();

        for (int iCol = 0; iCol < iColumnsCount; iCol++)
        {
            IColumnInfo oColumnInfo = oGrid.GetColumnInfo(iCol);

            columnInfo = new ExportCell();

            strColumnName = SecurityElement.Escape(oColumnInfo.GetName());

            columnInfo.DataTypeName = oColumnInfo.GetDataTypeName().ToLower();
            columnInfo.CellType = this.ReverseMapSmoDataType(typeof(string));

            if (ExcelExportSettings.Default().CreateExcelTable)
            {
                if (dicColumnNames.ContainsKey(strColumnName))
                {
                    dicColumnNames[strColumnName]++;
                }
                else
                {
                    dicColumnNames[strColumnName] = 0;
                }

                int iColsDublicateCountIdx = dicColumnNames[strColumnName];

                string strNewColumn = (iColsDublicateCountIdx <= 0) ? strColumnName
                    : strColumnName + (iColsDublicateCountIdx + 1).ToString();

                columnInfo.Value = strNewColumn;
            }
            else
            {
                columnInfo.Value = strColumnName;
            }

            oTableInfo.Cells.Add(columnInfo);
        }

        return oTableInfo;
    }

    /// <summary>
    /// Builds the header from the reader schema, which is available before the first Read; it uses
    /// the same duplicate-name rule as the grid headers.
    /// </summary>
    private ExportRow BuildColumnsInfo(IDataReader oDataReader)
    {
        ExportCell columnInfo = null;

        ExportRow oTableInfo = new ExportRow();

        oTableInfo.IsHeader = true;

        // needed for duplicate column names
        Dictionary<string, int> dicColumnNames = new Dictionary<string, int>();

        string strColumnName = "";

        for (int iCol = 0; iCol < oDataReader.FieldCount; iCol++)
        {
            columnInfo = new ExportCell();

            strColumnName = SecurityElement.Escape(oDataReader.GetName(iCol));

            columnInfo.DataTypeName = oDataReader.GetDataTypeName(iCol).ToLower();
            columnInfo.CellType = this.ReverseMapSmoDataType(typeof(string));

            if (ExcelExportSettings.Default().CreateExcelTable)
            {
                if (dicColumnNames.ContainsKey(strColumnName))
                {
                    dicColumnNames[strColumnName]++;
                }
                else
                {
                    dicColumnNames[strColumnName] = 0;
                }

                int iColsDublicateCountIdx = dicColumnNames[strColumnName];

                string strNewColumn = (iColsDublicateCountIdx <= 0) ? strColumnName
                    : strColumnName + (iColsDublicateCountIdx + 1).ToString();

                columnInfo.Value = strNewColumn;
            }
            else
            {
                columnInfo.Value = strColumnName;
            }

            oTableInfo.Cells.Add(columnInfo);
        }

        return oTableInfo;
    }

    /// <summary>
    /// A lazy iterator: each Read happens only when WriteSheet asks for the next row, so the reader
    /// is consumed exactly once, during writing.
    /// </summary>
    private IEnumerable<ExportRow> BuildRowInfo(IDataReader oDataReader)
    {
        while (oDataReader.Read())
        {
            ExportRow oRow = new ExportRow();

            for (int iCol = 0; iCol < oDataReader.FieldCount; iCol++)
            {
                ExportCell columnInfo = new ExportCell();

                // The CLR field type chooses the cell type, and the lowercased server type name
                // steers the date and time handling; both are needed by SetRowColumnValue.
                Type oValueType = oDataReader.GetFieldType(iCol);
                string strDataType = oDataReader.GetDataTypeName(iCol).ToLower();

                columnInfo.DataTypeName = strDataType;
                columnInfo.CellType = this.ReverseMapSmoDataType(oValueType);

                SetRowColumnValue(columnInfo, oDataReader.GetValue(iCol), oValueType);

                oRow.Cells.Add(columnInfo);
            }

            if (this.m_lReaderRow % EmbeddedResourceReader.GetIntValue(66) == 0)
            {
                this.m_WorkerInfo.Message = "Processing row " + this.m_lReaderRow.ToString();
                ((BackgroundWorker)this.m_WorkerInfo).ReportProgress(this.m_WorkerInfo.Progress);
            }

            this.m_lReaderRow++;

            yield return oRow;
        }

        // A final progress report with the total row count; it runs only if enumeration reaches
        // the end of the reader.
        this.m_WorkerInfo.Message = "Processing row " + this.m_lReaderRow.ToString();
        ((BackgroundWorker)this.m_WorkerInfo).ReportProgress(this.m_WorkerInfo.Progress);
    }

    /// <summary>
    /// The checks run in a fixed order: null, then the numeric types, bool, any type name
    /// containing "date", time(7), binary, and finally text. The first match sets Value and
    /// returns.
    /// </summary>
    private void SetRowColumnValue(ExportCell oColumn, object objValue, Type oValueType)
    {
        // Null becomes either the literal text NULL or an empty value, which WriteRow skips and so
        // leaves a blank cell.
        if (objValue == null || objValue is DBNull)
        {
            if (ExcelExportSettings.Default().ReplaceNullWithNullText)
            {
                oColumn.Value = "NULL";
                oColumn.CellType = ResourceStrings.GetString(89536);
                return;
            }

            oColumn.Value = "";
            return;
        }

        // Cell types "" and the one compared here take the numeric path.
        if (oColumn.CellType == ResourceStrings.GetString(89590) || oColumn.CellType == "")
        {
            // long numbers are stored as text to keep all digits
            if (objValue.ToString().Replace("-", "").Length > EmbeddedResourceReader.GetIntValue(27))
            {
                // Switches to the same cell type the NULL text uses, while the value below is
                // still formatted as a number.
                oColumn.CellType = ResourceStrings.GetString(89536);
            }

            if (oValueType == typeof(decimal))
            {
                // Invariant culture keeps "." as the decimal separator, so 1234.5 is written
                // "1234.5" even under a locale that would print "1234,5".
                oColumn.Value = Convert.ToDecimal(objValue).ToString(CultureInfo.InvariantCulture);
                return;
            }

            if (oValueType == typeof(float))
            {
                oColumn.Value = Convert.ToSingle(objValue).ToString(CultureInfo.InvariantCulture);
                return;
            }

            if (oValueType == typeof(double))
            {
                oColumn.Value = Convert.ToDouble(objValue).ToString(CultureInfo.InvariantCulture);
                return;
            }

            // Other numeric types, such as integers, are written with their default ToString.
            oColumn.Value = objValue.ToString();
            return;
        }

        if (oColumn.CellType == "bool")
        {
            // Convert.ToInt16 turns true into 1 and false into 0.
            oColumn.Value = Convert.ToInt16(objValue).ToString();
            return;
        }

        // This matches every server type name that contains "date", such as date, datetime,
        // datetime2, smalldatetime and datetimeoffset.
        if (oColumn.DataTypeName.Contains("date"))
        {
            DateTime oData;

            if (oColumn.DataTypeName == "datetimeoffset")
            {
                // The value is converted to UTC, so the offset itself is not exported.
                DateTimeOffset oOffset = (DateTimeOffset)objValue;

                oData = oOffset.UtcDateTime;
            }
            else
            {
                // Other date types are expected to arrive as DateTime; any other value makes this
                // cast throw.
                oData = (DateTime)objValue;
            }

            // Dates before January 1 of a year read from the resources are written as text in the
            // fixed form "yyyy-MM-dd HH:mm:ss" instead of as a number.
            if (oData < new DateTime(EmbeddedResourceReader.GetIntValue(563), 1, 1))
            {
                oColumn.CellType = this.ReverseMapSmoDataType(typeof(string));

                oColumn.Value = oData.ToString("yyyy-MM-dd HH:mm:ss");
                return;
            }

            // Below a tick threshold read from the resources, the OLE date is shifted by an amount
            // that is also read from the resources.
            if (oData.Ticks < EmbeddedResourceReader.GetLongValue(1))
            {
                oColumn.Value = (oData.ToOADate() - EmbeddedResourceReader.GetDoubleValue(7)).ToString(CultureInfo.InvariantCulture);
                return;
            }

            // ToOADate gives days since 1899-12-30 with the time as a fraction, so 2000-01-01
            // 00:00 becomes 36526.
            oColumn.Value = oData.ToOADate().ToString(CultureInfo.InvariantCulture);
            return;
        }

        // Only the exact type name time(7) takes this path.
        if (oColumn.DataTypeName == "time(7)")
        {
            TimeSpan oTime = (TimeSpan)objValue;

            // ToOADate treats a value shorter than one day as a time on the OLE base date, so
            // 06:00:00 yields 0.25.
            DateTime oClrDateTime = new DateTime(oTime.Ticks);
            oColumn.Value = oClrDateTime.ToOADate().ToString(CultureInfo.InvariantCulture);

            return;
        }//eof time(7)

        if (oValueType == typeof(byte[]))
        {
            // Binary values are written as hex text or left empty; see ProcessBinaryData.
            oColumn.Value = this.ProcessBinaryData(objValue as byte[]);
            return;
        }

        // The text is cut to its maximum length before escaping, so an entity such as "&amp;" is
        // never split in half.
        string strVal = objValue.ToString();
        // The cut-off length is read from the embedded resources.
        if (strVal.Length > EmbeddedResourceReader.GetIntValue(564))
            strVal = strVal.Substring(0, EmbeddedResourceReader.GetIntValue(564));

        // Escaping makes &, <, > and quotes safe inside the cell XML; other disallowed characters
        // are handled later by WriteXmlText for text cells.
        strVal = SecurityElement.Escape(strVal);
        oColumn.Value = strVal;
    }

    private string ProcessBinaryData(byte[] arrBytes)
    {
        // Byte arrays longer than a resource-defined size give an empty value and therefore a
        // blank cell.
        if (arrBytes.Length > EmbeddedResourceReader.GetIntValue(565))
            return "";

        // With binary export turned off, every binary cell is left blank.
        if (!ExcelExportSettings.Default().ExportBinaryData)
            return "";

        StringBuilder oSB = new StringBuilder(arrBytes.Length * 2);

        int i = 0;

        while (i < arrBytes.Length)
        {
            byte b = arrBytes[i];

            // Each byte becomes two uppercase hex digits, so { 0x0A, 0xFF } gives "0x0AFF".
            oSB.AppendFormat("{0:X02}", b);

            i++;
        }// eof while

        return "0x" + oSB.ToString();
    }

    /// <summary>
    /// Maps a CLR type to a cell-type string. The first matching test wins, so the order of the
    /// checks decides the result.
    /// </summary>
    private string ReverseMapSmoDataType(Type oType)
    {
        // Strings, Guids and byte arrays get the text cell type.
        if (oType == typeof(string) || oType == typeof(Guid) || oType == typeof(byte[]))
        {
            return ResourceStrings.GetString(89655);
        }

        // The name test catches Int16, Int32, Int64 and their unsigned forms, because
        // "Int32".ToLower() contains "int".
        if (oType.Name.ToLower().Contains("int") || oType.Name.ToLower().Contains("integer"))
        {
            return ResourceStrings.GetString(89635);
        }

        // Floating-point and decimal types share one cell type, which SetRowColumnValue treats
        // with invariant-culture formatting.
        if (oType == typeof(float) || oType == typeof(double) || oType == typeof(decimal))
        {
            return ResourceStrings.GetString(89633);
        }

        if (oType == typeof(bool))
        {
            // "bool" is a marker of this class: SetRowColumnValue turns such values into 1 or 0.
            return "bool";
        }

        if (oType == typeof(Int16) || oType == typeof(Int32) || oType == typeof(Int64)
            || oType == typeof(UInt16) || oType == typeof(UInt32) || oType == typeof(UInt64)
            || oType == typeof(byte))
        {
            // The empty type makes WriteRow write a bare value with no type attribute.
            return "";
        }

        // Any other type, for example DateTime or TimeSpan, falls back to the text cell type; date
        // and time values are still recognized later by their server type name.
        return ResourceStrings.GetString(89655);
    }

    // write text replacing characters which are not allowed in xml
    private void WriteXmlText(StreamWriter oSW, string strText)
    {
        // Each UTF-16 unit is tested on its own, so each half of a surrogate pair is judged
        // separately.
        using (StringReader oReader = new StringReader(strText))
        {
            int iChar;

            while ((iChar = oReader.Read()) >= 0)
            {
                char cChar = (char)iChar;

                // A character passes through unchanged if it equals one of three code points read
                // from the resources, or lies at or above a resource-defined threshold.
                if (cChar == EmbeddedResourceReader.GetIntValue(31) || cChar == EmbeddedResourceReader.GetIntValue(52)
                    || iChar >= EmbeddedResourceReader.GetIntValue(43) || cChar == EmbeddedResourceReader.GetIntValue(35))
                {
                    oSW.Write(cChar);
                    continue;
                }

                // Any other character is written as a numeric escape, built from its code through
                // resource-defined strings.
                oSW.Write(ResourceStrings.GetString(89645) + iChar.ToString(ResourceStrings.GetString(89640))
                    + ResourceStrings.GetString(89687));
            }
        }
    }

    #region Excel File Creation

    /// <summary>Create workbook, one sheet part per table and styles</summary>
    private List<PackagePart> CreateExcelContent(Package oPackage, int iSheetsCount)
    {
        // Builds the package skeleton: a root relationship to the workbook, the workbook part
        // listing iSheetsCount sheets, an empty part for each sheet, and the styles part. The
        // sheet parts are returned in order, so list index i is sheet i+1.
        string strMainNS = ResourceStrings.GetString(89685);
        string strRelNS = ResourceStrings.GetString(89707);
        string strStylesContentType = ResourceStrings.GetString(89815);
        string strStylesRelType = ResourceStrings.GetString(89886);
        string strSheetContentType = ResourceStrings.GetString(89925);

        List<PackagePart> arrSheetParts = new List<PackagePart>();

        string strWorkbookContentType = ResourceStrings.GetString(89995);

        Uri oWorkbookUri = PackUriHelper.CreatePartUri(new System.Uri(ResourceStrings.GetString(90110), UriKind.Relative));

        string strDocumentRelType = ResourceStrings.GetString(90092);

        // This package-level relationship marks the workbook part as the document's main part.
        oPackage.CreateRelationship(oWorkbookUri, TargetMode.Internal, strDocumentRelType);

        PackagePart oWorkbookPackagePart = oPackage.CreatePart(oWorkbookUri, strWorkbookContentType, CompressionOption.Maximum);

        string strSheetRelType = ResourceStrings.GetString(86107);

        using (System.IO.StreamWriter oSW = new System.IO.StreamWriter(oWorkbookPackagePart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            oSW.Write(ResourceStrings.GetString(86157) + strMainNS + ResourceStrings.GetString(86213) + strRelNS
                + ResourceStrings.GetString(86217));

            for (int iSheet = 1; iSheet <= iSheetsCount; iSheet++)
            {
                // Each sheet part's URI comes from a resource format string filled with the
                // 1-based sheet number.
                Uri oSheetUri = PackUriHelper.CreatePartUri(new System.Uri(string.Format(ResourceStrings.GetString(86268), iSheet),
                    UriKind.Relative));

                PackagePart oSheetPackagePart = oPackage.CreatePart(oSheetUri, strSheetContentType, CompressionOption.Maximum);

                arrSheetParts.Add(oSheetPackagePart);

                // The relationship Id created here is written into the workbook entry, linking
                // that entry to its sheet part.
                PackageRelationship oSheetRel = oWorkbookPackagePart.CreateRelationship(oSheetUri, TargetMode.Internal, strSheetRelType);

                // The format receives the sheet number twice and the relationship Id.
                oSW.Write(string.Format(ResourceStrings.GetString(86289), iSheet, iSheet, oSheetRel.Id));
            }

            // Closes the workbook XML; disposing the writer then finishes the workbook part before
            // the styles part is created.
            oSW.Write(ResourceStrings.GetString(86316));
        }

        Uri oStylesXMLUri = PackUriHelper.CreatePartUri(new System.Uri(ResourceStrings.GetString(86361), UriKind.Relative));

        PackagePart oStylesXMLPackagePart = oPackage.CreatePart(oStylesXMLUri, strStylesContentType, CompressionOption.Maximum);

        oWorkbookPackagePart.CreateRelationship(oStylesXMLUri, TargetMode.Internal, strStylesRelType);

        using (System.IO.StreamWriter oSW = new System.IO.StreamWriter(oStylesXMLPackagePart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The table style markup is included only when tables are on, matching the table parts
            // added in CreateExcelTablePart.
            string strTableStyles = this.m_bCreateExcelTable ? ResourceStrings.GetString(86345) : "";

            oSW.Write(ResourceStrings.GetString(86457) + strMainNS + ResourceStrings.GetString(86527) + strTableStyles
                + ResourceStrings.GetString(86746));
        }

        return arrSheetParts;
    }

    /// <summary>Open sheet content for writing rows</summary>
    private void CreateExcelTableContent(PackagePart oSheetPart, out StreamWriter oXMLStreamWriter)
    {
        // Opens the sheet part for streaming and writes its opening XML; rows are appended
        // afterwards, and CloseExcelSheetContent must be called to finish and close the writer.
        string strSheetStart = ResourceStrings.GetString(86732);

        oXMLStreamWriter = new System.IO.StreamWriter(oSheetPart.GetStream(FileMode.Open, FileAccess.Write));

        oXMLStreamWriter.Write(strSheetStart);
    }

    private void WriteRow(StreamWriter oSW, ExportRow oRow, int iRowIndex)
    {
        // Row numbers are 1-based, and the same iRowIndex is also part of each cell reference.
        oSW.Write(ResourceStrings.GetString(86974) + iRowIndex.ToString() + ResourceStrings.GetString(86951));

        for (int iCol = 0; iCol < oRow.Cells.Count; iCol++)
        {
            ExportCell oCell = oRow.Cells[iCol];

            // Empty cells are skipped, but the column letter still comes from the cell's position
            // in Cells, so later cells keep their columns; for example, position 2 in row 5 is
            // "C5".
            if (oCell.Value == "")
                continue;

            string strColumnString = ms_arrExcelColIndices[iCol];
            string strCellType = oCell.CellType;

            // The empty type writes a bare value with no type attribute.
            if (strCellType == "")
            {
                oSW.Write(ResourceStrings.GetString(86946) + strColumnString + iRowIndex.ToString()
                    + ResourceStrings.GetString(86957) + oCell.Value + ResourceStrings.GetString(86999));
            }
            else if (strCellType == ResourceStrings.GetString(87004))
            {
                oSW.Write(ResourceStrings.GetString(86946) + strColumnString + iRowIndex.ToString()
                    + ResourceStrings.GetString(86978) + strCellType + ResourceStrings.GetString(86988));

                // Only this cell type passes its value through WriteXmlText, so disallowed
                // characters are replaced for these cells alone.
                this.WriteXmlText(oSW, oCell.Value);

                oSW.Write(ResourceStrings.GetString(87026));
            }
            else if (strCellType == ResourceStrings.GetString(87012))
            {
                // Cells of this type are split by their server type name into two different markup
                // forms.
                if (oCell.DataTypeName == ResourceStrings.GetString(87010))
                {
                    oSW.Write(ResourceStrings.GetString(86946) + strColumnString + iRowIndex.ToString()
                        + ResourceStrings.GetString(87023) + oCell.Value + ResourceStrings.GetString(86999));
                }
                else
                {
                    oSW.Write(ResourceStrings.GetString(86946) + strColumnString + iRowIndex.ToString()
                        + ResourceStrings.GetString(87059) + oCell.Value + ResourceStrings.GetString(86999));
                }
            }
            else
            {
                // Any other type is written as a type attribute followed by the value as it
                // stands.
                oSW.Write(ResourceStrings.GetString(86946) + strColumnString + iRowIndex.ToString()
                    + ResourceStrings.GetString(86978) + strCellType + ResourceStrings.GetString(86957)
                    + oCell.Value + ResourceStrings.GetString(86999));
            }
        }

        oSW.Write(ResourceStrings.GetString(87047));
    }

    /// <summary>Close sheet content and link the excel table to it</summary>
    private void CloseExcelSheetContent(PackagePart oSheetPart, int iSheetIndex, StreamWriter oXMLStreamWriter)
    {
        // With tables off, nothing is inserted between the sheet's closing markup pieces.
        string strTableParts = "";

        if (this.m_bCreateExcelTable)
        {
            string strTableRelType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/table";

            // This URI must match the one CreateExcelTablePart uses for the same sheet index; the
            // relationship is created here, before the target part exists.
            Uri oTableUri = PackUriHelper.CreatePartUri(new System.Uri(string.Format("/xl/tables/tableSheet{0}.xml", iSheetIndex),
                UriKind.Relative));

            // create relationship
            PackageRelationship oRelTable = oSheetPart.CreateRelationship(oTableUri, TargetMode.Internal, strTableRelType);

            // The relationship Id links the sheet to its table part.
            strTableParts = ResourceStrings.GetString(87146) + oRelTable.Id + ResourceStrings.GetString(87218);
        }

        string strSheetEnd = ResourceStrings.GetString(87203) + strTableParts + ResourceStrings.GetString(87252);

        oXMLStreamWriter.Write(strSheetEnd);
        // Closing the writer flushes the sheet XML into its part stream.
        oXMLStreamWriter.Close();
    }

    /// <summary>Create excel table content for one sheet</summary>
    private void CreateExcelTablePart(Package oPackage, int iTableIndex, long lRowsCount)
    {
        // A no-op when tables were turned off at construction.
        if (!this.m_bCreateExcelTable)
            return;

        // A header-only sheet gives a count of 1, which is raised to 2 so the table range spans
        // rows 1 to 2 and holds one, empty, data row.
        if (lRowsCount == 1)
            lRowsCount++;

        string strTableContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.table+xml";

        Uri oTableUri = PackUriHelper.CreatePartUri(new System.Uri(string.Format("/xl/tables/tableSheet{0}.xml", iTableIndex),
            UriKind.Relative));

        PackagePart oTablePackagePart = oPackage.CreatePart(oTableUri, strTableContentType, CompressionOption.Maximum);

        // The last column letter comes from the header's cell count; for example, 3 header cells
        // give "C", so with lRowsCount 10 the range ends at C10.
        string strLastColumn = ms_arrExcelColIndices[this.m_ExcelTableInfo.Cells.Count - 1];

        using (System.IO.StreamWriter oSW = new System.IO.StreamWriter(oTablePackagePart.GetStream(FileMode.Open, FileAccess.Write)))
        {
            // The format receives the table index three times, the last column letter and the row
            // count twice each, and the column count.
            oSW.Write(string.Format(ResourceStrings.GetString(87352), iTableIndex, iTableIndex, iTableIndex, strLastColumn,
                lRowsCount, strLastColumn, lRowsCount, this.m_ExcelTableInfo.Cells.Count));

            int iColIndex = 1;

            foreach (ExportCell oColumnInfo in this.m_ExcelTableInfo.Cells)
            {
                // Table column ids are 1-based, and the names are the header values, already
                // escaped and, with tables on, made distinct by the header builders.
                oSW.Write(string.Format(ResourceStrings.GetString(87612), iColIndex, oColumnInfo.Value));
                iColIndex++;
            }

            oSW.Write(ResourceStrings.GetString(87643));
        }
    }

    #endregion

    /// <summary>
    /// One sheet row; the position of a cell in Cells is its column position, which WriteRow turns
    /// into a column letter.
    /// </summary>
    public class ExportRow
    {
        public bool IsHeader;
        public List<ExportCell> Cells;

        public ExportRow()
        {
            this.Cells = new List<ExportCell>();
        }
    }

    public class ExportCell
    {
        /// <summary>
        /// A cell-type string chosen by ReverseMapSmoDataType and possibly changed by
        /// SetRowColumnValue; WriteRow selects the markup form from it.
        /// </summary>
        public string CellType;
        /// <summary>
        /// The lowercased server type name; it selects the date, time(7) and number formatting.
        /// </summary>
        public string DataTypeName;
        /// <summary>
        /// Text that is written directly into the XML; an empty string means no cell is written at
        /// all.
        /// </summary>
        public string Value;
    }
}
