/*
 * Searches saved query history between two dates for a text or regular expression, with an
 * optional duration filter, and shows the hits on three tabs. QueryFiles reads the controls into a
 * SearchArgs and starts the worker, whose DoWork runs GetLogData, GetTabContent and GetTabEntries
 * in that order. All three write into the same SearchArgs, and GetTabEntries reads the rows and
 * files the first two left there. The worker stops between steps once a cancel is pending.
 * RunWorkerCompleted binds the results to the grids and the page browser, and _regexSearch stays
 * set afterwards so the preview boxes can highlight matches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SSMSToolsPackFeatures.SqlHistory;

internal sealed partial class SearchForm : Form
{
    /// <summary>
    /// Contains data for query.
    /// </summary>
    private class SearchArgs
    {
        // From date.
        public DateTime StartDate;

        // To date.
        public DateTime EndDate;

        // Searched value regex.
        public Regex Pattern;

        // Duration filter condition.
        public int ScopeIndex;

        // Duration filter value in milliseconds.
        public int Limit;

        // Data read from the query.
        public DataTable Results;

        // Tab data files.
        public IList<string> FileEntries;

        // Tab entries.
        public IList<string> TabEntries;
    }

    private string _strInfoFilterHardCoded;
    private string _strInfoFileMainPath;
    private string _strInfoTabContent;

    /// <summary>
    /// Lists files by date and matches their contents for each search step.
    /// </summary>
    private FileSearch _fileSearch;
    /// <summary>
    /// Runs one search at a time; QueryFiles and btnCancel_Click check IsBusy, and each step polls
    /// CancellationPending.
    /// </summary>
    private SearchWorker bwQueryFiles;

    //Regex to search for data in a query
    private Regex _regexSearch;

    private IContainer components;
    private Panel pnlBottom;
    private Panel pnlTop;
    private TextBox txtSearchAllPropsQuery;
    private Button btnCancel;
    private Button btnSearch;
    private DateTimePicker dtpTo;
    private DateTimePicker dtpFrom;
    private Label lbDateSeparator;
    private LinkLabel llQueryLogDataHelp;
    private Label lbSearchHint;
    private CheckBox cbUseRegex;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private SplitContainer splitContainerResults;
    private DataGridView dataGridViewRes;
    private RichTextBox richTextBoxResXmlValue;
    private TabPage tabPage2;
    private SplitContainer splitContainerFiles;
    private DataGridView dataGridViewSqlQueryLogEntries;
    private DataGridViewTextBoxColumn colFile;
    private RichTextBox richTextBoxSqlQueryViewSelected;
    private TabPage tabPage3;
    private PageBrowser pageBrowser;
    private Label lbQueryInfo;
    private Button btnMessage;
    private ComboBox cmbDurationFilterUnit;
    private NumericUpDown nudDurationFilterValue;
    private ComboBox cmbDurationFilterCondition;
    private CheckBox cbDurationFilter;
    private Panel pnlDurationFilterCondition;
    private Panel pnlDurationFilterUnit;
    /// <summary>
    /// Passed to the page browser with every result set, so picking a saved tab opens it through
    /// the host.
    /// </summary>
    private readonly Action<string> _openQuery;

    /// <summary>
    /// Opens on today, with the duration filter as it was last left; a saved tab picked in the
    /// Tabs results is opened through openQuery.
    /// </summary>
    public SearchForm(AddinHost host, Action<string> openQuery)
    {
        InitializeComponent();
        _openQuery = openQuery;
        _fileSearch = new FileSearch();
        bwQueryFiles = new SearchWorker();
        bwQueryFiles.DoWork += bwQueryFiles_DoWork;
        bwQueryFiles.RunWorkerCompleted += bwQueryFiles_RunWorkerCompleted;
        dtpFrom.Value = DateTime.Today;
        // Set to 23:59 so the default range covers all of today at the pickers' minute precision.
        dtpTo.Value = DateTime.Today.AddDays(1).AddMinutes(-1);

        // The setting is "condition;value;unit" as three integers, the same format
        // SearchForm_FormClosing writes; for example "0;3600;1" selects ">=", 3600 and "sec".
        string[] filterValues = ActionLoggerSettings.GetInstance().QueryDurationFilterValues.Split(';');
        cmbDurationFilterCondition.SelectedIndex = int.Parse(filterValues[0]);
        nudDurationFilterValue.Value = int.Parse(filterValues[1]);
        cmbDurationFilterUnit.SelectedIndex = int.Parse(filterValues[2]);
    }

    /// <summary>
    /// Returns one of the wait texts for the info label and the message dialog; the "It is ..."
    /// entry takes the time at the call.
    /// </summary>
    private string GetRandomMessage()
    {
        string waitText = "Please wait...";

        string[] messages = new string[]
        {
            "Searching through the query history." + Environment.NewLine + waitText,
            "Searching...",
            "Reading the saved query files." + Environment.NewLine + waitText,
            "Matching the search pattern." + Environment.NewLine + waitText,
            "Checking the selected date range." + Environment.NewLine + waitText,
            "Scanning the saved tab contents." + Environment.NewLine + waitText,
            "Collecting the matching queries." + Environment.NewLine + waitText,
            "Sorting through the results." + Environment.NewLine + waitText,
            "Counting the lines of SQL." + Environment.NewLine + waitText,
            "Comparing query durations." + Environment.NewLine + waitText,
            "Opening the history folders." + Environment.NewLine + waitText,
            "Reading one file at a time." + Environment.NewLine + waitText,
            "Filtering out what does not match." + Environment.NewLine + waitText,
            "Going through older entries." + Environment.NewLine + waitText,
            "Almost there." + Environment.NewLine + waitText,
            "Still searching." + Environment.NewLine + waitText,
            "Lining up the results." + Environment.NewLine + waitText,
            "Checking every saved window." + Environment.NewLine + waitText,
            "Looking for your lost query." + Environment.NewLine + waitText,
            "Digging a little deeper." + Environment.NewLine + waitText,
            "Reading the query text." + Environment.NewLine + waitText,
            "It is " + DateTime.Now.ToString() + " and the search is still running." + Environment.NewLine + waitText,
            "Unpacking the history entries." + Environment.NewLine + waitText,
            "Walking through the folders." + Environment.NewLine + waitText,
            "Gathering matching rows." + Environment.NewLine + waitText,
            "Applying the duration filter." + Environment.NewLine + waitText,
            "Checking the query timestamps." + Environment.NewLine + waitText,
            "Reading saved editor tabs." + Environment.NewLine + waitText,
            "Putting the results together." + Environment.NewLine + waitText,
            "Scanning for the pattern." + Environment.NewLine + waitText,
            "Loading more files." + Environment.NewLine + waitText,
            "Looking at each query." + Environment.NewLine + waitText,
            "Preparing the result grid." + Environment.NewLine + waitText,
            "Checking file contents." + Environment.NewLine + waitText,
            "Working through the archive." + Environment.NewLine + waitText,
            "Searching the daily folders." + Environment.NewLine + waitText,
            "Reviewing the captured queries." + Environment.NewLine + waitText,
            "Nearly done." + Environment.NewLine + waitText
        };

        DateTime now = DateTime.Now;
        // The seed is the millisecond part of the current time, so it is always in 0–999.
        int index = new Random(now.Millisecond).Next(0, messages.Length);

        return messages[index];
    }

    //Loads all data using provided timespans and search string
    private void QueryFiles()
    {
        //Job is busy, skip
        if (bwQueryFiles.IsBusy)
        {
            return;
        }

        // With Regex off, the text is escaped so that characters such as '.' or '(' match
        // themselves; "a.b" becomes "a\.b". Both forms ignore case.
        try
        {
            if (cbUseRegex.Checked == true)
            {
                _regexSearch = new Regex(txtSearchAllPropsQuery.Text, RegexOptions.IgnoreCase);
            }
            else
            {
                _regexSearch = new Regex(Regex.Escape(txtSearchAllPropsQuery.Text), RegexOptions.IgnoreCase);
            }
        }
        catch (ArgumentException ex)
        {
            // The info label says why in place of the results; the next search shows them again.
            ShowInfo("The search text is not a valid regular expression." + Environment.NewLine + ex.Message);
            return;
        }

        // Drawn before the worker starts, so the label shows a wait text for the whole run.
        lbQueryInfo.Text = GetRandomMessage();

        //Clear informations and reset controls
        lbQueryInfo.Visible = true;
        // The info label takes the place of the hidden tabs until RunWorkerCompleted or ShowInfo
        // decides what to show.
        tabControl1.Visible = false;
        // Search stays disabled until RunWorkerCompleted turns it back on, and Cancel is only live
        // while a run is going.
        btnSearch.Enabled = false;
        btnCancel.Enabled = true;
        pageBrowser.ClearAll();
        dataGridViewSqlQueryLogEntries.Rows.Clear();
        dataGridViewRes.DataSource = null;
        // The old binding points at the previous table, so it is removed here and added again for
        // the new table on completion.
        richTextBoxResXmlValue.DataBindings.Clear();
        richTextBoxResXmlValue.Text = "";
        richTextBoxSqlQueryViewSelected.Text = "";
        tabControl1.SelectedTab = tabPage1;

        SearchArgs args = new SearchArgs();

        args.StartDate = dtpFrom.Value;
        args.EndDate = dtpTo.Value;
        args.Pattern = _regexSearch;

        // -1 tells BuildTable the filter is off; otherwise the index picks ">=", "<=" or "=" from
        // the condition list.
        if (cbDurationFilter.Checked)
        {
            args.ScopeIndex = cmbDurationFilterCondition.SelectedIndex;
        }
        else
        {
            args.ScopeIndex = -1;
        }

        // Limit is always in milliseconds. Unit 0 is minutes, 1 seconds and 2 milliseconds, so 5
        // min gives 5 * 1000 * 60 = 300000. The largest value, 3600 min, gives 216000000 and fits
        // in an int.
        int unitIndex = cmbDurationFilterUnit.SelectedIndex;
        if (unitIndex == 0)
        {
            args.Limit = (int)nudDurationFilterValue.Value * 1000 * 60;
        }
        else if (unitIndex == 1)
        {
            args.Limit = (int)nudDurationFilterValue.Value * 1000;
        }
        else
        {
            args.Limit = (int)nudDurationFilterValue.Value;
        }

        // Empty rather than null, so a run cancelled before a step fills these still gives
        // RunWorkerCompleted collections it can count.
        args.Results = new DataTable();
        args.FileEntries = new List<string>();
        args.TabEntries = new List<string>();

        //Process query in bw, where all necessary files will be read
        bwQueryFiles.RunWorkerAsync(args);
    }

    /// <summary>
    /// Runs the three steps in order and returns the shared args even when cancelled, so the
    /// completion handler always gets a SearchArgs.
    /// </summary>
    private void bwQueryFiles_DoWork(object sender, DoWorkEventArgs e)
    {
        SearchArgs args = e.Argument as SearchArgs;

        GetLogData(args);

        if (bwQueryFiles.CancellationPending)
        {
            e.Result = args;
            return;
        }

        GetTabContent(args);

        if (bwQueryFiles.CancellationPending)
        {
            e.Result = args;
            return;
        }

        GetTabEntries(args);

        e.Result = args;
    }

    /// <summary>
    /// Puts the buttons back first, so they recover on error and on empty results too. The
    /// nothing-found test looks only at Results and FileEntries.
    /// </summary>
    private void bwQueryFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        btnSearch.Enabled = true;
        btnCancel.Enabled = false;
        if (e.Error != null)
        {
            ShowInfo("The search failed." + Environment.NewLine + e.Error.Message);
            return;
        }

        SearchArgs args = (SearchArgs)e.Result;
        if (args.Results.Rows.Count == 0 && args.FileEntries.Count == 0)
        {
            ShowInfo("Nothing in the history matches the search.");
            return;
        }

        lbQueryInfo.Visible = false;
        tabControl1.Visible = true;
        dataGridViewRes.DataSource = args.Results;
        HighlightMatchingCells(args.Pattern);
        // The pane under the grid shows the query of the current row.
        richTextBoxResXmlValue.DataBindings.Add("Text", args.Results, "COMM", false, DataSourceUpdateMode.Never, "");
        foreach (string file in args.FileEntries)
            dataGridViewSqlQueryLogEntries.Rows.Add(file);
        pageBrowser.ShowPages(args.TabEntries, args.Pattern, _openQuery);
    }

    /// <summary>
    /// Replaces the results with a message; the button state is left to the caller.
    /// </summary>
    private void ShowInfo(string text)
    {
        lbQueryInfo.Text = text;
        lbQueryInfo.Visible = true;
        tabControl1.Visible = false;
    }

    /// <summary>The saved tabs of the sessions in which a found query ran.</summary>
    private void GetTabEntries(SearchArgs args)
    {
        // Takes each "ID" once, even when several matching queries share it.
        IList<string> sessions = args.Results.Rows.Cast<DataRow>().Select(row => (string)row["ID"]).Distinct().ToList();
        // Matches those sessions against the files found by GetTabContent, so this must run after
        // GetLogData and GetTabContent.
        args.TabEntries = _fileSearch.SelectDistinctMatches(sessions, args.FileEntries, bwQueryFiles);
    }

    /// <summary>
    /// Colours every grid cell whose text the search pattern matches, in any column.
    /// </summary>
    private void HighlightMatchingCells(Regex regex)
    {
        foreach (DataGridViewRow row in dataGridViewRes.Rows)
        {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (regex.IsMatch(cell.Value.ToString()))
                {
                    cell.Style.ForeColor = Color.DarkRed;
                    cell.Style.BackColor = Color.WhiteSmoke;
                }
            }
        }
    }

    //Retrieval of ActionLog data
    private void GetLogData(SearchArgs args)
    {
        // Lists the *.xml logs in the date range under the log folder and builds the result table
        // from them with the pattern and duration filter.
        if (bwQueryFiles.CancellationPending)
        {
            return;
        }

        IList<string> files = _fileSearch.ListFilesBetween(args.StartDate, args.EndDate, ActionLoggerSettings.GetInstance().FileSaveMainPath, "*.xml");

        if (bwQueryFiles.CancellationPending)
        {
            return;
        }

        args.Results = _fileSearch.BuildTable(files.ToArray(), args.Pattern, args.ScopeIndex, args.Limit, bwQueryFiles);
    }

    //Get any tab logs that match condition
    private void GetTabContent(SearchArgs args)
    {
        if (bwQueryFiles.CancellationPending)
        {
            return;
        }

        // Same date listing as GetLogData, but over the saved tab folder and *.sql files, keeping
        // those whose content matches.
        IList<string> files = _fileSearch.ListFilesBetween(args.StartDate, args.EndDate, ActionLoggerSettings.GetInstance().TabContentSaveMainPath, "*.sql");

        if (bwQueryFiles.CancellationPending)
        {
            return;
        }

        args.FileEntries = _fileSearch.FilterFilesByContent(files, args.Pattern, bwQueryFiles);
    }

    #region FORM INTERACTIONS

    private void QueryFiles_Click(object sender, EventArgs e)
    {
        // Only the button warns about a reversed range; the Enter handlers skip the search without
        // a message.
        if (dtpFrom.Value > dtpTo.Value)
        {
            MessageBox.Show("The start date is later than the end date." + Environment.NewLine + "Please correct the date range.", "Invalid date range", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            dtpFrom.Focus();
            return;
        }

        QueryFiles();
    }

    /// <summary>
    /// Only asks the worker to stop; the buttons come back when RunWorkerCompleted runs.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        if (bwQueryFiles.IsBusy)
        {
            if (!bwQueryFiles.CancellationPending)
            {
                bwQueryFiles.CancelAsync();
            }
        }
    }

    /// <summary>
    /// The form only calls this for Enter in the From picker; To has its own handler.
    /// </summary>
    private void dtpFrom_KeyUp(object sender, KeyEventArgs e)
    {
        // Enter searches only a range in order. The Search button's warning is not shown here,
        // since the Enter that closes it would come back up here and show it again.
        if (e.KeyData == Keys.Enter && dtpFrom.Value <= dtpTo.Value)
        {
            QueryFiles();
        }
    }

    private void dtpTo_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter && dtpFrom.Value <= dtpTo.Value)
        {
            QueryFiles();
        }
    }

    /// <summary>
    /// Enter here searches with no date check; the Leave handlers of the pickers keep the range in
    /// order.
    /// </summary>
    private void txtSearchAllPropsQuery_KeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyData == Keys.Enter)
        {
            QueryFiles();
        }
    }

    /// <summary>
    /// Direction comes from the grid's current sort, not from the column clicked. After an
    /// ascending sort on any column, a click on a different column sorts it descending.
    /// </summary>
    private void dataGridViewRes_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        DataGridView dgr = sender as DataGridView;

        if (dgr.SortOrder == SortOrder.Ascending)
        {
            dgr.Sort(dataGridViewRes.Columns[e.ColumnIndex], ListSortDirection.Descending);
        }
        else
        {
            dgr.Sort(dataGridViewRes.Columns[e.ColumnIndex], ListSortDirection.Ascending);
        }
    }

    /// <summary>
    /// Row -1 is the header. Column 0 holds a file path from FileEntries, and the file is read
    /// again from disk for the preview.
    /// </summary>
    private void dataGridViewSqlQueryLogEntries_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0)
        {
            return;
        }

        //Preview file
        DataGridView dgr = sender as DataGridView;
        dgr.EndEdit();
        richTextBoxSqlQueryViewSelected.Text = File.ReadAllText(dgr[0, e.RowIndex].Value.ToString());
        HighlightMatches(richTextBoxSqlQueryViewSelected);
    }

    private void richTextBoxResXmlValue_TextChanged(object sender, EventArgs e)
    {
        HighlightMatches(sender as RichTextBox);
    }

    /// <summary>
    /// Does nothing before the first successful search. It first resets the whole text to black on
    /// white, so marks from an earlier pattern disappear.
    /// </summary>
    private void HighlightMatches(RichTextBox richTextBox)
    {
        if (_regexSearch == null)
        {
            return;
        }

        richTextBox.SelectAll();
        richTextBox.SelectionBackColor = Color.White;
        richTextBox.SelectionColor = Color.Black;

        // Each match gets the same colours the grid uses for matching cells, reversed.
        foreach (Match match in _regexSearch.Matches(richTextBox.Text))
        {
            richTextBox.Select(match.Index, match.Length);
            richTextBox.SelectionBackColor = Color.DarkRed;
            richTextBox.SelectionColor = Color.WhiteSmoke;
        }

        // Collapses the selection to the start so no match stays selected, and resets the colours
        // for that caret position.
        richTextBox.Select(0, 0);
        richTextBox.SelectionBackColor = Color.White;
        richTextBox.SelectionColor = Color.Black;
    }

    /// <summary>
    /// Saves the filter in the format the constructor parses, even if the filter is off.
    /// Convert.ToInt32 rounds the decimal value to an integer.
    /// </summary>
    private void SearchForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        string filterValues = string.Format("{0};{1};{2}", cmbDurationFilterCondition.SelectedIndex, Convert.ToInt32(nudDurationFilterValue.Value), cmbDurationFilterUnit.SelectedIndex);

        ActionLoggerSettings.GetInstance().QueryDurationFilterValues = filterValues;

        // Asks a running search to stop as the form closes.
        bwQueryFiles.CancelAsync();
    }

    /// <summary>
    /// Column 2 gets a tooltip when its value is a double of milliseconds; 3723004 reads
    /// "01:02:03.004".
    /// </summary>
    private void dataGridViewRes_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        DataGridView dgr = sender as DataGridView;

        if (e.ColumnIndex == 2)
        {
            DataGridViewCell cell = dgr[e.ColumnIndex, e.RowIndex];

            if (cell.Value is double)
            {
                cell.ToolTipText = TimeSpan.FromMilliseconds(Convert.ToDouble(cell.Value)).ToString(@"hh\:mm\:ss\.fff");
            }
        }
        else if (e.ColumnIndex == 4)
        {
            // Tabs become spaces. Text over 500 characters is cut to 500 plus "...", and only then
            // is FormattingApplied set.
            string text = e.Value.ToString().Replace('\t', ' ');
            e.Value = text;

            if (text.Length > 500)
            {
                e.Value = text.Substring(0, 500) + "...";
                e.FormattingApplied = true;
            }
        }
    }

    /// <summary>
    /// The help text describes how the search and each result tab work.
    /// </summary>
    private void llQueryLogDataHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        MessageBox.Show(this, "The search reads the queries saved on the days from the first date to the second." + Environment.NewLine +
            "The text is found anywhere in a query, in any case; with Regex it is a regular expression." + Environment.NewLine +
            "The duration filter keeps the queries whose time until the next query of their window compares so with the value." + Environment.NewLine +
            "Queries lists the queries found, Files the saved tabs that hold the text, Tabs the saved tabs of the windows the queries ran in; " +
            "double-click a tab to open it.", "Search help", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Shows a wait text in a modal dialog that is disposed when it closes.
    /// </summary>
    private void btnMessage_Click(object sender, EventArgs e)
    {
        using (MessageForm messageForm = new MessageForm(GetRandomMessage()))
        {
            messageForm.ShowDialog();
        }
    }

    /// <summary>
    /// Escape closes the form from any control, and returning true keeps the key from going
    /// further.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        if (keyData == Keys.Escape)
        {
            Close();
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    /// <summary>
    /// The three filter controls start disabled in the designer and follow the check box;
    /// QueryFiles reads the check box itself.
    /// </summary>
    private void cbDurationFilter_CheckedChanged(object sender, EventArgs e)
    {
        bool enabled = (sender as CheckBox).Checked;

        cmbDurationFilterCondition.Enabled = enabled;
        nudDurationFilterValue.Enabled = enabled;
        cmbDurationFilterUnit.Enabled = enabled;
    }

    /// <summary>
    /// Keeps the range ordered on leaving: if From is left at 12-05 while To is 12-03, To moves to
    /// 12-05.
    /// </summary>
    private void dtpFrom_Leave(object sender, EventArgs e)
    {
        DateTimePicker dtp = (DateTimePicker)sender;

        if (dtp.Value > dtpTo.Value)
        {
            dtpTo.Value = dtp.Value;
        }
    }

    /// <summary>
    /// The mirror of dtpFrom_Leave: a To earlier than From pulls From back to it.
    /// </summary>
    private void dtpTo_Leave(object sender, EventArgs e)
    {
        DateTimePicker dtp = (DateTimePicker)sender;

        if (dtp.Value < dtpFrom.Value)
        {
            dtpFrom.Value = dtp.Value;
        }
    }

    #endregion

    /// <summary>
    /// Disposes the designer's components container, then the form and its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The date pickers' fixed start values are replaced in the constructor, the
    /// duration value is capped at 3600, and the filter controls and info label start disabled or
    /// hidden.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();
        this.pnlBottom = new Panel();
        this.pnlTop = new Panel();
        this.nudDurationFilterValue = new NumericUpDown();
        this.pnlDurationFilterCondition = new Panel();
        this.cmbDurationFilterCondition = new ComboBox();
        this.pnlDurationFilterUnit = new Panel();
        this.cmbDurationFilterUnit = new ComboBox();
        this.cbDurationFilter = new CheckBox();
        this.btnMessage = new Button();
        this.txtSearchAllPropsQuery = new TextBox();
        this.btnCancel = new Button();
        this.btnSearch = new Button();
        this.dtpTo = new DateTimePicker();
        this.dtpFrom = new DateTimePicker();
        this.lbDateSeparator = new Label();
        this.llQueryLogDataHelp = new LinkLabel();
        this.lbSearchHint = new Label();
        this.cbUseRegex = new CheckBox();
        this.tabControl1 = new TabControl();
        this.tabPage1 = new TabPage();
        this.splitContainerResults = new SplitContainer();
        this.dataGridViewRes = new DataGridView();
        this.richTextBoxResXmlValue = new RichTextBox();
        this.tabPage2 = new TabPage();
        this.splitContainerFiles = new SplitContainer();
        this.dataGridViewSqlQueryLogEntries = new DataGridView();
        this.colFile = new DataGridViewTextBoxColumn();
        this.richTextBoxSqlQueryViewSelected = new RichTextBox();
        this.richTextBoxResXmlValue.ContextMenuStrip = new EditorContextMenu();
        this.richTextBoxSqlQueryViewSelected.ContextMenuStrip = new EditorContextMenu();
        this.tabPage3 = new TabPage();
        this.pageBrowser = new PageBrowser();
        this.lbQueryInfo = new Label();
        this.pnlTop.SuspendLayout();
        ((ISupportInitialize)this.nudDurationFilterValue).BeginInit();
        this.pnlDurationFilterCondition.SuspendLayout();
        this.pnlDurationFilterUnit.SuspendLayout();
        this.tabControl1.SuspendLayout();
        this.tabPage1.SuspendLayout();
        ((ISupportInitialize)this.splitContainerResults).BeginInit();
        this.splitContainerResults.Panel1.SuspendLayout();
        this.splitContainerResults.Panel2.SuspendLayout();
        this.splitContainerResults.SuspendLayout();
        ((ISupportInitialize)this.dataGridViewRes).BeginInit();
        this.tabPage2.SuspendLayout();
        ((ISupportInitialize)this.splitContainerFiles).BeginInit();
        this.splitContainerFiles.Panel1.SuspendLayout();
        this.splitContainerFiles.Panel2.SuspendLayout();
        this.splitContainerFiles.SuspendLayout();
        ((ISupportInitialize)this.dataGridViewSqlQueryLogEntries).BeginInit();
        this.tabPage3.SuspendLayout();
        this.SuspendLayout();
        // 
        // pnlBottom
        // 
        this.pnlBottom.BackColor = Color.FromArgb(0, 122, 204);
        this.pnlBottom.Dock = DockStyle.Bottom;
        this.pnlBottom.Location = new Point(0, 595);
        this.pnlBottom.Margin = new Padding(2);
        this.pnlBottom.Name = "pnlBottom";
        this.pnlBottom.Size = new Size(1000, 5);
        this.pnlBottom.TabIndex = 19;
        // 
        // pnlTop
        // 
        this.pnlTop.Controls.Add(this.nudDurationFilterValue);
        this.pnlTop.Controls.Add(this.pnlDurationFilterCondition);
        this.pnlTop.Controls.Add(this.pnlDurationFilterUnit);
        this.pnlTop.Controls.Add(this.cbDurationFilter);
        this.pnlTop.Controls.Add(this.btnMessage);
        this.pnlTop.Controls.Add(this.txtSearchAllPropsQuery);
        this.pnlTop.Controls.Add(this.btnCancel);
        this.pnlTop.Controls.Add(this.btnSearch);
        this.pnlTop.Controls.Add(this.dtpTo);
        this.pnlTop.Controls.Add(this.dtpFrom);
        this.pnlTop.Controls.Add(this.lbDateSeparator);
        this.pnlTop.Controls.Add(this.llQueryLogDataHelp);
        this.pnlTop.Controls.Add(this.lbSearchHint);
        this.pnlTop.Controls.Add(this.cbUseRegex);
        this.pnlTop.Dock = DockStyle.Top;
        this.pnlTop.Location = new Point(0, 0);
        this.pnlTop.Name = "pnlTop";
        this.pnlTop.Size = new Size(1000, 68);
        this.pnlTop.TabIndex = 157;
        // 
        // nudDurationFilterValue
        // 
        this.nudDurationFilterValue.Enabled = false;
        this.nudDurationFilterValue.Location = new Point(655, 38);
        this.nudDurationFilterValue.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
        this.nudDurationFilterValue.Name = "nudDurationFilterValue";
        this.nudDurationFilterValue.Size = new Size(60, 20);
        this.nudDurationFilterValue.TabIndex = 6;
        this.nudDurationFilterValue.TextAlign = HorizontalAlignment.Center;
        this.nudDurationFilterValue.Value = new decimal(new int[] { 3600, 0, 0, 0 });
        // 
        // pnlDurationFilterCondition
        // 
        this.pnlDurationFilterCondition.BorderStyle = BorderStyle.FixedSingle;
        this.pnlDurationFilterCondition.Controls.Add(this.cmbDurationFilterCondition);
        this.pnlDurationFilterCondition.Location = new Point(560, 38);
        this.pnlDurationFilterCondition.Name = "pnlDurationFilterCondition";
        this.pnlDurationFilterCondition.Size = new Size(90, 20);
        this.pnlDurationFilterCondition.TabIndex = 35;
        // 
        // cmbDurationFilterCondition
        // 
        this.cmbDurationFilterCondition.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.cmbDurationFilterCondition.BackColor = Color.White;
        this.cmbDurationFilterCondition.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbDurationFilterCondition.Enabled = false;
        this.cmbDurationFilterCondition.FormattingEnabled = true;
        this.cmbDurationFilterCondition.Items.AddRange(new object[] {
            ">=",
            "<=",
            "="});
        this.cmbDurationFilterCondition.Location = new Point(-1, -1);
        this.cmbDurationFilterCondition.Name = "cmbDurationFilterCondition";
        this.cmbDurationFilterCondition.Size = new Size(90, 21);
        this.cmbDurationFilterCondition.TabIndex = 5;
        // 
        // pnlDurationFilterUnit
        // 
        this.pnlDurationFilterUnit.BorderStyle = BorderStyle.FixedSingle;
        this.pnlDurationFilterUnit.Controls.Add(this.cmbDurationFilterUnit);
        this.pnlDurationFilterUnit.Location = new Point(720, 38);
        this.pnlDurationFilterUnit.Name = "pnlDurationFilterUnit";
        this.pnlDurationFilterUnit.Size = new Size(60, 20);
        this.pnlDurationFilterUnit.TabIndex = 33;
        // 
        // cmbDurationFilterUnit
        // 
        this.cmbDurationFilterUnit.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.cmbDurationFilterUnit.BackColor = Color.White;
        this.cmbDurationFilterUnit.DropDownStyle = ComboBoxStyle.DropDownList;
        this.cmbDurationFilterUnit.Enabled = false;
        this.cmbDurationFilterUnit.FormattingEnabled = true;
        this.cmbDurationFilterUnit.Items.AddRange(new object[] {
            "min",
            "sec",
            "ms"});
        this.cmbDurationFilterUnit.Location = new Point(-1, -1);
        this.cmbDurationFilterUnit.Name = "cmbDurationFilterUnit";
        this.cmbDurationFilterUnit.Size = new Size(60, 21);
        this.cmbDurationFilterUnit.TabIndex = 7;
        // 
        // cbDurationFilter
        // 
        this.cbDurationFilter.AutoSize = true;
        this.cbDurationFilter.Location = new Point(560, 16);
        this.cbDurationFilter.Name = "cbDurationFilter";
        this.cbDurationFilter.Size = new Size(100, 17);
        this.cbDurationFilter.TabIndex = 4;
        this.cbDurationFilter.Text = "Duration filter";
        this.cbDurationFilter.UseVisualStyleBackColor = true;
        this.cbDurationFilter.CheckedChanged += new EventHandler(this.cbDurationFilter_CheckedChanged);
        // 
        // btnMessage
        // 
        this.btnMessage.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.btnMessage.BackColor = SystemColors.Control;
        this.btnMessage.BackgroundImageLayout = ImageLayout.Center;
        this.btnMessage.Location = new Point(950, 12);
        this.btnMessage.Name = "btnMessage";
        this.btnMessage.Size = new Size(38, 46);
        this.btnMessage.TabIndex = 12;
        this.btnMessage.Text = "?";
        this.btnMessage.UseVisualStyleBackColor = false;
        this.btnMessage.Click += new EventHandler(this.btnMessage_Click);
        // 
        // txtSearchAllPropsQuery
        // 
        this.txtSearchAllPropsQuery.Location = new Point(12, 38);
        this.txtSearchAllPropsQuery.Name = "txtSearchAllPropsQuery";
        this.txtSearchAllPropsQuery.Size = new Size(530, 20);
        this.txtSearchAllPropsQuery.TabIndex = 0;
        this.txtSearchAllPropsQuery.KeyUp += new KeyEventHandler(this.txtSearchAllPropsQuery_KeyUp);
        // 
        // btnCancel
        // 
        this.btnCancel.BackColor = SystemColors.Control;
        this.btnCancel.BackgroundImageLayout = ImageLayout.None;
        this.btnCancel.Enabled = false;
        this.btnCancel.Location = new Point(402, 15);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new Size(60, 20);
        this.btnCancel.TabIndex = 9;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = false;
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        // 
        // btnSearch
        // 
        this.btnSearch.BackColor = SystemColors.Control;
        this.btnSearch.BackgroundImageLayout = ImageLayout.Center;
        this.btnSearch.Location = new Point(336, 12);
        this.btnSearch.Name = "btnSearch";
        this.btnSearch.Size = new Size(60, 23);
        this.btnSearch.TabIndex = 8;
        this.btnSearch.Text = "Search";
        this.btnSearch.UseVisualStyleBackColor = false;
        this.btnSearch.Click += new EventHandler(this.QueryFiles_Click);
        // 
        // dtpTo
        // 
        this.dtpTo.CustomFormat = "yyyy-MM-dd HH:mm";
        this.dtpTo.Format = DateTimePickerFormat.Custom;
        this.dtpTo.Location = new Point(174, 12);
        this.dtpTo.Name = "dtpTo";
        this.dtpTo.Size = new Size(150, 20);
        this.dtpTo.TabIndex = 2;
        this.dtpTo.Value = new DateTime(2012, 12, 31, 0, 0, 0, 0);
        this.dtpTo.KeyUp += new KeyEventHandler(this.dtpTo_KeyUp);
        this.dtpTo.Leave += new EventHandler(this.dtpTo_Leave);
        // 
        // dtpFrom
        // 
        this.dtpFrom.CustomFormat = "yyyy-MM-dd HH:mm";
        this.dtpFrom.Format = DateTimePickerFormat.Custom;
        this.dtpFrom.Location = new Point(12, 12);
        this.dtpFrom.Name = "dtpFrom";
        this.dtpFrom.Size = new Size(150, 20);
        this.dtpFrom.TabIndex = 1;
        this.dtpFrom.Value = new DateTime(2012, 12, 31, 0, 0, 0, 0);
        this.dtpFrom.KeyUp += new KeyEventHandler(this.dtpFrom_KeyUp);
        this.dtpFrom.Leave += new EventHandler(this.dtpFrom_Leave);
        // 
        // lbDateSeparator
        // 
        this.lbDateSeparator.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
        this.lbDateSeparator.Location = new Point(162, 12);
        this.lbDateSeparator.Name = "lbDateSeparator";
        this.lbDateSeparator.Size = new Size(12, 16);
        this.lbDateSeparator.TabIndex = 14;
        this.lbDateSeparator.Text = "-";
        this.lbDateSeparator.TextAlign = ContentAlignment.MiddleCenter;
        // 
        // llQueryLogDataHelp
        // 
        this.llQueryLogDataHelp.ActiveLinkColor = SystemColors.ControlText;
        this.llQueryLogDataHelp.AutoSize = true;
        this.llQueryLogDataHelp.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
        this.llQueryLogDataHelp.LinkArea = new LinkArea(0, 11);
        this.llQueryLogDataHelp.LinkColor = SystemColors.ControlText;
        this.llQueryLogDataHelp.Location = new Point(800, 40);
        this.llQueryLogDataHelp.Name = "llQueryLogDataHelp";
        this.llQueryLogDataHelp.Size = new Size(70, 17);
        this.llQueryLogDataHelp.TabIndex = 10;
        this.llQueryLogDataHelp.TabStop = true;
        this.llQueryLogDataHelp.Text = "Search help";
        this.llQueryLogDataHelp.UseCompatibleTextRendering = true;
        this.llQueryLogDataHelp.LinkClicked += new LinkLabelLinkClickedEventHandler(this.llQueryLogDataHelp_LinkClicked);
        // 
        // lbSearchHint
        // 
        this.lbSearchHint.AutoSize = true;
        this.lbSearchHint.Location = new Point(800, 18);
        this.lbSearchHint.Name = "lbSearchHint";
        this.lbSearchHint.Size = new Size(144, 13);
        this.lbSearchHint.TabIndex = 15;
        this.lbSearchHint.Text = "Enter starts the search.";
        // 
        // cbUseRegex
        // 
        this.cbUseRegex.AutoSize = true;
        this.cbUseRegex.FlatStyle = FlatStyle.Flat;
        this.cbUseRegex.Location = new Point(470, 15);
        this.cbUseRegex.Name = "cbUseRegex";
        this.cbUseRegex.Size = new Size(68, 17);
        this.cbUseRegex.TabIndex = 3;
        this.cbUseRegex.Text = "Regex";
        this.cbUseRegex.UseVisualStyleBackColor = true;
        // 
        // tabControl1
        // 
        this.tabControl1.Controls.Add(this.tabPage1);
        this.tabControl1.Controls.Add(this.tabPage2);
        this.tabControl1.Controls.Add(this.tabPage3);
        this.tabControl1.Dock = DockStyle.Fill;
        this.tabControl1.Location = new Point(0, 68);
        this.tabControl1.Name = "tabControl1";
        this.tabControl1.SelectedIndex = 0;
        this.tabControl1.Size = new Size(1000, 527);
        this.tabControl1.TabIndex = 18;
        // 
        // tabPage1
        // 
        this.tabPage1.Controls.Add(this.splitContainerResults);
        this.tabPage1.Location = new Point(4, 22);
        this.tabPage1.Name = "tabPage1";
        this.tabPage1.Padding = new Padding(3);
        this.tabPage1.Size = new Size(992, 501);
        this.tabPage1.TabIndex = 0;
        this.tabPage1.Text = "Queries";
        this.tabPage1.UseVisualStyleBackColor = true;
        // 
        // splitContainerResults
        // 
        this.splitContainerResults.BorderStyle = BorderStyle.FixedSingle;
        this.splitContainerResults.Dock = DockStyle.Fill;
        this.splitContainerResults.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
        this.splitContainerResults.Location = new Point(3, 3);
        this.splitContainerResults.Name = "splitContainerResults";
        this.splitContainerResults.Orientation = Orientation.Horizontal;
        this.splitContainerResults.Panel1.Controls.Add(this.dataGridViewRes);
        this.splitContainerResults.Panel2.Controls.Add(this.richTextBoxResXmlValue);
        this.splitContainerResults.Size = new Size(986, 495);
        this.splitContainerResults.SplitterDistance = 300;
        this.splitContainerResults.TabIndex = 17;
        // 
        // dataGridViewRes
        // 
        this.dataGridViewRes.AllowUserToAddRows = false;
        this.dataGridViewRes.AllowUserToDeleteRows = false;
        this.dataGridViewRes.BackgroundColor = Color.White;
        this.dataGridViewRes.BorderStyle = BorderStyle.None;
        this.dataGridViewRes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        this.dataGridViewRes.Dock = DockStyle.Fill;
        this.dataGridViewRes.Location = new Point(0, 0);
        this.dataGridViewRes.MultiSelect = false;
        this.dataGridViewRes.Name = "dataGridViewRes";
        this.dataGridViewRes.ReadOnly = true;
        this.dataGridViewRes.RowHeadersVisible = false;
        this.dataGridViewRes.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.dataGridViewRes.Size = new Size(984, 298);
        this.dataGridViewRes.TabIndex = 0;
        this.dataGridViewRes.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dataGridViewRes_CellFormatting);
        this.dataGridViewRes.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dataGridViewRes_ColumnHeaderMouseClick);
        // 
        // richTextBoxResXmlValue
        // 
        this.richTextBoxResXmlValue.BackColor = Color.White;
        this.richTextBoxResXmlValue.BorderStyle = BorderStyle.None;
        this.richTextBoxResXmlValue.Dock = DockStyle.Fill;
        this.richTextBoxResXmlValue.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
        this.richTextBoxResXmlValue.Location = new Point(0, 0);
        this.richTextBoxResXmlValue.Name = "richTextBoxResXmlValue";
        this.richTextBoxResXmlValue.ReadOnly = true;
        this.richTextBoxResXmlValue.Size = new Size(984, 189);
        this.richTextBoxResXmlValue.TabIndex = 16;
        this.richTextBoxResXmlValue.Text = "";
        this.richTextBoxResXmlValue.WordWrap = false;
        this.richTextBoxResXmlValue.TextChanged += new EventHandler(this.richTextBoxResXmlValue_TextChanged);
        // 
        // tabPage2
        // 
        this.tabPage2.Controls.Add(this.splitContainerFiles);
        this.tabPage2.Location = new Point(4, 22);
        this.tabPage2.Name = "tabPage2";
        this.tabPage2.Padding = new Padding(3);
        this.tabPage2.Size = new Size(992, 501);
        this.tabPage2.TabIndex = 1;
        this.tabPage2.Text = "Files";
        this.tabPage2.UseVisualStyleBackColor = true;
        // 
        // splitContainerFiles
        // 
        this.splitContainerFiles.BorderStyle = BorderStyle.FixedSingle;
        this.splitContainerFiles.Dock = DockStyle.Fill;
        this.splitContainerFiles.Location = new Point(3, 3);
        this.splitContainerFiles.Name = "splitContainerFiles";
        this.splitContainerFiles.Panel1.Controls.Add(this.dataGridViewSqlQueryLogEntries);
        this.splitContainerFiles.Panel2.Controls.Add(this.richTextBoxSqlQueryViewSelected);
        this.splitContainerFiles.Size = new Size(986, 495);
        this.splitContainerFiles.SplitterDistance = 350;
        this.splitContainerFiles.TabIndex = 18;
        // 
        // dataGridViewSqlQueryLogEntries
        // 
        this.dataGridViewSqlQueryLogEntries.AllowUserToAddRows = false;
        this.dataGridViewSqlQueryLogEntries.AllowUserToDeleteRows = false;
        this.dataGridViewSqlQueryLogEntries.AllowUserToResizeRows = false;
        this.dataGridViewSqlQueryLogEntries.BackgroundColor = Color.White;
        this.dataGridViewSqlQueryLogEntries.BorderStyle = BorderStyle.None;
        this.dataGridViewSqlQueryLogEntries.CausesValidation = false;
        this.dataGridViewSqlQueryLogEntries.Columns.AddRange(new DataGridViewColumn[] {
            this.colFile});
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = Color.White;
        cellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        this.dataGridViewSqlQueryLogEntries.DefaultCellStyle = cellStyle;
        this.dataGridViewSqlQueryLogEntries.Dock = DockStyle.Fill;
        this.dataGridViewSqlQueryLogEntries.Location = new Point(0, 0);
        this.dataGridViewSqlQueryLogEntries.MultiSelect = false;
        this.dataGridViewSqlQueryLogEntries.Name = "dataGridViewSqlQueryLogEntries";
        this.dataGridViewSqlQueryLogEntries.RowHeadersVisible = false;
        this.dataGridViewSqlQueryLogEntries.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (byte)238);
        this.dataGridViewSqlQueryLogEntries.SelectionMode = DataGridViewSelectionMode.CellSelect;
        this.dataGridViewSqlQueryLogEntries.Size = new Size(348, 493);
        this.dataGridViewSqlQueryLogEntries.TabIndex = 1;
        this.dataGridViewSqlQueryLogEntries.CellEnter += new DataGridViewCellEventHandler(this.dataGridViewSqlQueryLogEntries_CellEnter);
        // 
        // colFile
        // 
        this.colFile.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        this.colFile.HeaderText = "File";
        this.colFile.Name = "colFile";
        this.colFile.ReadOnly = true;
        // 
        // richTextBoxSqlQueryViewSelected
        // 
        this.richTextBoxSqlQueryViewSelected.BackColor = Color.White;
        this.richTextBoxSqlQueryViewSelected.BorderStyle = BorderStyle.None;
        this.richTextBoxSqlQueryViewSelected.Dock = DockStyle.Fill;
        this.richTextBoxSqlQueryViewSelected.Font = new Font("Consolas", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
        this.richTextBoxSqlQueryViewSelected.Location = new Point(0, 0);
        this.richTextBoxSqlQueryViewSelected.Name = "richTextBoxSqlQueryViewSelected";
        this.richTextBoxSqlQueryViewSelected.ReadOnly = true;
        this.richTextBoxSqlQueryViewSelected.Size = new Size(631, 493);
        this.richTextBoxSqlQueryViewSelected.TabIndex = 17;
        this.richTextBoxSqlQueryViewSelected.Text = "";
        // 
        // tabPage3
        // 
        this.tabPage3.Controls.Add(this.pageBrowser);
        this.tabPage3.Location = new Point(4, 22);
        this.tabPage3.Name = "tabPage3";
        this.tabPage3.Size = new Size(992, 501);
        this.tabPage3.TabIndex = 2;
        this.tabPage3.Text = "Tabs";
        this.tabPage3.UseVisualStyleBackColor = true;
        // 
        // pageBrowser
        // 
        this.pageBrowser.Dock = DockStyle.Fill;
        this.pageBrowser.Location = new Point(0, 0);
        this.pageBrowser.Name = "pageBrowser";
        this.pageBrowser.Size = new Size(992, 501);
        this.pageBrowser.TabIndex = 0;
        // 
        // lbQueryInfo
        // 
        this.lbQueryInfo.BackColor = Color.White;
        this.lbQueryInfo.Dock = DockStyle.Fill;
        this.lbQueryInfo.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
        this.lbQueryInfo.ForeColor = Color.DarkRed;
        this.lbQueryInfo.Location = new Point(0, 0);
        this.lbQueryInfo.Name = "lbQueryInfo";
        this.lbQueryInfo.Size = new Size(1000, 600);
        this.lbQueryInfo.TabIndex = 11;
        this.lbQueryInfo.Text = "Searching...";
        this.lbQueryInfo.TextAlign = ContentAlignment.MiddleCenter;
        this.lbQueryInfo.Visible = false;
        // 
        // SearchForm
        // 
        this.AutoScaleDimensions = new SizeF(6F, 13F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(1000, 600);
        this.Controls.Add(this.tabControl1);
        this.Controls.Add(this.pnlTop);
        this.Controls.Add(this.pnlBottom);
        this.Controls.Add(this.lbQueryInfo);
        this.MinimumSize = new Size(800, 500);
        this.Name = "SearchForm";
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Search SQL History";
        this.FormClosing += new FormClosingEventHandler(this.SearchForm_FormClosing);
        this.pnlTop.ResumeLayout(false);
        this.pnlTop.PerformLayout();
        ((ISupportInitialize)this.nudDurationFilterValue).EndInit();
        this.pnlDurationFilterCondition.ResumeLayout(false);
        this.pnlDurationFilterUnit.ResumeLayout(false);
        this.tabControl1.ResumeLayout(false);
        this.tabPage1.ResumeLayout(false);
        this.splitContainerResults.Panel1.ResumeLayout(false);
        this.splitContainerResults.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this.splitContainerResults).EndInit();
        this.splitContainerResults.ResumeLayout(false);
        ((ISupportInitialize)this.dataGridViewRes).EndInit();
        this.tabPage2.ResumeLayout(false);
        this.splitContainerFiles.Panel1.ResumeLayout(false);
        this.splitContainerFiles.Panel2.ResumeLayout(false);
        ((ISupportInitialize)this.splitContainerFiles).EndInit();
        this.splitContainerFiles.ResumeLayout(false);
        ((ISupportInitialize)this.dataGridViewSqlQueryLogEntries).EndInit();
        this.tabPage3.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
