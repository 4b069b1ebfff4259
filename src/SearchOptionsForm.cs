/*
 * Collects the options for a text search over a server's database objects and hands them to the
 * caller through the public getters. One worker runs twice, once per click of Load. The first run
 * fills the database grid, and the second fills the object grid and its detail grid from a
 * DataSet. The worker's ConnectionTarget state is the only thing that tells the two phases apart:
 * serverName is empty until the database phase succeeds. Tick boxes on the form write into the
 * bound DataTables, with suppressCheckAll keeping row toggles from firing the "all" handlers.
 * Saved searches are delimited strings in SearchTabPageSettings; ButtonSaveSearch_Click writes
 * them and FillSavedSearches and ApplySavedSearch read them back.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SSMSToolsPackFeatures.Search;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

internal sealed partial class SearchOptionsForm : Form
{
    /// <summary>
    /// Supplies the database names and the object DataSet; only bgWorkerGridFiller_DoWork calls it.
    /// </summary>
    private TableExportWorker objectsRepository;
    /// <summary>
    /// The worker is reused for both load phases, and its State object is changed in place between
    /// them.
    /// </summary>
    private SearchWorker bgWorkerGridFiller;
    /// <summary>
    /// Chained to objectsBindingSource in FillObjects, so it shows only the detail rows of the
    /// current object row.
    /// </summary>
    private BindingSource detailBindingSource;
    private BindingSource dbsBindingSource;
    private BindingSource objectsBindingSource;
    private AutoCompleteStringCollection autocomplete = new AutoCompleteStringCollection();
    /// <summary>
    /// True only while SetCheckboxValue runs. While it is set, the "all" handlers return at once,
    /// so updating an "all" box does not rewrite every row.
    /// </summary>
    private bool suppressCheckAll;
    /// <summary>
    /// Holds the designer's MinimumSize. The form keeps this size from Load until the first worker
    /// run completes.
    /// </summary>
    private Size small;
    /// <summary>
    /// Holds the designer's Size, captured before SearchOptionsForm_Load shrinks the form.
    /// </summary>
    private Size big;
    /// <summary>
    /// Stays null until the object phase succeeds. Several handlers return early while it is null.
    /// </summary>
    private DataSet objectToSearchInNames;
    /// <summary>
    /// Set to true when Load is clicked, before any result arrives. Nothing in this class sets it
    /// back to false.
    /// </summary>
    private bool dataLoaded;

    /// <summary>
    /// The options of the search over the server of the connection: its databases, the objects to
    /// search in, the object types and how the text is matched. Load fills the database list first,
    /// then the objects.
    /// </summary>
    public SearchOptionsForm(TableExportWorker objectsRepository, UIConnectionInfo connection)
    {
        // Must come first, because Size and MinimumSize below are read from the designer values
        // and the grids must exist before they are bound.
        InitializeComponent();
        this.objectsRepository = objectsRepository;
        this.big = Size;
        this.small = MinimumSize;
        this.dbsBindingSource = new BindingSource();
        this.objectsBindingSource = new BindingSource();
        this.detailBindingSource = new BindingSource();
        // Binding happens before any data exists, so the rebind handlers are already attached when
        // FillDatabases and FillObjects assign DataSource.
        Bind(dataGridViewByDB, dbsBindingSource);
        Bind(dataGridViewByObject, objectsBindingSource);
        Bind(dataGridViewByDetail, detailBindingSource);
        this.bgWorkerGridFiller = new SearchWorker();
        // An empty serverName marks the database phase, and both DoWork and RunWorkerCompleted
        // branch on it. An AuthenticationType of 0 counts as Windows authentication.
        bgWorkerGridFiller.State = new ConnectionTarget { connection = connection, serverName = "", databaseName = UIConnectionInfoUtil.GetDatabaseName(connection), userName = connection.UserName, useWindowsAuth = connection.AuthenticationType == 0 };
        bgWorkerGridFiller.DoWork += new DoWorkEventHandler(this.bgWorkerGridFiller_DoWork);
        bgWorkerGridFiller.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgWorkerGridFiller_RunWorkerCompleted);
        // Fills the saved-search list at construction, so saved names can be picked before
        // anything is loaded.
        FillSavedSearches();
    }

    /// <summary>
    /// Binds the grid to the source, again each time the source's data changes: the grid under
    /// Mono makes no new columns otherwise.
    /// </summary>
    private static void Bind(DataGridView grid, BindingSource source)
    {
        // The lambda captures this grid and this source, so each call to Bind gets its own
        // handler.
        EventHandler rebind = (sender, e) =>
        {
            // DataGridView ignores an assignment of the object it already holds, so clearing to
            // null first forces a real rebind.
            grid.DataSource = null;
            grid.DataSource = source;
        };
        source.DataSourceChanged += rebind;
        source.DataMemberChanged += rebind;
        // Sets the initial binding; later rebinds come only from the two events.
        grid.DataSource = source;
    }

    /// <summary>
    /// Returns null until objects have loaded successfully.
    /// </summary>
    public DataSet GetDataSet()
    {
        return objectToSearchInNames;
    }

    private void SetDataSet(DataSet objectsToSearchInNames)
    {
        this.objectToSearchInNames = objectsToSearchInNames;
    }

    public bool GetDataLoaded()
    {
        return dataLoaded;
    }

    private void SetDataLoaded(bool value)
    {
        this.dataLoaded = value;
    }

    public bool GetWholeWord()
    {
        return this.checkBoxWholeWord.Checked;
    }

    /// <summary>
    /// Returns the names of the ticked database rows in table order. The list is empty before the
    /// database phase completes, because the source's DataSource is still null.
    /// </summary>
    public IList<string> GetCheckedDatabaseNames()
    {
        List<string> checkedItems = new List<string>();
        if (this.dbsBindingSource.DataSource != null)
        {
            // The cast holds because FillDatabases only ever assigns a DataTable to this source.
            foreach (DataRow row in (this.dbsBindingSource.DataSource as DataTable).Rows)
                if (Convert.ToBoolean(row[ResourceStrings.GetString(64431)]))
                    checkedItems.Add(row[ResourceStrings.GetString(64427)].ToString());
        }
        return checkedItems;
    }

    public string GetSearchText()
    {
        return this.textBoxSearch.Text;
    }

    public bool GetUseRegex()
    {
        return checkBoxRegex.Checked;
    }

    /// <summary>
    /// Builds a bit mask with one bit per object type. All six boxes ticked give 63; tables and
    /// views alone give 1 | 2 = 3. ApplySavedSearch decodes the same bits.
    /// </summary>
    public int GetSearchFlags()
    {
        int result = 0;

        if (checkBoxTables.Checked) result |= 1;
        if (checkBoxViews.Checked) result |= 2;
        if (checkBoxStoredProcedures.Checked) result |= 4;
        if (checkBoxFunctions.Checked) result |= 8;
        if (checkBoxTriggers.Checked) result |= 16;
        if (checkBoxIndexes.Checked) result |= 32;

        return result;
    }

    /// <summary>
    /// Compares the combo's displayed text with three resource strings. Any other text, including
    /// an empty text with nothing selected, falls through to Contains.
    /// </summary>
    public SearchMode GetMatchMode()
    {
        if (comboBoxComparisonMode.Text == ResourceStrings.GetString(64477)) return SearchMode.StartsWith;
        if (comboBoxComparisonMode.Text == ResourceStrings.GetString(64449)) return SearchMode.EndsWith;
        if (comboBoxComparisonMode.Text == ResourceStrings.GetString(64503)) return SearchMode.Exact;

        return SearchMode.Contains;
    }

    /// <summary>
    /// Rebuilds the saved-search list from the settings, one SavedSearch per stored value.
    /// </summary>
    private void FillSavedSearches()
    {
        comboBoxSavedSearches.Items.Clear();

        foreach (string savedValue in SearchTabPageSettings.GetDefault().SavedSearchValues)
        {
            // Splits on the same character that ButtonSaveSearch_Click puts between the name and
            // the encoded options, so tokens[0] is the name and tokens[1] is the value.
            string[] tokens = savedValue.Split(new char[] { (char)EmbeddedResourceReader.GetIntValue(354) });
            SavedSearch savedSearch = new SavedSearch();
            savedSearch.SetName(tokens[0]);
            savedSearch.SetValue(tokens[1]);
            comboBoxSavedSearches.Items.Add(savedSearch);
        }

        // Leaves nothing shown in the box after a reload; whatever is typed there later becomes
        // the name of the next save.
        comboBoxSavedSearches.Text = "";
    }

    /// <summary>
    /// Runs the phase chosen by serverName and leaves the outcome in e.Result for
    /// bgWorkerGridFiller_RunWorkerCompleted.
    /// </summary>
    private void bgWorkerGridFiller_DoWork(object sender, DoWorkEventArgs e)
    {
        SearchWorker senderWorker = sender as SearchWorker;
        ConnectionTarget argument = senderWorker.State as ConnectionTarget;

        if (argument.serverName == "")
        {
            // The database phase returns a list of names, which FillDatabases reads as
            // IList<string>.
            e.Result = objectsRepository.GetDbNames(argument.connection);
        }
        else
        {
            // The object phase passes the worker itself along with the server, database and user
            // from the shared state.
            e.Result = objectsRepository.GetObjectsInNames(senderWorker, argument.connection, argument.serverName, argument.databaseName, argument.userName, true);
        }
    }

    /// <summary>
    /// On error, shows a message and leaves the grid as it was. On success, builds a two-column
    /// table of a bool tick and a name.
    /// </summary>
    private void FillDatabases(RunWorkerCompletedEventArgs e)
    {
        if (e.Error != null)
        {
            MessageBox.Show(ResourceStrings.GetString(64534) + Environment.NewLine + e.Error.Message, ResourceStrings.GetString(64550), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else if (e.Result != null)
        {
            IList<string> names = e.Result as IList<string>;
            DataTable data = new DataTable(ResourceStrings.GetString(64592));

            data.Columns.Add(ResourceStrings.GetString(64582), typeof(bool));
            data.Columns.Add(ResourceStrings.GetString(64578), typeof(string));

            foreach (string name in names)
            {
                // Every database starts ticked, matching the designer's checked state of
                // checkBoxAll.
                data.Rows.Add(true, name);
            }

            // This assignment raises DataSourceChanged, and the rebind in Bind creates the grid
            // columns that the next lines use.
            dbsBindingSource.DataSource = data;

            // The tick column keeps a fixed width and stays frozen, so it remains visible when the
            // name column fills the rest of the grid.
            dataGridViewByDB.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewByDB.Columns[0].Width = EmbeddedResourceReader.GetIntValue(61);
            dataGridViewByDB.Columns[0].Frozen = true;
            dataGridViewByDB.Columns[0].HeaderText = "";
            dataGridViewByDB.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewByDB.Columns[1].HeaderText = ResourceStrings.GetString(64628);
        }
    }

    /// <summary>
    /// Binds the DataSet as a master/detail pair: detailBindingSource follows the current row of
    /// objectsBindingSource through a relation. The object grid expects four columns and the detail
    /// grid six; fewer columns throw ArgumentOutOfRangeException.
    /// </summary>
    private void FillObjects(RunWorkerCompletedEventArgs e, ConnectionTarget target)
    {
        if (e.Error != null)
        {
            MessageBox.Show(ResourceStrings.GetString(64614) + Environment.NewLine + e.Error.Message, ResourceStrings.GetString(64644), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        else if (e.Result != null)
        {
            DataSet data = e.Result as DataSet;

            // The DataSet is stored before binding, so FilterObjectType and the "all" handlers see
            // it as soon as the grid has rows.
            SetDataSet(data);
            objectsBindingSource.DataSource = data;
            objectsBindingSource.DataMember = ResourceStrings.GetString(64766);
            // Using the parent BindingSource with a relation name as DataMember makes the detail
            // grid follow the current object row.
            detailBindingSource.DataSource = objectsBindingSource;
            detailBindingSource.DataMember = ResourceStrings.GetString(64730);

            dataGridViewByObject.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewByObject.Columns[0].Width = EmbeddedResourceReader.GetIntValue(61);
            dataGridViewByObject.Columns[0].Frozen = true;
            dataGridViewByObject.Columns[0].HeaderText = "";
            dataGridViewByObject.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewByObject.Columns[1].HeaderText = ResourceStrings.GetString(64726);
            dataGridViewByObject.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewByObject.Columns[2].HeaderText = ResourceStrings.GetString(64714);
            dataGridViewByObject.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewByObject.Columns[3].HeaderText = ResourceStrings.GetString(64761);

            dataGridViewByDetail.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            dataGridViewByDetail.Columns[0].Width = EmbeddedResourceReader.GetIntValue(61);
            dataGridViewByDetail.Columns[0].Frozen = true;
            dataGridViewByDetail.Columns[0].HeaderText = "";
            // Detail columns 1, 2 and 5 stay bound but are hidden.
            dataGridViewByDetail.Columns[1].Visible = false;
            dataGridViewByDetail.Columns[2].Visible = false;
            dataGridViewByDetail.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewByDetail.Columns[3].HeaderText = ResourceStrings.GetString(64702);
            dataGridViewByDetail.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewByDetail.Columns[4].HeaderText = ResourceStrings.GetString(64674);
            dataGridViewByDetail.Columns[5].Visible = false;
        }
    }

    /// <summary>
    /// After the database list, the next Load asks for the objects; the options are shown at full
    /// size, with the object grids over the database list once the objects are there.
    /// </summary>
    private void bgWorkerGridFiller_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // This is the same ConnectionTarget that DoWork read, so any change made here carries over
        // to the next run.
        ConnectionTarget target = bgWorkerGridFiller.State as ConnectionTarget;
        // The options are shown at full size after either phase, including after an error.
        searchOptionsPanel.Visible = true;
        Size = big;
        if (target.serverName == "")
        {
            FillDatabases(e);
            // serverName is set only on success, so a failed database phase repeats itself on the
            // next Load click. For example, an error on the first click leaves serverName empty,
            // and the second click asks for database names again.
            if (e.Error == null)
                target.serverName = target.connection.ServerName;
        }
        else
        {
            FillObjects(e, target);
            if (e.Error == null)
            {
                // Hides two more object columns; the fifth column holds the type code that
                // FilterObjectType compares.
                dataGridViewByObject.Columns[4].Visible = false;
                dataGridViewByObject.Columns[5].Visible = false;
                // objectsFrame and databasesFrame share a location and size in the designer, so
                // bringing one to the front hides the other.
                objectsFrame.BringToFront();
            }
        }

        // Both buttons are re-enabled whatever the outcome, which undoes ButtonLoad_Click.
        buttonLoad.Enabled = true;
        searchButton.Enabled = true;
    }

    /// <summary>
    /// Disables both buttons until the run completes, which keeps RunWorkerAsync from being called
    /// while the worker is busy.
    /// </summary>
    private void ButtonLoad_Click(object sender, EventArgs e)
    {
        (sender as Button).Text = ResourceStrings.GetString(64738);
        buttonLoad.Enabled = false;
        searchButton.Enabled = false;
        SetDataLoaded(true);
        bgWorkerGridFiller.RunWorkerAsync();
    }

    /// <summary>
    /// Copies the state to the six type boxes. Each box that actually changes raises its own
    /// handler, which retags the loaded rows of that type.
    /// </summary>
    private void CheckBoxAllTypes_CheckedChanged(object sender, EventArgs e)
    {
        if (suppressCheckAll) return;

        bool allIsChecked = (sender as CheckBox).Checked;

        checkBoxTables.Checked = allIsChecked;
        checkBoxViews.Checked = allIsChecked;
        checkBoxStoredProcedures.Checked = allIsChecked;
        checkBoxFunctions.Checked = allIsChecked;
        checkBoxTriggers.Checked = allIsChecked;
        checkBoxIndexes.Checked = allIsChecked;
    }

    /// <summary>Ticks or unticks the loaded objects of the type (a bit of GetSearchFlags).</summary>
    private void FilterObjectType(bool isChecked, int objectType)
    {
        if (GetDataSet() == null) return;

        // In this table, column 4 holds the type code and column 0 the tick. Rows of other types
        // keep their ticks.
        foreach (DataRow row in GetDataSet().Tables[ResourceStrings.GetString(64766)].Rows)
        {
            if (Convert.ToInt32(row[4]) == objectType)
                row[0] = isChecked;
        }
    }

    /// <summary>
    /// Each type box passes the bit it has in GetSearchFlags: indexes 32, triggers 16, functions 8,
    /// procedures 4, views 2 and tables 1.
    /// </summary>
    private void CheckBoxIndexes_CheckedChanged(object sender, EventArgs e)
    {
        FilterObjectType((sender as CheckBox).Checked, 32);
    }

    private void CheckBoxTriggers_CheckedChanged(object sender, EventArgs e)
    {
        FilterObjectType((sender as CheckBox).Checked, 16);
    }

    private void CheckBoxFunctions_CheckedChanged(object sender, EventArgs e)
    {
        FilterObjectType((sender as CheckBox).Checked, 8);
    }

    private void CheckBoxStoredProcedures_CheckedChanged(object sender, EventArgs e)
    {
        FilterObjectType((sender as CheckBox).Checked, 4);
    }

    private void CheckBoxViews_CheckedChanged(object sender, EventArgs e)
    {
        FilterObjectType((sender as CheckBox).Checked, 2);
    }

    private void CheckBoxTables_CheckedChanged(object sender, EventArgs e)
    {
        FilterObjectType((sender as CheckBox).Checked, 1);
    }

    private void checkBoxAllObjects_CheckedChanged(object sender, EventArgs e)
    {
        // Before the objects are loaded there is no DataSet, so only the box itself changes.
        if (suppressCheckAll || GetDataSet() == null) return;

        bool allIsChecked = (sender as CheckBox).Checked;

        // Writes the same value into the tick column of every row in the table.
        foreach (DataRow row in GetDataSet().Tables[ResourceStrings.GetString(64821)].Rows)
        {
            row[ResourceStrings.GetString(64828)] = allIsChecked;
        }
    }

    private void checkBoxAll_CheckedChanged(object sender, EventArgs e)
    {
        // Before the databases are loaded there is no list, so only the box itself changes.
        if (suppressCheckAll || dbsBindingSource.DataSource == null) return;

        bool allIsChecked = (sender as CheckBox).Checked;

        foreach (DataRow row in ((DataTable)dbsBindingSource.DataSource).Rows)
        {
            row[ResourceStrings.GetString(64824)] = allIsChecked;
        }
    }

    /// <summary>
    /// Requests cancellation of a running load and then disposes the worker. Closing does not wait
    /// for the worker to stop.
    /// </summary>
    private void SearchOptionsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        if (bgWorkerGridFiller.IsBusy)
        {
            bgWorkerGridFiller.CancelAsync();
        }
        bgWorkerGridFiller.Dispose();
    }

    /// <summary>
    /// Returns before objects exist. After that, it changes only the rows whose compared column
    /// equals the given string.
    /// </summary>
    private void CheckBoxWholeWord_CheckedChanged(object sender, EventArgs e)
    {
        if (GetDataSet() == null) return;

        bool allIsChecked = (sender as CheckBox).Checked;

        foreach (DataRow row in GetDataSet().Tables[ResourceStrings.GetString(64804)].Rows)
        {
            if (row[ResourceStrings.GetString(64815)].ToString() == ResourceStrings.GetString(64851))
                row[ResourceStrings.GetString(64860)] = allIsChecked;
        }
    }

    /// <summary>
    /// A click in any cell of a row toggles that row's tick in column 0. Header clicks carry
    /// RowIndex -1 and are ignored.
    /// </summary>
    private void DataGridViewByObject_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0) return;

        DataGridView grid = sender as DataGridView;

        SetCheckboxValue(grid[0, e.RowIndex]);
    }

    /// <summary>
    /// Detail rows toggle directly. No "all" box is updated and suppressCheckAll is not used.
    /// </summary>
    private void DataGridViewByDetail_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0) return;

        DataGridView grid = sender as DataGridView;

        grid[0, e.RowIndex].Value = !(bool)grid[0, e.RowIndex].Value;
    }

    /// <summary>
    /// Goes through SetCheckboxValue, so unticking a database also clears checkBoxAll.
    /// </summary>
    private void DataGridViewByDB_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex < 0) return;

        DataGridView grid = sender as DataGridView;

        SetCheckboxValue(grid[0, e.RowIndex]);
    }

    private void DataGridViewByObject_KeyDown(object sender, KeyEventArgs e)
    {
        // Keys.Enter and Keys.Return have the same value; Space toggles as well.
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
        {
            DataGridView grid = sender as DataGridView;
            // Toggles the current row, not a clicked cell.
            SetCheckboxValue(grid[0, grid.CurrentRow.Index]);
        }
    }

    private void DataGridViewByDetail_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
        {
            DataGridView grid = sender as DataGridView;
            grid[0, grid.CurrentRow.Index].Value = !(bool)grid[0, grid.CurrentRow.Index].Value;
        }
    }

    private void DataGridViewByDB_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
        {
            DataGridView grid = sender as DataGridView;
            SetCheckboxValue(grid[0, grid.CurrentRow.Index]);
        }
    }

    /// <summary>
    /// Toggles one row's tick. suppressCheckAll stops the "all" handlers from running while the
    /// grid's "all" box (checkBoxAll for the databases, else checkBoxAllObjects) is updated, so
    /// unticking one row does not untick every other row. The flag is not reset if the cast throws.
    /// </summary>
    private void SetCheckboxValue(DataGridViewCell cell)
    {
        suppressCheckAll = true;
        bool wasChecked = (bool)cell.Value;
        cell.Value = !wasChecked;
        // Only unticking clears the "all" box; ticking the last clear row does not tick it again.
        // For example, with three rows ticked, unticking row 2 clears checkBoxAll, and because the
        // flag is set, rows 1 and 3 stay ticked.
        if (wasChecked)
            (cell.DataGridView == dataGridViewByDB ? checkBoxAll : checkBoxAllObjects).Checked = false;
        suppressCheckAll = false;
    }

    private void SearchOptionsForm_KeyDown(object sender, KeyEventArgs e)
    {
        // The key code comes from an embedded resource. KeyPreview, set in the designer, lets the
        // form see keys before the focused control does.
        if (e.KeyCode == (Keys)EmbeddedResourceReader.GetIntValue(146))
        {
            Close();
        }
    }

    /// <summary>
    /// Saves the options under the name typed in the saved-search box, in the form ApplySavedSearch
    /// reads: with Windows authentication the ticked databases, otherwise the ticked objects, each
    /// with its ticked detail rows.
    /// </summary>
    private void ButtonSaveSearch_Click(object sender, EventArgs e)
    {
        ConnectionTarget target = bgWorkerGridFiller.State as ConnectionTarget;
        // Separates the entries of the list in the last field.
        string listSeparator = ((char)EmbeddedResourceReader.GetIntValue(101)).ToString();
        // Without Windows authentication, this needs the objects loaded. Each ticked object row
        // becomes its two key fields followed by the names of its ticked child rows, all joined by
        // a second separator: keys "a" and "b" with ticked children "x" and "y" give a, b, x, y in
        // that order.
        IEnumerable<string> items = target.useWindowsAuth ? GetCheckedDatabaseNames()
            : GetDataSet().Tables[ResourceStrings.GetString(65416)].Rows.Cast<DataRow>()
                .Where(row => Convert.ToBoolean(row[ResourceStrings.GetString(65420)]))
                .Select(row => string.Join(((char)EmbeddedResourceReader.GetIntValue(303)).ToString(), new[] { row[ResourceStrings.GetString(65459)].ToString(), row[ResourceStrings.GetString(65444)].ToString() }
                    .Concat(row.GetChildRows(ResourceStrings.GetString(65451)).Where(child => Convert.ToBoolean(child[ResourceStrings.GetString(65420)])).Select(child => child[ResourceStrings.GetString(65499)].ToString()))));
        // Seven fields, in the order ApplySavedSearch reads tokens[0] to tokens[6]. The combo
        // index is -1 when nothing is selected.
        string value = string.Join(((char)EmbeddedResourceReader.GetIntValue(252)).ToString(), new[]
        {
            textBoxSearch.Text,
            checkBoxRegex.Checked ? "1" : "0",
            checkBoxWholeWord.Checked ? "1" : "0",
            comboBoxComparisonMode.SelectedIndex.ToString(),
            GetSearchFlags().ToString(),
            target.useWindowsAuth ? ResourceStrings.GetString(65204) : target.userName,
            string.Join(listSeparator, items)
        });

        // Prefixes the combo text and the separator that FillSavedSearches splits on. A repeated
        // name adds a new entry and does not replace the old one.
        SearchTabPageSettings.GetDefault().SavedSearchValues.Add(comboBoxSavedSearches.Text + (char)EmbeddedResourceReader.GetIntValue(354) + value);
        SearchTabPageSettings.GetDefault().Save();
        // Reloading the list also clears the typed name.
        FillSavedSearches();
    }

    private void ButtonLoadSearch_Click(object sender, EventArgs e)
    {
        // Typed text that matches no list item leaves SelectedItem null, and then nothing is
        // applied.
        SavedSearch savedSearch = comboBoxSavedSearches.SelectedItem as SavedSearch;
        if (savedSearch != null)
            ApplySavedSearch(savedSearch.GetValue());
    }

    private void ApplySavedSearch(string searchstr)
    {
        // Splits the value back into the seven fields written by ButtonSaveSearch_Click.
        string[] tokens = searchstr.Split(new char[] { (char)EmbeddedResourceReader.GetIntValue(252) });

        string text = tokens[0];
        // A "1" or "0" becomes a number first and then true or false.
        bool useRegex = Convert.ToBoolean(Convert.ToInt32(tokens[1]));
        bool searchWhole = Convert.ToBoolean(Convert.ToInt32(tokens[2]));
        int index = Convert.ToInt32(tokens[3]);
        int objectTypes = Convert.ToInt32(tokens[4]);
        // Holds either the marker string used for Windows authentication or the saving user's
        // name.
        string searchScope = tokens[5];
        bool useWindowsAuth = (bgWorkerGridFiller.State as ConnectionTarget).useWindowsAuth;
        string errorText = "";

        // A search saved under one authentication mode cannot be applied under the other. The
        // message is shown and the form is left untouched.
        if (searchScope == ResourceStrings.GetString(65204))
        {
            if (!useWindowsAuth)
                errorText = ResourceStrings.GetString(65202);
        }

        if (searchScope != ResourceStrings.GetString(65204) & useWindowsAuth)
            errorText = ResourceStrings.GetString(65296);

        if (errorText != "")
        {
            MessageBox.Show(ActiveDocumentLocator.MainWindow, errorText, ResourceStrings.GetString(65406), MessageBoxButtons.OK, (MessageBoxIcon)EmbeddedResourceReader.GetIntValue(46));
            return;
        }

        textBoxSearch.Text = text;
        checkBoxWholeWord.Checked = searchWhole;
        checkBoxRegex.Checked = useRegex;
        // An index of -1 clears the selection, which GetMatchMode then reads as Contains.
        comboBoxComparisonMode.SelectedIndex = index;

        // Clearing the "all types" box first unticks every type box through
        // CheckBoxAllTypes_CheckedChanged. The bit values match GetSearchFlags. For example, a mask
        // of 5 then ticks tables (1) and stored procedures (4) and leaves the rest clear. Each
        // assignment raises CheckedChanged and so runs FilterObjectType.
        checkBoxAllTypes.Checked = false;
        checkBoxTables.Checked = (objectTypes & 1) == 1;
        checkBoxViews.Checked = (objectTypes & 2) == 2;
        checkBoxStoredProcedures.Checked = (objectTypes & 4) == 4;
        checkBoxFunctions.Checked = (objectTypes & 8) == 8;
        checkBoxTriggers.Checked = (objectTypes & 16) == 16;
        checkBoxIndexes.Checked = (objectTypes & 32) == 32;

        if (searchScope == ResourceStrings.GetString(65204))
        {
            // The handler unticks every database row before the saved names tick some of them
            // again.
            checkBoxAll.Checked = false;
            // A box that is already clear raises no change, so the handler is run here as well.
            checkBoxAll_CheckedChanged(checkBoxAll, EventArgs.Empty);
            // Removing empty entries means an empty saved list ticks nothing. This branch needs
            // the databases already loaded, because it reads dbsBindingSource.DataSource as a
            // DataTable.
            string[] databaseNames = tokens[6].Split(new char[] { (char)EmbeddedResourceReader.GetIntValue(101) }, StringSplitOptions.RemoveEmptyEntries);

            foreach (DataRow row in ((DataTable)dbsBindingSource.DataSource).Rows)
            {
                string name = row[ResourceStrings.GetString(65434)].ToString();
                // Names saved but no longer present on the server are skipped.
                if (databaseNames.Contains(name))
                    row[ResourceStrings.GetString(65420)] = true;
            }
        }
        else
        {
            // Unticks all object rows through checkBoxAllObjects_CheckedChanged before the saved
            // entries re-tick them. The entries need GetDataSet() to be non-null, which means the
            // objects must already be loaded.
            checkBoxAllObjects.Checked = false;
            // A box that is already clear raises no change, so the handler is run here as well.
            checkBoxAllObjects_CheckedChanged(checkBoxAllObjects, EventArgs.Empty);
            string[] objectEntries = tokens[6].Split(new char[] { (char)EmbeddedResourceReader.GetIntValue(101) }, StringSplitOptions.RemoveEmptyEntries);

            foreach (string entry in objectEntries)
            {
                // The first two parts are the object's keys and any remaining parts are child row
                // names.
                string[] parts = entry.Split(new char[] { (char)EmbeddedResourceReader.GetIntValue(303) });
                string firstKey = parts[0];
                string secondKey = parts[1];
                List<string> childNames = parts.Skip(2).ToList();

                foreach (DataRow row in GetDataSet().Tables[ResourceStrings.GetString(65416)].Rows)
                {
                    // An object matches only when both key fields are equal to the saved ones.
                    if (row[ResourceStrings.GetString(65459)].ToString() == firstKey && row[ResourceStrings.GetString(65444)].ToString() == secondKey)
                    {
                        bool anyChildChecked = false;

                        foreach (DataRow child in row.GetChildRows(ResourceStrings.GetString(65451)))
                        {
                            if (childNames.Contains(child[ResourceStrings.GetString(65499)].ToString()))
                            {
                                anyChildChecked = true;
                                child[ResourceStrings.GetString(65420)] = true;
                            }
                        }

                        // The parent is ticked only if at least one saved child is still found.
                        // For example, an entry whose children are all gone leaves its object
                        // unticked.
                        if (anyChildChecked)
                            row[ResourceStrings.GetString(65420)] = true;
                    }
                }
            }
        }

        // Confirms the load; this is reached only when the scope check passed.
        MessageBox.Show(ActiveDocumentLocator.MainWindow, ResourceStrings.GetString(65487), ResourceStrings.GetString(65406), MessageBoxButtons.OK, (MessageBoxIcon)EmbeddedResourceReader.GetIntValue(46));
    }

    /// <summary>
    /// Hides the options and shrinks the form until the first worker run completes and restores the
    /// full size.
    /// </summary>
    private void SearchOptionsForm_Load(object sender, EventArgs e)
    {
        searchOptionsPanel.Visible = false;
        Size = small;
    }

    /// <summary>
    /// The single mutable state of the worker. serverName serves both as the phase flag and as the
    /// server passed to the object query.
    /// </summary>
    private class ConnectionTarget
    {
        public UIConnectionInfo connection;
        public string serverName;
        public string databaseName;
        public string userName;
        public bool useWindowsAuth;
    }

    /// <summary>
    /// Pairs the name shown in the combo with the encoded options string.
    /// </summary>
    private class SavedSearch
    {
        private string name;
        private string value;

        public string GetName()
        {
            return name;
        }

        public void SetName(string name)
        {
            this.name = name;
        }

        public string GetValue()
        {
            return value;
        }

        public void SetValue(string value)
        {
            this.value = value;
        }

        public override string ToString()
        {
            // The combo shows the saved name, because ComboBox displays an item's ToString.
            return GetName();
        }
    }
}
