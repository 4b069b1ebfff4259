/*
 * A dialog that lists one SMO server's databases as checkable script targets and manages named
 * groups of targets stored in the RunScriptOnMultipleTargetsSettings singleton. The constructor
 * sorts the server's databases three ways: user databases go into the checked list, system
 * databases are held in _sysDatabases, and databases without Normal status go into a read-only
 * list view. It then parses the DBSaves entries for this server into SavedGroup combo items.
 * Choosing a group checks its databases, and the ItemCheck handler keeps the selected group's
 * CheckedDatabases in step with every check change. FormClosing writes every group back into
 * DBSaves by its StoreIndex and saves the options. Callers read the results through
 * GetCheckedDatabases and the Is* getters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo;
using SSMSToolsPackFeatures.RunScriptOnMultipleTargets;

/// <summary>
/// Run script on multiple targets context form
/// </summary>
internal sealed class ScriptTargetsForm : Form
{
    /// <summary>
    /// Source server name
    /// </summary>
    private string _selectedServerName;
    /// <summary>
    /// Flag indicates that the selected group is edited instead of a new group being created.
    /// </summary>
    private bool _isEditingGroup;
    /// <summary>
    /// List of system dbs
    /// </summary>
    private List<ScriptTarget> _sysDatabases;
    /// <summary>
    /// Flag indicates that the script is opened in a new window for every db
    /// </summary>
    private bool _scriptInNewWindow;

    private IContainer components;
    private CheckedListBox checkedListBoxDatabases;
    private Label labelServer;
    private Label labelTargets;
    private Button buttonOk;
    private ToolTip toolTip;
    private CheckBox checkBoxSelectAll;
    private Label labelSelectAll;
    private Panel panelSelectAll;
    private ComboBox comboBoxGroups;
    private CheckBox checkBoxAddScriptsToNewWindow;
    private Button buttonDelete;
    private Panel panelBottom;
    private CheckBox checkBoxAllowAllSelect;
    private Button buttonNewGroup;
    private Button buttonEditGroupItems;
    private TextBox textBoxGroupName;
    private Button buttonSaveGroup;
    private CheckBox checkBoxShowSystemDb;
    private Label labelServerName;
    private RadioButton radioButtonSingleScript;
    private RadioButton radioButtonExecute;
    private CheckBox checkBoxAddProgressTracking;
    private LinkLabel linkLabelSystemDBs;
    /// <summary>
    /// Lists databases whose Status lacks the Normal flag, with the status text; these are never
    /// offered as targets.
    /// </summary>
    private ListView listView1;
    private ColumnHeader columnHeaderName;
    private ColumnHeader columnHeaderStatus;
    private CheckBox checkBoxUseDbName;

    #region CONSTRUCTORS
    /// <summary>
    /// Initializes a new instance with a specified target server
    /// </summary>
    /// <param name="server">Target server instance</param>
    public ScriptTargetsForm(Server server)
    {
        // Created before BindTargetDbs fills it, and before the show-system handler can run.
        _sysDatabases = new List<ScriptTarget>();
        _selectedServerName = server.Name;

        // Must run before any control is touched below.
        InitializeComponent();

        labelServerName.Text = _selectedServerName;

        //Bind DBs and checks checklistbox states
        BindTargetDbs(server);

        //Prepare cb's
        InitializeDbGroupControls();

        // These run after the groups are loaded. Setting checkBoxShowSystemDb fires its
        // CheckedChanged handler, which adds or removes the system database items. The settings
        // hold ints, so Convert.ToBoolean maps 0 to false and any other value to true.
        checkBoxAddProgressTracking.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking);
        checkBoxShowSystemDb.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs);
        checkBoxAddScriptsToNewWindow.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb);
        radioButtonExecute.Checked = Convert.ToBoolean(RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption);
        // Set explicitly so that exactly one of the two radio buttons ends up checked, whatever
        // the stored execute value was.
        radioButtonSingleScript.Checked = radioButtonExecute.Checked == false;
        listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        checkBoxUseDbName.Checked = RunScriptOnMultipleTargetsSettings.Instance().AddUseDbName;
    }
    #endregion

    /// <summary>
    /// Fill target db group controls with the groups saved for the source server
    /// </summary>
    private void InitializeDbGroupControls()
    {
        // Index 0 is a plain string placeholder, not a SavedGroup, so GetSelectedDbGroup returns
        // null while it is selected.
        comboBoxGroups.Items.Clear();
        comboBoxGroups.Items.Add("Select targets ...");
        for (var n = 0; n < RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Count; n++)
        {
            var saveText = RunScriptOnMultipleTargetsSettings.Instance().DBSaves[n];
            // An entry has the form "server::name::mode::db1;;db2". For example
            // "S::Daily::x::A;;B" splits into [S, Daily, x, A;;B], giving a group named Daily with
            // UsesAllDatabases true, because "x" is not "defaultUse".
            var parts = saveText.Split(new[] { "::" }, StringSplitOptions.None).ToList();
            // Entries for other servers are skipped, but n still counts them, so StoreIndex is the
            // absolute slot in DBSaves.
            if (parts[0] == _selectedServerName)
            {
                // A three-part entry gets "defaultUse" inserted as its mode, which makes it a
                // non-all group. The stored entry is rewritten in memory and persisted by a later
                // Save.
                if (parts.Count == 3)
                {
                    parts.Insert(2, "defaultUse");
                    RunScriptOnMultipleTargetsSettings.Instance().DBSaves[n] = parts[0] + "::" + parts[1] + "::" + parts[2] + "::" + parts[3];
                }

                var group = new SavedGroup
                {
                    StoreIndex = n,
                    Name = parts[1],
                    UsesAllDatabases = parts[2] != "defaultUse"
                };
                // RemoveEmptyEntries makes an empty database section give an empty list rather
                // than one blank name.
                var dbNames = parts[3].Split(new[] { ";;" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                // CheckedDatabases is a separate copy that check changes edit. DatabaseNames keeps
                // the loaded list.
                group.CheckedDatabases = new List<string>(dbNames);
                group.DatabaseNames = dbNames;
                comboBoxGroups.Items.Add(group);
            }
        }
        // Fires SelectedIndexChanged, which unchecks every database while the placeholder is
        // selected.
        comboBoxGroups.SelectedIndex = 0;

        checkBoxSelectAll.Checked = false;
        checkBoxAllowAllSelect.Checked = false;
        // Assigning Text on a DropDownList combo selects the item whose display text matches,
        // which is a group's Name through ToString. This restores the last selected group.
        comboBoxGroups.Text = RunScriptOnMultipleTargetsSettings.Instance().LastSelectedGroup;
    }

    /// <summary>
    /// Fill source server target DBs
    /// </summary>
    /// <param name="server">Source server instance</param>
    private void BindTargetDbs(Server server)
    {
        // Tells SMO to prefetch IsSystemObject and Name when enumerating the databases, so reading
        // them in the loop does not load each database separately.
        server.SetDefaultInitFields(typeof(Database), "IsSystemObject", "Name");

        foreach (Database database in server.Databases)
        {
            // Status is a flag set, so any database whose flags lack Normal is shown with its
            // status and skipped as a target.
            if ((database.Status & DatabaseStatus.Normal) != DatabaseStatus.Normal)
            {
                //Show not "normal" state dbs like: read only, restoring
                var lvItem = new ListViewItem(database.Name);
                lvItem.SubItems.Add(database.Status.ToString());
                listView1.Items.Add(lvItem);
                continue;
            }

            var target = new ScriptTarget(server.Name, database.Name);
            if (database.IsSystemObject)
            {
                _sysDatabases.Add(target);
            }
            else
            {
                checkedListBoxDatabases.Items.Add(target);
            }
        }

        // The link that toggles the list view appears only when at least one unavailable database
        // was found.
        if (listView1.Items.Count > 0)
        {
            listView1.Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            listView1.Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            linkLabelSystemDBs.Visible = true;
        }
    }

    /// <summary>
    /// Returns selected dbs information
    /// </summary>
    /// <returns>Selected dbs info</returns>
    public List<ScriptTarget> GetCheckedDatabases()
    {
        // Items come back in list order, which is sorted because the list has Sorted set.
        return checkedListBoxDatabases.CheckedItems.OfType<ScriptTarget>().ToList();
    }

    private SavedGroup GetSelectedDbGroup()
    {
        return comboBoxGroups.SelectedItem as SavedGroup;
    }

    /// <summary>
    /// Open script in new window for every selected DB prop value
    /// </summary>
    public bool IsScriptInNewWindow()
    {
        // Only set in buttonOk_Click, so it stays false unless OK was pressed.
        return _scriptInNewWindow;
    }

    private void SetScriptInNewWindow(bool value)
    {
        _scriptInNewWindow = value;
    }

    /// <summary>
    /// Option to create the script instead of executing it
    /// </summary>
    public bool IsSingleScriptMode()
    {
        return radioButtonSingleScript.Checked;
    }

    public bool IsProgressTracking()
    {
        return checkBoxAddProgressTracking.Checked;
    }

    /// <summary>
    /// Switches between group selection and group name editing
    /// </summary>
    /// <param name="editMode">Show group editing controls</param>
    private void SwitchGroupEditMode(bool editMode)
    {
        // Edit mode swaps the combo and its three buttons for the name box and the Save button. It
        // also enables the "all" checkbox only while a group is being named.
        comboBoxGroups.Visible = editMode == false;
        textBoxGroupName.Visible = editMode;
        buttonSaveGroup.Visible = editMode;
        buttonNewGroup.Visible = editMode == false;
        buttonEditGroupItems.Visible = editMode == false;
        buttonDelete.Visible = editMode == false;
        checkBoxAllowAllSelect.Enabled = editMode;
        textBoxGroupName.Focus();
    }

    /// <summary>
    /// Check/Uncheck all target databases
    /// </summary>
    /// <param name="isChecked">Check or uncheck</param>
    private void SwitchCheckedStatus(bool isChecked)
    {
        // Each SetItemChecked fires ItemCheck, so this also updates the selected group's
        // CheckedDatabases.
        for (var i = 0; i < checkedListBoxDatabases.Items.Count; i++)
        {
            checkedListBoxDatabases.SetItemChecked(i, isChecked);
        }
    }

    /// <summary>
    /// Stores the edited group or adds a new group from the checked databases
    /// </summary>
    private void SaveDbGroup()
    {
        if (_isEditingGroup)
        {
            // The edited group is still selected, so its CheckedDatabases already holds the checks
            // made while editing. They become its saved DatabaseNames below.
            var selectedIndex = comboBoxGroups.SelectedIndex;
            var selectedDbGroup = GetSelectedDbGroup();
            selectedDbGroup.DatabaseNames = new List<string>(selectedDbGroup.CheckedDatabases);
            selectedDbGroup.Name = textBoxGroupName.Text;
            selectedDbGroup.UsesAllDatabases = checkBoxAllowAllSelect.Checked;
            // Removing the group and inserting it again at the same index makes the combo show the
            // new Name. Reselecting it refires SelectedIndexChanged, which rechecks its databases.
            comboBoxGroups.Items.Remove(selectedDbGroup);
            comboBoxGroups.Items.Insert(selectedIndex, selectedDbGroup);
            comboBoxGroups.SelectedIndex = selectedIndex;
        }
        else
        {
            // A new group is built with the placeholder selected, so its names are read from the
            // current checks rather than from any group list.
            var dbNames = GetCheckedDatabases().Select(n => n.DatabaseName()).ToList();
            var newGroup = new SavedGroup();
            // -1 marks a group with no DBSaves slot yet; FormClosing appends it.
            newGroup.StoreIndex = -1;
            newGroup.Name = textBoxGroupName.Text;
            newGroup.UsesAllDatabases = checkBoxAllowAllSelect.Checked;
            newGroup.DatabaseNames = new List<string>(dbNames);
            newGroup.CheckedDatabases = dbNames;
            var newIndex = comboBoxGroups.Items.Add(newGroup);
            // Selecting the new group fires SelectedIndexChanged, which checks the same databases
            // again.
            comboBoxGroups.SelectedIndex = newIndex;
        }

        SwitchGroupEditMode(false);
    }

    #region EVENT_HANDLER

    /// <summary>
    /// Handles the item check event to add or remove the database of the associated checkboxlist item from the selected group.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void checkedListBoxDatabases_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        if (GetSelectedDbGroup() == null)
        {
            return;
        }

        // ItemCheck fires before the state changes, so e.NewValue carries the new state. The
        // Contains guards keep the list free of duplicates and make repeated events no-ops.
        var targetDb = (sender as CheckedListBox).Items[e.Index] as ScriptTarget;

        if (e.NewValue == CheckState.Checked)
        {
            if (GetSelectedDbGroup().CheckedDatabases.Contains(targetDb.DatabaseName()) == false)
            {
                GetSelectedDbGroup().CheckedDatabases.Add(targetDb.DatabaseName());
            }
        }
        else
        {
            if (GetSelectedDbGroup().CheckedDatabases.Contains(targetDb.DatabaseName()))
            {
                GetSelectedDbGroup().CheckedDatabases.Remove(targetDb.DatabaseName());
            }
        }
    }

    /// <summary>
    /// Check/Uncheck all target databases.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e)
    {
        // Checking or unchecking every item also rewrites the selected group's CheckedDatabases
        // through ItemCheck.
        SwitchCheckedStatus((sender as CheckBox).Checked);
    }

    /// <summary>
    /// Checks the databases of the group selected in the group combo box.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void comboBoxGroups_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (GetSelectedDbGroup() == null)
        {
            SwitchCheckedStatus(false);

            return;
        }

        // The checkbox mirrors the group's mode so that a later edit and save keep it.
        checkBoxAllowAllSelect.Checked = GetSelectedDbGroup().UsesAllDatabases;

        // If the group names a hidden system database, turning the checkbox on adds the system
        // items so the loop below can check them.
        if (checkBoxShowSystemDb.Checked == false)
        {
            var groupDbNames = GetSelectedDbGroup().CheckedDatabases;

            foreach (var comboDb in groupDbNames)
            {
                var containDb = _sysDatabases.Any(n => n.DatabaseName() == comboDb);
                if (containDb)
                {
                    checkBoxShowSystemDb.Checked = true;
                    break;
                }
            }
        }
        // Items not in the group are unchecked. Group names that match no item stay in
        // CheckedDatabases untouched.
        for (var i = 0; i < checkedListBoxDatabases.Items.Count; i++)
        {
            var currentDb = checkedListBoxDatabases.Items[i] as ScriptTarget;

            if (GetSelectedDbGroup().CheckedDatabases.Contains(currentDb.DatabaseName()))
            {
                checkedListBoxDatabases.SetItemChecked(i, true);
            }
            else
            {
                checkedListBoxDatabases.SetItemChecked(i, false);
            }
        }
    }

    /// <summary>
    /// Removes a selected group from the group combo box list.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void buttonDelete_Click(object sender, EventArgs e)
    {
        // Nothing happens when the placeholder is selected.
        if (string.IsNullOrEmpty(comboBoxGroups.Text) || GetSelectedDbGroup() == null)
        {
            return;
        }

        if (MessageBox.Show("Are you sure to remove '" + comboBoxGroups.Text + "'?", "Question",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        // A StoreIndex of -1 means the group was never stored, so it is only removed from the
        // combo.
        var removedIndex = GetSelectedDbGroup().StoreIndex;
        if (removedIndex >= 0)
        {
            // RemoveAt shifts every later DBSaves entry down one slot, so groups stored after it
            // are decremented to keep pointing at their own entries. For example, groups at slots
            // 2 and 5: deleting 2 moves the other to 4.
            RunScriptOnMultipleTargetsSettings.Instance().DBSaves.RemoveAt(removedIndex);
            RunScriptOnMultipleTargetsSettings.Instance().Save();

            foreach (var group in comboBoxGroups.Items.OfType<SavedGroup>())
            {
                if (group.StoreIndex > removedIndex)
                {
                    group.StoreIndex--;
                }
            }
        }

        // The selection has not changed yet, so this still returns the deleted group. Selecting
        // index 0 afterwards unchecks everything.
        comboBoxGroups.Items.Remove(GetSelectedDbGroup());
        comboBoxGroups.SelectedIndex = 0;
    }

    /// <summary>
    /// Starts creating a new group.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void buttonNewGroup_Click(object sender, EventArgs e)
    {
        SwitchGroupEditMode(true);
        // The placeholder is selected before unchecking, so ItemCheck ignores those changes and
        // the previous group's CheckedDatabases is left intact.
        comboBoxGroups.SelectedIndex = 0;
        checkBoxSelectAll.Checked = false;
        SwitchCheckedStatus(false);
        _isEditingGroup = false;
    }

    /// <summary>
    /// Starts editing the selected group.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void buttonEditGroupItems_Click(object sender, EventArgs e)
    {
        if (GetSelectedDbGroup() == null)
        {
            return;
        }

        // The group stays selected, so checks made while editing go into its CheckedDatabases
        // through ItemCheck.
        SwitchGroupEditMode(true);
        textBoxGroupName.Text = GetSelectedDbGroup().Name;
        _isEditingGroup = true;
    }

    /// <summary>
    /// Saves the edited or new group.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void buttonSaveGroup_Click(object sender, EventArgs e)
    {
        SaveDbGroup();
    }

    /// <summary>
    /// Stores the new window option and cancels the dialog when no database is checked.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void buttonOk_Click(object sender, EventArgs e)
    {
        // The button's DialogResult is OK. This handler runs after the button has set that result,
        // so assigning Cancel below makes the dialog end with Cancel when nothing is checked.
        SetScriptInNewWindow(checkBoxAddScriptsToNewWindow.Checked);

        var checkedDbList = GetCheckedDatabases();
        if (checkedDbList.Count == 0)
        {
            MessageBox.Show(this, "No target database is ticked.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.Cancel;
        }
    }

    /// <summary>
    /// Flush DBs save content and options.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void ScriptTargetsForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // This runs on every close, including Cancel, so groups and options are saved either way.
        // The first format argument differs between "all" groups and the others.
        foreach (var group in comboBoxGroups.Items.OfType<SavedGroup>())
        {
            // The server and group names are format arguments ({2}, {3}), so a brace in a name is
            // written as it is and not read as part of the template.
            var saveText = "{2}" + ResourceStrings.GetString(63119) + "{3}" + ResourceStrings.GetString(63114);

            if (group.UsesAllDatabases)
            {
                // An "all" group stores its sorted DatabaseNames. Any other group stores its
                // current checks.
                saveText = string.Format(saveText, ResourceStrings.GetString(63153),
                                         string.Join(ResourceStrings.GetString(63167), group.DatabaseNames.OrderBy(n => n).ToArray()), _selectedServerName, group.Name);
            }
            else
            {
                saveText = string.Format(saveText, ResourceStrings.GetString(63162),
                                         string.Join(ResourceStrings.GetString(63167), group.CheckedDatabases.Select(n => n).OrderBy(n => n).ToArray()), _selectedServerName, group.Name);
            }

            // New groups are appended; stored ones overwrite their own slot, which is why delete
            // renumbers StoreIndex.
            if (group.StoreIndex == -1)
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves.Add(saveText);
            }
            else
            {
                RunScriptOnMultipleTargetsSettings.Instance().DBSaves[group.StoreIndex] = saveText;
            }
        }

        // Booleans are stored as 0 or 1 and turned back into booleans by the constructor.
        RunScriptOnMultipleTargetsSettings.Instance().AddProgressTracking = Convert.ToInt32(checkBoxAddProgressTracking.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ShowSystemDbs = Convert.ToInt32(checkBoxShowSystemDb.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ScriptInNewWindowForEveryDb = Convert.ToInt32(checkBoxAddScriptsToNewWindow.Checked);
        RunScriptOnMultipleTargetsSettings.Instance().ExecuteScriptOption = Convert.ToInt32(radioButtonExecute.Checked);
        // This is the placeholder text or a group Name, and it is reselected by text on the next
        // open.
        RunScriptOnMultipleTargetsSettings.Instance().LastSelectedGroup = comboBoxGroups.Text;
        RunScriptOnMultipleTargetsSettings.Instance().AddUseDbName = checkBoxUseDbName.Checked;
        RunScriptOnMultipleTargetsSettings.Instance().Save();
    }

    /// <summary>
    /// Saves the group when the enter key is pressed.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void textBoxGroupName_KeyUp(object sender, KeyEventArgs e)
    {
        // Both names denote the same key code.
        if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
        {
            SaveDbGroup();
        }
    }

    /// <summary>
    /// Show/hide target System Databases
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void checkBoxShowSystemDb_CheckedChanged(object sender, EventArgs e)
    {
        var checkBox = sender as CheckBox;
        // System items that are added take the select-all state as their checked state.
        var isChecked = checkBoxSelectAll.Checked;
        if (checkBox.Checked)
        {
            foreach (var database in _sysDatabases)
            {
                // The Contains guard stops the same system database from being added twice when
                // the box is toggled repeatedly.
                if (checkedListBoxDatabases.Items.Contains(database) == false)
                {
                    checkedListBoxDatabases.Items.Add(database, isChecked);
                }
            }
        }
        else
        {
            foreach (var database in _sysDatabases)
            {
                if (checkedListBoxDatabases.Items.Contains(database))
                {
                    var index = checkedListBoxDatabases.Items.IndexOf(database);
                    // Unchecking before removal fires ItemCheck, which drops the database from the
                    // selected group's CheckedDatabases; removing the item alone would not.
                    checkedListBoxDatabases.SetItemChecked(index, false);
                    checkedListBoxDatabases.Items.Remove(database);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the select all check box.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void labelSelectAll_Click(object sender, EventArgs e)
    {
        // Toggling fires the checkbox's CheckedChanged handler, which sets every item.
        checkBoxSelectAll.Checked = !checkBoxSelectAll.Checked;
    }

    /// <summary>
    /// Shows or hides the list of databases that are not available.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void linkLabelSystemDbs_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
        listView1.Visible = !listView1.Visible;
    }

    /// <summary>
    /// Prevents items in the list view from being selected.
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Event args</param>
    private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
    {
        // Any selection is cleared at once, so the list stays display-only.
        if (e.IsSelected)
        {
            e.Item.Selected = false;
        }
    }
    #endregion

    /// <summary>
    /// components owns the tooltip, so disposing it releases the tooltip too.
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
    /// Creates the controls and wires the handlers. Several controls start in a fixed state: the
    /// name box, the Save button, the list view and the link are hidden; the "all" checkbox is
    /// disabled; single-script mode is checked. The database list checks on click and keeps its
    /// items sorted, so items added later land in sorted order.
    /// </summary>
    private void InitializeComponent()
    {
        components = new Container();
        var resources = new ComponentResourceManager(typeof(ScriptTargetsForm));
        checkedListBoxDatabases = new CheckedListBox();
        labelServer = new Label();
        labelTargets = new Label();
        buttonOk = new Button();
        toolTip = new ToolTip(components);
        checkBoxAddScriptsToNewWindow = new CheckBox();
        checkBoxAllowAllSelect = new CheckBox();
        checkBoxShowSystemDb = new CheckBox();
        checkBoxAddProgressTracking = new CheckBox();
        checkBoxUseDbName = new CheckBox();
        checkBoxSelectAll = new CheckBox();
        labelSelectAll = new Label();
        panelSelectAll = new Panel();
        comboBoxGroups = new ComboBox();
        buttonDelete = new Button();
        panelBottom = new Panel();
        buttonNewGroup = new Button();
        buttonEditGroupItems = new Button();
        textBoxGroupName = new TextBox();
        buttonSaveGroup = new Button();
        labelServerName = new Label();
        radioButtonSingleScript = new RadioButton();
        radioButtonExecute = new RadioButton();
        linkLabelSystemDBs = new LinkLabel();
        listView1 = new ListView();
        columnHeaderName = new ColumnHeader();
        columnHeaderStatus = new ColumnHeader();
        panelSelectAll.SuspendLayout();
        SuspendLayout();
        // 
        // checkedListBoxDatabases
        // 
        checkedListBoxDatabases.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        checkedListBoxDatabases.BackColor = Color.White;
        checkedListBoxDatabases.CheckOnClick = true;
        checkedListBoxDatabases.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        checkedListBoxDatabases.ForeColor = SystemColors.ControlText;
        checkedListBoxDatabases.FormattingEnabled = true;
        checkedListBoxDatabases.IntegralHeight = false;
        checkedListBoxDatabases.Location = new Point(12, EmbeddedResourceReader.GetIntValue(127));
        checkedListBoxDatabases.Name = ResourceStrings.GetString(63189);
        checkedListBoxDatabases.Size = new Size(EmbeddedResourceReader.GetIntValue(389), EmbeddedResourceReader.GetIntValue(390));
        checkedListBoxDatabases.Sorted = true;
        checkedListBoxDatabases.TabIndex = 0;
        checkedListBoxDatabases.ItemCheck += new ItemCheckEventHandler(checkedListBoxDatabases_ItemCheck);
        // 
        // labelServer
        // 
        labelServer.AutoSize = true;
        labelServer.BackColor = SystemColors.Control;
        labelServer.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        labelServer.ForeColor = SystemColors.ControlText;
        labelServer.Location = new Point(9, EmbeddedResourceReader.GetIntValue(109));
        labelServer.Name = ResourceStrings.GetString(63170);
        labelServer.Size = new Size(152, 13);
        labelServer.TabIndex = 1;
        labelServer.Text = ResourceStrings.GetString(63181);
        // 
        // labelTargets
        // 
        labelTargets.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        labelTargets.AutoSize = true;
        labelTargets.BackColor = SystemColors.Control;
        labelTargets.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        labelTargets.ForeColor = SystemColors.ControlText;
        labelTargets.Location = new Point(9, 10);
        labelTargets.Name = ResourceStrings.GetString(63212);
        labelTargets.Size = new Size(EmbeddedResourceReader.GetIntValue(142), 13);
        labelTargets.TabIndex = 3;
        labelTargets.Text = ResourceStrings.GetString(63255);
        // 
        // buttonOk
        // 
        buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        buttonOk.BackColor = SystemColors.Control;
        buttonOk.DialogResult = DialogResult.OK;
        buttonOk.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        buttonOk.ImageAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(30);
        buttonOk.Location = new Point(EmbeddedResourceReader.GetIntValue(32), EmbeddedResourceReader.GetIntValue(115));
        buttonOk.Name = ResourceStrings.GetString(63286);
        buttonOk.Size = new Size(EmbeddedResourceReader.GetIntValue(62), EmbeddedResourceReader.GetIntValue(100));
        buttonOk.TabIndex = 2;
        buttonOk.Text = ResourceStrings.GetString(63280);
        buttonOk.UseVisualStyleBackColor = false;
        buttonOk.Click += new EventHandler(buttonOk_Click);
        // 
        // toolTip
        // 
        toolTip.AutomaticDelay = EmbeddedResourceReader.GetIntValue(66);
        toolTip.AutoPopDelay = EmbeddedResourceReader.GetIntValue(392);
        toolTip.InitialDelay = EmbeddedResourceReader.GetIntValue(66);
        toolTip.ReshowDelay = EmbeddedResourceReader.GetIntValue(22);
        // 
        // checkBoxAddScriptsToNewWindow
        // 
        checkBoxAddScriptsToNewWindow.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxAddScriptsToNewWindow.AutoSize = true;
        checkBoxAddScriptsToNewWindow.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        checkBoxAddScriptsToNewWindow.Location = new Point(12, EmbeddedResourceReader.GetIntValue(393));
        checkBoxAddScriptsToNewWindow.Name = ResourceStrings.GetString(63288);
        checkBoxAddScriptsToNewWindow.Size = new Size(EmbeddedResourceReader.GetIntValue(394), EmbeddedResourceReader.GetIntValue(76));
        checkBoxAddScriptsToNewWindow.TabIndex = 1;
        checkBoxAddScriptsToNewWindow.Text = ResourceStrings.GetString(63312);
        toolTip.SetToolTip(checkBoxAddScriptsToNewWindow, ResourceStrings.GetString(63352));
        checkBoxAddScriptsToNewWindow.UseVisualStyleBackColor = true;
        // 
        // checkBoxAllowAllSelect
        // 
        checkBoxAllowAllSelect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        checkBoxAllowAllSelect.AutoSize = true;
        checkBoxAllowAllSelect.Enabled = false;
        checkBoxAllowAllSelect.Location = new Point(EmbeddedResourceReader.GetIntValue(395), EmbeddedResourceReader.GetIntValue(396));
        checkBoxAllowAllSelect.Name = ResourceStrings.GetString(63455);
        checkBoxAllowAllSelect.RightToLeft = RightToLeft.Yes;
        checkBoxAllowAllSelect.Size = new Size(EmbeddedResourceReader.GetIntValue(77), EmbeddedResourceReader.GetIntValue(76));
        checkBoxAllowAllSelect.TabIndex = 8;
        checkBoxAllowAllSelect.Text = ResourceStrings.GetString(63425);
        toolTip.SetToolTip(checkBoxAllowAllSelect, resources.GetString(ResourceStrings.GetString(63477)));
        checkBoxAllowAllSelect.UseVisualStyleBackColor = true;
        // 
        // checkBoxShowSystemDb
        // 
        checkBoxShowSystemDb.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxShowSystemDb.AutoSize = true;
        checkBoxShowSystemDb.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        checkBoxShowSystemDb.Location = new Point(12, EmbeddedResourceReader.GetIntValue(379));
        checkBoxShowSystemDb.Name = ResourceStrings.GetString(63471);
        checkBoxShowSystemDb.Size = new Size(EmbeddedResourceReader.GetIntValue(314), EmbeddedResourceReader.GetIntValue(76));
        checkBoxShowSystemDb.TabIndex = EmbeddedResourceReader.GetIntValue(92);
        checkBoxShowSystemDb.Text = ResourceStrings.GetString(59420);
        toolTip.SetToolTip(checkBoxShowSystemDb, ResourceStrings.GetString(59405));
        checkBoxShowSystemDb.UseVisualStyleBackColor = true;
        checkBoxShowSystemDb.CheckedChanged += new EventHandler(checkBoxShowSystemDb_CheckedChanged);
        // 
        // checkBoxAddProgressTracking
        // 
        checkBoxAddProgressTracking.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxAddProgressTracking.AutoSize = true;
        checkBoxAddProgressTracking.Checked = true;
        checkBoxAddProgressTracking.CheckState = CheckState.Checked;
        checkBoxAddProgressTracking.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        checkBoxAddProgressTracking.Location = new Point(12, EmbeddedResourceReader.GetIntValue(397));
        checkBoxAddProgressTracking.Name = ResourceStrings.GetString(59431);
        checkBoxAddProgressTracking.Size = new Size(EmbeddedResourceReader.GetIntValue(169), EmbeddedResourceReader.GetIntValue(76));
        checkBoxAddProgressTracking.TabIndex = EmbeddedResourceReader.GetIntValue(87);
        checkBoxAddProgressTracking.Text = ResourceStrings.GetString(59486);
        toolTip.SetToolTip(checkBoxAddProgressTracking, ResourceStrings.GetString(59405));
        checkBoxAddProgressTracking.UseVisualStyleBackColor = true;
        // 
        // checkBoxUseDbName
        // 
        checkBoxUseDbName.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        checkBoxUseDbName.AutoSize = true;
        checkBoxUseDbName.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        checkBoxUseDbName.Location = new Point(32, EmbeddedResourceReader.GetIntValue(398));
        checkBoxUseDbName.Name = ResourceStrings.GetString(59518);
        checkBoxUseDbName.Size = new Size(EmbeddedResourceReader.GetIntValue(399), EmbeddedResourceReader.GetIntValue(76));
        checkBoxUseDbName.TabIndex = EmbeddedResourceReader.GetIntValue(146);
        checkBoxUseDbName.Text = ResourceStrings.GetString(59490);
        toolTip.SetToolTip(checkBoxUseDbName, ResourceStrings.GetString(59405));
        checkBoxUseDbName.UseVisualStyleBackColor = true;
        // 
        // checkBoxSelectAll
        // 
        checkBoxSelectAll.BackColor = Color.White;
        checkBoxSelectAll.CheckAlign = ContentAlignment.MiddleCenter;
        checkBoxSelectAll.FlatAppearance.BorderColor = Color.Black;
        checkBoxSelectAll.Location = new Point(-1, -1);
        checkBoxSelectAll.Name = ResourceStrings.GetString(59534);
        checkBoxSelectAll.Size = new Size(EmbeddedResourceReader.GetIntValue(22), EmbeddedResourceReader.GetIntValue(22));
        checkBoxSelectAll.TabIndex = 9;
        checkBoxSelectAll.UseVisualStyleBackColor = false;
        checkBoxSelectAll.CheckedChanged += new EventHandler(checkBoxSelectAll_CheckedChanged);
        // 
        // labelSelectAll
        // 
        labelSelectAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        labelSelectAll.BackColor = Color.White;
        labelSelectAll.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        labelSelectAll.Location = new Point(EmbeddedResourceReader.GetIntValue(30), -1);
        labelSelectAll.Name = ResourceStrings.GetString(59571);
        labelSelectAll.Size = new Size(EmbeddedResourceReader.GetIntValue(400), EmbeddedResourceReader.GetIntValue(122));
        labelSelectAll.TabIndex = 13;
        labelSelectAll.Text = ResourceStrings.GetString(59556);
        labelSelectAll.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(30);
        labelSelectAll.Click += new EventHandler(labelSelectAll_Click);
        // 
        // panelSelectAll
        // 
        panelSelectAll.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        panelSelectAll.BackColor = Color.White;
        panelSelectAll.BorderStyle = BorderStyle.FixedSingle;
        panelSelectAll.Controls.Add(labelSelectAll);
        panelSelectAll.Controls.Add(checkBoxSelectAll);
        panelSelectAll.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        panelSelectAll.Location = new Point(12, EmbeddedResourceReader.GetIntValue(196));
        panelSelectAll.Name = ResourceStrings.GetString(59563);
        panelSelectAll.Size = new Size(EmbeddedResourceReader.GetIntValue(389), EmbeddedResourceReader.GetIntValue(92));
        panelSelectAll.TabIndex = 14;
        // 
        // comboBoxGroups
        // 
        comboBoxGroups.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        comboBoxGroups.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxGroups.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        comboBoxGroups.FormattingEnabled = true;
        comboBoxGroups.Location = new Point(12, EmbeddedResourceReader.GetIntValue(113));
        comboBoxGroups.Margin = new Padding(2);
        comboBoxGroups.MaxDropDownItems = 15;
        comboBoxGroups.Name = ResourceStrings.GetString(59602);
        comboBoxGroups.Size = new Size(EmbeddedResourceReader.GetIntValue(401), EmbeddedResourceReader.GetIntValue(56));
        comboBoxGroups.TabIndex = 3;
        comboBoxGroups.SelectedIndexChanged += new EventHandler(comboBoxGroups_SelectedIndexChanged);
        // 
        // buttonDelete
        // 
        buttonDelete.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonDelete.BackColor = SystemColors.Control;
        buttonDelete.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        buttonDelete.Location = new Point(EmbeddedResourceReader.GetIntValue(334), EmbeddedResourceReader.GetIntValue(59));
        buttonDelete.Name = ResourceStrings.GetString(59586);
        buttonDelete.Size = new Size(EmbeddedResourceReader.GetIntValue(172), EmbeddedResourceReader.GetIntValue(87));
        buttonDelete.TabIndex = 7;
        buttonDelete.Text = ResourceStrings.GetString(59634);
        buttonDelete.UseVisualStyleBackColor = false;
        buttonDelete.Click += new EventHandler(buttonDelete_Click);
        // 
        // panelBottom
        // 
        panelBottom.BackColor = Color.FromArgb(0, EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
        panelBottom.Dock = DockStyle.Bottom;
        panelBottom.Location = new Point(0, EmbeddedResourceReader.GetIntValue(129));
        panelBottom.Margin = new Padding(2);
        panelBottom.Name = ResourceStrings.GetString(59645);
        panelBottom.Size = new Size(EmbeddedResourceReader.GetIntValue(397), 5);
        panelBottom.TabIndex = EmbeddedResourceReader.GetIntValue(122);
        // 
        // buttonNewGroup
        // 
        buttonNewGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonNewGroup.BackColor = SystemColors.Control;
        buttonNewGroup.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        buttonNewGroup.Location = new Point(EmbeddedResourceReader.GetIntValue(334), EmbeddedResourceReader.GetIntValue(63));
        buttonNewGroup.Name = ResourceStrings.GetString(59620);
        buttonNewGroup.Size = new Size(EmbeddedResourceReader.GetIntValue(172), EmbeddedResourceReader.GetIntValue(87));
        buttonNewGroup.TabIndex = 6;
        buttonNewGroup.Text = ResourceStrings.GetString(59625);
        buttonNewGroup.UseVisualStyleBackColor = false;
        buttonNewGroup.Click += new EventHandler(buttonNewGroup_Click);
        // 
        // buttonEditGroupItems
        // 
        buttonEditGroupItems.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonEditGroupItems.BackColor = SystemColors.Control;
        buttonEditGroupItems.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        buttonEditGroupItems.Location = new Point(EmbeddedResourceReader.GetIntValue(310), EmbeddedResourceReader.GetIntValue(63));
        buttonEditGroupItems.Name = ResourceStrings.GetString(59669);
        buttonEditGroupItems.Size = new Size(EmbeddedResourceReader.GetIntValue(172), EmbeddedResourceReader.GetIntValue(87));
        buttonEditGroupItems.TabIndex = 5;
        buttonEditGroupItems.Text = ResourceStrings.GetString(59675);
        buttonEditGroupItems.UseVisualStyleBackColor = false;
        buttonEditGroupItems.Click += new EventHandler(buttonEditGroupItems_Click);
        // 
        // textBoxGroupName
        // 
        textBoxGroupName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        textBoxGroupName.Location = new Point(12, EmbeddedResourceReader.GetIntValue(113));
        textBoxGroupName.Name = ResourceStrings.GetString(59652);
        textBoxGroupName.Size = new Size(EmbeddedResourceReader.GetIntValue(401), EmbeddedResourceReader.GetIntValue(22));
        textBoxGroupName.TabIndex = 4;
        textBoxGroupName.Visible = false;
        textBoxGroupName.KeyUp += new KeyEventHandler(textBoxGroupName_KeyUp);
        // 
        // buttonSaveGroup
        // 
        buttonSaveGroup.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttonSaveGroup.BackColor = SystemColors.Control;
        buttonSaveGroup.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        buttonSaveGroup.Location = new Point(EmbeddedResourceReader.GetIntValue(310), EmbeddedResourceReader.GetIntValue(63));
        buttonSaveGroup.Name = ResourceStrings.GetString(59699);
        buttonSaveGroup.Size = new Size(EmbeddedResourceReader.GetIntValue(172), EmbeddedResourceReader.GetIntValue(87));
        buttonSaveGroup.TabIndex = 5;
        buttonSaveGroup.Text = ResourceStrings.GetString(59682);
        buttonSaveGroup.UseVisualStyleBackColor = false;
        buttonSaveGroup.Visible = false;
        buttonSaveGroup.Click += new EventHandler(buttonSaveGroup_Click);
        // 
        // labelServerName
        // 
        labelServerName.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        labelServerName.AutoSize = true;
        labelServerName.BackColor = SystemColors.Control;
        labelServerName.Font = new Font(ResourceStrings.GetString(63160), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Bold, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        labelServerName.ForeColor = SystemColors.ControlText;
        labelServerName.Location = new Point(EmbeddedResourceReader.GetIntValue(132), EmbeddedResourceReader.GetIntValue(109));
        labelServerName.Name = ResourceStrings.GetString(59681);
        labelServerName.Size = new Size(EmbeddedResourceReader.GetIntValue(300), 13);
        labelServerName.TabIndex = EmbeddedResourceReader.GetIntValue(22);
        labelServerName.Text = ResourceStrings.GetString(59731);
        // 
        // radioButtonSingleScript
        // 
        radioButtonSingleScript.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        radioButtonSingleScript.AutoSize = true;
        radioButtonSingleScript.Checked = true;
        radioButtonSingleScript.Location = new Point(EmbeddedResourceReader.GetIntValue(402), EmbeddedResourceReader.GetIntValue(389));
        radioButtonSingleScript.Name = ResourceStrings.GetString(59718);
        radioButtonSingleScript.RightToLeft = RightToLeft.Yes;
        radioButtonSingleScript.Size = new Size(EmbeddedResourceReader.GetIntValue(403), EmbeddedResourceReader.GetIntValue(76));
        radioButtonSingleScript.TabIndex = EmbeddedResourceReader.GetIntValue(56);
        radioButtonSingleScript.TabStop = true;
        radioButtonSingleScript.Text = ResourceStrings.GetString(59712);
        radioButtonSingleScript.UseVisualStyleBackColor = true;
        // 
        // radioButtonExecute
        // 
        radioButtonExecute.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        radioButtonExecute.AutoSize = true;
        radioButtonExecute.Location = new Point(EmbeddedResourceReader.GetIntValue(404), EmbeddedResourceReader.GetIntValue(140));
        radioButtonExecute.Name = ResourceStrings.GetString(59773);
        radioButtonExecute.RightToLeft = RightToLeft.Yes;
        radioButtonExecute.Size = new Size(EmbeddedResourceReader.GetIntValue(70), EmbeddedResourceReader.GetIntValue(76));
        radioButtonExecute.TabIndex = EmbeddedResourceReader.GetIntValue(42);
        radioButtonExecute.Text = ResourceStrings.GetString(59746);
        radioButtonExecute.UseVisualStyleBackColor = true;
        // 
        // linkLabelSystemDBs
        // 
        linkLabelSystemDBs.ActiveLinkColor = Color.DarkRed;
        linkLabelSystemDBs.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        linkLabelSystemDBs.BackColor = Color.White;
        linkLabelSystemDBs.BorderStyle = BorderStyle.FixedSingle;
        linkLabelSystemDBs.LinkColor = Color.DarkRed;
        linkLabelSystemDBs.Location = new Point(EmbeddedResourceReader.GetIntValue(135), EmbeddedResourceReader.GetIntValue(405));
        linkLabelSystemDBs.Name = ResourceStrings.GetString(59796);
        linkLabelSystemDBs.Size = new Size(EmbeddedResourceReader.GetIntValue(130), EmbeddedResourceReader.GetIntValue(56));
        linkLabelSystemDBs.TabIndex = EmbeddedResourceReader.GetIntValue(113);
        linkLabelSystemDBs.TabStop = true;
        linkLabelSystemDBs.Text = ResourceStrings.GetString(59776);
        linkLabelSystemDBs.TextAlign = ContentAlignment.MiddleCenter;
        linkLabelSystemDBs.Visible = false;
        linkLabelSystemDBs.VisitedLinkColor = Color.DarkRed;
        linkLabelSystemDBs.LinkClicked += new LinkLabelLinkClickedEventHandler(linkLabelSystemDbs_LinkClicked);
        // 
        // listView1
        // 
        listView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        listView1.BackColor = Color.WhiteSmoke;
        listView1.BorderStyle = BorderStyle.FixedSingle;
        listView1.Columns.AddRange(new ColumnHeader[] { columnHeaderName, columnHeaderStatus });
        listView1.GridLines = true;
        listView1.HeaderStyle = ColumnHeaderStyle.Nonclickable;
        listView1.HideSelection = false;
        listView1.Location = new Point(EmbeddedResourceReader.GetIntValue(135), EmbeddedResourceReader.GetIntValue(380));
        listView1.MultiSelect = false;
        listView1.Name = ResourceStrings.GetString(59813);
        listView1.Size = new Size(EmbeddedResourceReader.GetIntValue(130), EmbeddedResourceReader.GetIntValue(406));
        listView1.TabIndex = EmbeddedResourceReader.GetIntValue(231);
        listView1.UseCompatibleStateImageBehavior = false;
        listView1.View = System.Windows.Forms.View.Details;
        listView1.Visible = false;
        listView1.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(listView1_ItemSelectionChanged);
        // 
        // columnHeaderName
        // 
        columnHeaderName.Text = ResourceStrings.GetString(59863);
        columnHeaderName.Width = EmbeddedResourceReader.GetIntValue(66);
        // 
        // columnHeaderStatus
        // 
        columnHeaderStatus.Text = ResourceStrings.GetString(59856);
        columnHeaderStatus.Width = EmbeddedResourceReader.GetIntValue(336);
        // 
        // ScriptTargetsForm
        // 
        AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(EmbeddedResourceReader.GetIntValue(397), EmbeddedResourceReader.GetIntValue(103));
        Controls.Add(checkBoxUseDbName);
        Controls.Add(listView1);
        Controls.Add(linkLabelSystemDBs);
        Controls.Add(checkBoxAddProgressTracking);
        Controls.Add(radioButtonExecute);
        Controls.Add(radioButtonSingleScript);
        Controls.Add(labelServerName);
        Controls.Add(checkBoxShowSystemDb);
        Controls.Add(buttonEditGroupItems);
        Controls.Add(panelBottom);
        Controls.Add(buttonDelete);
        Controls.Add(checkBoxAddScriptsToNewWindow);
        Controls.Add(checkedListBoxDatabases);
        Controls.Add(panelSelectAll);
        Controls.Add(buttonOk);
        Controls.Add(labelTargets);
        Controls.Add(labelServer);
        Controls.Add(buttonNewGroup);
        Controls.Add(checkBoxAllowAllSelect);
        Controls.Add(buttonSaveGroup);
        Controls.Add(comboBoxGroups);
        Controls.Add(textBoxGroupName);
        MinimumSize = new Size(EmbeddedResourceReader.GetIntValue(236), EmbeddedResourceReader.GetIntValue(407));
        Name = ResourceStrings.GetString(59866);
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = ResourceStrings.GetString(59894);
        FormClosing += new FormClosingEventHandler(ScriptTargetsForm_FormClosing);
        panelSelectAll.ResumeLayout(false);
        ResumeLayout(false);
        PerformLayout();
    }

    /// <summary>
    /// Saved group of target databases
    /// </summary>
    private class SavedGroup
    {
        /// <summary>
        /// Shown in the combo through ToString and matched against LastSelectedGroup.
        /// </summary>
        public string Name;
        /// <summary>
        /// Decides whether FormClosing saves DatabaseNames or CheckedDatabases.
        /// </summary>
        public bool UsesAllDatabases;
        /// <summary>
        /// Live set of checked names, edited by ItemCheck while this group is selected.
        /// </summary>
        public IList<string> CheckedDatabases;
        /// <summary>
        /// Slot in DBSaves, or -1 when the group is not stored yet.
        /// </summary>
        public int StoreIndex;
        /// <summary>
        /// Saved list. It is replaced from CheckedDatabases when an edit is saved.
        /// </summary>
        public IList<string> DatabaseNames;

        public override string ToString()
        {
            return Name;
        }
    }
}
