/*
 * Edits one group of custom folders in a dialog. A tree lists the folders under rootNode, and
 * selecting a node loads that folder, or a blank one for the root, into currentFolder and the
 * editor controls. Conditions added with the condition controls go into currentFolder's item list,
 * which the grid shows. The add and update buttons copy the name, position, expand and enabled
 * settings into that folder through TryCreateNewFolderItem, store it in the root's parent folder
 * and rebuild the tree with CustomFoldersPanel. Saving writes the parent folder's XML into the
 * settings document, saves the settings and closes the dialog with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SSMSToolsPackFeatures.Properties;
using SSMSToolsPackFeatures.OeCustomFolders;
using System.Xml.Linq;
using SSMSToolsPackFeatures;

public partial class FolderEditorForm : Form
{
    #region Private Memebers

    /// <summary>
    /// Contains the root folder node.
    /// </summary>
    FolderTreeNode rootNode;

    /// <summary>
    /// Contains the list of nodes before reordering occurs.
    /// </summary>
    List<TreeNode> nodesOldOrder;

    /// <summary>
    /// Indicates the initial width of the condition value box and the index of the delete column.
    /// </summary>
    int conditionValueWidth, deleteColumnIndex;

    /// <summary>
    /// Contains the currently selected folder.
    /// </summary>
    ScriptFolder currentFolder;

    string pendingText;

    #endregion

    #region Custom Properties

    /// <summary>
    /// Anyone can read this value, but the setter is private, so only this form can change it.
    /// </summary>
    public string PendingText
    {
        get { return pendingText; }
        private set { pendingText = value; }
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Assigns templates to the icons dataGridView.
    /// </summary>
    private void AssignColumnTemplateValues()
    {
        // Variables used to intialize the column templates.
        DataGridViewTextBoxColumn captionColumn;
        DataGridViewCheckBoxColumn checkBoxColumn;

        // Save the initial width of the conditionValueTextBox for later reference.
        conditionValueWidth = conditionValueTextBox.Width;

        // Clear the condition input boxes.
        conditionValueTextBox.ResetText();
        filterValueTextBox.ResetText();

        // Add the ToBeDeleted column.
        checkBoxColumn = new DataGridViewCheckBoxColumn();
        checkBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        // Binds each row's checkbox to the item's ToBeDeleted property, which
        // TryCreateNewFolderItem reads to drop marked conditions.
        checkBoxColumn.DataPropertyName = "ToBeDeleted";
        checkBoxColumn.HeaderText = "Delete";
        checkBoxColumn.Name = "Delete";
        // Add returns the new column's index, and datagridView_CellClick compares clicks against
        // the stored index to find this checkbox column.
        deleteColumnIndex = dataGridView.Columns.Add(checkBoxColumn);

        // Add the Caption column.
        captionColumn = new DataGridViewTextBoxColumn();
        captionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        captionColumn.HeaderText = "Condition";
        captionColumn.DataPropertyName = "Caption";
        dataGridView.Columns.Add(captionColumn);

        captionColumn.DefaultCellStyle = dataGridView.DefaultCellStyle;
        // With AutoGenerateColumns off, binding a folder's items shows only these two columns, not
        // one column for each public property of the items.
        dataGridView.AutoGenerateColumns = false;

        // Initialize the combobox that contains the set of conditions.
        conditionComboBox.DataSource = Enum.GetValues(typeof(ConditionTypeEnum));

        // Automatically resize combobox and textbox to fit the container.
        conditionValueTextBox.Height = conditionComboBox.Height;
        filterValueTextBox.Height = conditionComboBox.Height;
        // AutoSize is turned off so the heights set above are kept, because an auto-sized
        // single-line TextBox keeps its font-based height.
        conditionValueTextBox.AutoSize = false;
        filterValueTextBox.AutoSize = false;
    }

    /// <summary>
    /// Resets the condition controls and shows the buttons that fit a new or an existing folder.
    /// </summary>
    private void ResetExternalGroupBox(bool isNewFolder)
    {
        conditionComboBox.SelectedItem = null;
        conditionComboBox.ResetText();
        conditionValueTextBox.ResetText();
        filterValueTextBox.ResetText();
        // A new folder shows only the add button, and an existing folder shows the update and
        // delete buttons instead.
        updateFolderButton.Visible = (false == isNewFolder);
        delFolderButton.Visible = (false == isNewFolder);
        addFolderButton.Visible = isNewFolder;
        groupBox3.Text = isNewFolder ? ResourceStrings.GetString(50499) : ResourceStrings.GetString(50518);
    }

    /// <summary>
    /// Copies the image of one node to another.
    /// </summary>
    private void CopyNodeToNode(TreeNode sourceNode, TreeNode destNode)
    {
        // An empty ImageKey means the source uses an index into the ImageList, so the index is
        // copied; otherwise the key is copied. The destination's selected image is set to the
        // source's normal image, so the node looks the same when selected.
        if (string.IsNullOrEmpty(sourceNode.ImageKey))
        {
            destNode.ImageIndex = sourceNode.ImageIndex;
            destNode.SelectedImageIndex = sourceNode.ImageIndex;
        }
        else
        {
            destNode.ImageKey = sourceNode.ImageKey;
            destNode.SelectedImageKey = sourceNode.ImageKey;
        }
    }
    
    /// <summary>
    /// Shows the selected folder in the editor controls.
    /// </summary>
    private void treeViewAfterSelect(object sender, TreeViewEventArgs e)
    {
        // The editor starts disabled with an empty grid, and each branch below enables it again
        // only when it has a folder to show.
        nodeInformationLabel.Visible = false;
        groupBox3.Enabled = false;
        dataGridView.DataSource = null;
        // A blank folder with an empty name is the default. For the root node, this is the new
        // folder that the add button later stores.
        currentFolder = new ScriptFolder("");
        
        // Selecting the root starts a new folder, and selecting any other node edits the folder
        // that its FolderNode carries.
        switch (e.Node == rootNode)
        {
            case true:
                ResetExternalGroupBox(true);
                RefreshControls(currentFolder);
                groupBox3.Enabled = true;
                // Binding after RefreshControls shows the blank folder's empty item list, which
                // addChildButton_Click then adds conditions to.
                dataGridView.DataSource = currentFolder.GetItems();
                break;

            case false:
                FolderNode treeNode;
                // The as cast gives null for nodes that are not FolderNode, and the check below
                // sends those nodes to the cleared state.
                treeNode = e.Node as FolderNode;
                
                 // GetFolder returning null means the node carries no folder. The controls are
                 // cleared and groupBox3 stays disabled.
                 if (null != treeNode && null != treeNode.GetFolder())
                 {
                     currentFolder = treeNode.GetFolder();
                     RefreshControls(currentFolder);
                     ResetExternalGroupBox(false);
                     groupBox3.Enabled = true;
                     dataGridView.DataSource = currentFolder.GetItems();
                 }
                 else
                 {
                     // Clear the data grid and child folder controls.
                     RefreshControls(null);
                 }

                break;
        }
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Build the custom folders list.
    /// </summary>
    private void Refresh(object sender, EventArgs e)
    {
        // The sender is the group check box wired in InitializeComponent. Its state is written to
        // the group before the tree is rebuilt, so the rebuilt tree reflects it.
        rootNode.GetParentFolder().SetEnabled((sender as CheckBox).Checked);
        // Rebuild the folder structure.
        CustomFoldersPanel.AppendFolderNode(rootNode, nodesOldOrder, rootNode.GetParentFolder());
    }

    private void treeViewNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
        // A click with any mouse button selects the clicked node, which loads it through
        // treeViewAfterSelect when it differs from the current selection.
        treeView.SelectedNode = e.Node;
    }

    /// <summary>
    /// Occurs when a folder is deleted.
    /// </summary>
    private void deleteFolderButton_Click(object sender, EventArgs e)
    {
        if (null == currentFolder)
        {
            return;
        }

        rootNode.GetParentFolder().RemoveItem(currentFolder);

        // Build the folder structure.
        CustomFoldersPanel.AppendFolderNode(rootNode, nodesOldOrder, rootNode.GetParentFolder());
        treeView.SelectedNode = null;
        // Clearing the selection first makes AfterSelect fire when the root is chosen again, so
        // the editor resets to a blank new folder even if the root was already selected.
        treeView.SelectedNode = rootNode;
    }

    /// <summary>
    /// Adds a condition to the current folder.
    /// </summary>
    private void addChildButton_Click(object sender, EventArgs e)
    {
        CustomFolder condition;

        // A condition type and a value are both required; without either, the click does nothing.
        if ((null != conditionComboBox.SelectedItem) &&
            false == string.IsNullOrEmpty(conditionValueTextBox.Text))
        {
            // Every type except DisplaySearch becomes a FolderCondition, with the type parsed back
            // from the combo item's name. DisplaySearch instead stores the value and the filter
            // text as a NameValueSetting.
            if (conditionComboBox.SelectedItem.ToString() != Enum.GetName(
                typeof(ConditionTypeEnum), ConditionTypeEnum.DisplaySearch))
            {
                condition = new FolderCondition((ConditionTypeEnum)Enum.Parse(typeof(ConditionTypeEnum),
                    conditionComboBox.SelectedItem.ToString()), conditionValueTextBox.Text);
            }
            else
            {
                condition = new NameValueSetting(conditionValueTextBox.Text, filterValueTextBox.Text);
            }

            currentFolder.AddItem(condition);
            // The grid was bound to currentFolder.GetItems() when the node was selected, and
            // Refresh repaints it before the inputs are cleared for the next condition.
            dataGridView.Refresh();
            conditionValueTextBox.ResetText();
            filterValueTextBox.ResetText();
            conditionComboBox.SelectedItem = null;
        }
    }

    /// <summary>
    /// Adds the edited folder and rebuilds the folder structure.
    /// </summary>
    private void newSubFolderButton_Click(object sender, EventArgs e)
    {
        ScriptFolder folder;
        // A null result means nothing was stored: either the folder, root or group is missing, or
        // the title matches another item, which shows the warning label.
        folder = TryCreateNewFolderItem();

        if (null != folder)
        {
            // Build the folder structure.
            CustomFoldersPanel.AppendFolderNode(rootNode, nodesOldOrder, rootNode.GetParentFolder());
            treeView.SelectedNode = null;
            // As after a delete, clearing the selection first makes reselecting the root reset the
            // editor to a blank new folder.
            treeView.SelectedNode = rootNode;
        }
    }

    /// <summary>
    /// Updates the edited folder and rebuilds the folder structure.
    /// </summary>
    private void updateFolderButton_Click(object sender, EventArgs e)
    {
        ScriptFolder folder;
        folder = TryCreateNewFolderItem();

        if (null != folder)
        {
            // Unlike adding, the tree is rebuilt with the node for the folder's GetLabel() value
            // selected, so the edited folder stays in the editor.
            CustomFoldersPanel.AppendFolderNodeAndSelect(rootNode, nodesOldOrder, rootNode.GetParentFolder(), folder.GetLabel());
        }
    }

    /// <summary>
    /// Saves the treeview structure into the settings.
    /// </summary>
    private void OnSaveDialogButtonClick(object sender, EventArgs e)
    {
        XDocument customFolderDocument;
        XElement oldFolderNode;
        SettingsGroup rootFolder;
        XElement newNode;

        rootFolder = rootNode.GetParentFolder();

        // The whole settings string is parsed as one XML document, and the ItemNode children of
        // its root are searched for this group.
        customFolderDocument = XDocument.Parse(SSMSToolsPackFeatures.OeCustomFolders.OeCustomFoldersSettings.GetDefaultInstance().CustomFolders);

        // Find the stored node of this folder group.
        oldFolderNode = customFolderDocument.Root.Elements("ItemNode").Where(element =>
        {
            XAttribute attribute = element.Attribute(ResourceStrings.GetString(47651));
            // Elements without the attribute compare as null, so they match only when the group's
            // title is null, and the first match is used.
            return (attribute == null ? null : attribute.Value) == rootFolder.GetTitle();
        }).FirstOrDefault();

        // The group's XML replaces its old element in place, which keeps its position among the
        // other groups; a group not stored yet is added at the end.
        newNode = XElement.Parse(rootFolder.ToXmlString());

        if (oldFolderNode != null)
        {
            // Replace the old folder with the new folder
            oldFolderNode.ReplaceWith(newNode);
        }
        else
        {
            // Add the folder to the root as the new folder
            // doesn't exist in our xml structure.
            customFolderDocument.Root.Add(newNode);
        }

        // Write the document to the settings.
        SSMSToolsPackFeatures.OeCustomFolders.OeCustomFoldersSettings.GetDefaultInstance().CustomFolders =
            customFolderDocument.ToString();

        // Save the settings.
        SSMSToolsPackFeatures.OeCustomFolders.OeCustomFoldersSettings.GetDefaultInstance().Save();

        // Setting DialogResult before Close lets the caller of ShowDialog see OK. The cancel
        // button returns Cancel through its own DialogResult.
        DialogResult = DialogResult.OK;

        Close();
    }

    /// <summary>
    /// Indicates the process is now dragging a folder item.
    /// </summary>
    private void treeView_DragEnter(object sender, DragEventArgs e)
    {
        // Allow DragDrop.
        e.Effect = e.AllowedEffect;
    }

    /// <summary>
    /// Starts dragging a folder node.
    /// </summary>
    private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
    {
        // Only FolderNode items dragged with the left mouse button start a move; nodes of other
        // types can't be dragged.
        if ((e.Item is FolderNode) && (e.Button == MouseButtons.Left))
        {
            DoDragDrop(e.Item, DragDropEffects.Move);
        }
    }

    /// <summary>
    /// Moves treeview down/up when dragging icon.
    /// </summary>
    private void tree_DragOver(object sender, DragEventArgs e)
    {
        TreeView tree;

        tree = (sender as TreeView);
        // Drag coordinates are in screen space, so they are converted to the tree's client area
        // before hit-testing.
        Point pt = tree.PointToClient(new Point(e.X, e.Y));

        if (tree.GetNodeAt(pt) is FolderNode)
        {
            // Hovering over a folder node selects it, which also runs treeViewAfterSelect and
            // loads that folder into the editor during the drag.
            tree.SelectedNode = treeView.GetNodeAt(pt);
        }
        // Within a margin, read from the resource reader, of the bottom or top edge, a message is
        // sent to the tree's window. Its wParam is 1 near the bottom and 0 near the top, and it is
        // sent once for each DragOver event.
        if (pt.Y + EmbeddedResourceReader.GetIntValue(22) > tree.Height)
        {
            NativeMethods.SendMessage(tree.Handle, (uint)EmbeddedResourceReader.GetIntValue(23), (IntPtr)1, IntPtr.Zero);
        }
        else if (pt.Y < EmbeddedResourceReader.GetIntValue(22))
        {
            NativeMethods.SendMessage(tree.Handle, (uint)EmbeddedResourceReader.GetIntValue(23), IntPtr.Zero, IntPtr.Zero);
        }
    }

    /// <summary>
    /// Shows the template group only when templates exist.
    /// </summary>
    private void FolderEditorForm_Load(object sender, EventArgs e)
    {
        // The template group is hidden when the template combo box has no items at load time.
        templateGroupBox.Visible = templateComboBox.Items.Count > 0;
    }

    #endregion
    
    #region Private Methods

    /// <summary>
    /// Takes the folder properties from the UI into the current folder.
    /// </summary>
    ScriptFolder TryCreateNewFolderItem()
    {
        string key;
        BindingList<CustomFolder> items;
        int index;

        // Returns null and changes nothing when there is no current folder, root node or parent
        // group.
        if (currentFolder == null || rootNode == null || rootNode.GetParentFolder() == null)
        {
            return null;
        }

        // Another folder with the same name must not exist.
        if (rootNode.GetParentFolder().GetItems().Any(val => val != currentFolder &&
            string.Equals(val.GetTitle(), subFolderName.Text, StringComparison.OrdinalIgnoreCase)))
        {
            // The duplicate check ignores case and skips currentFolder itself, so renaming a
            // folder to its own name in other casing passes. A match with another item shows the
            // warning and stores nothing.
            nodeInformationLabel.Visible = true;
            return null;
        }

        // From here on currentFolder is changed in place, so the selected node's folder object is
        // the one that gets updated.
        currentFolder.SetTitle(subFolderName.Text);

        // Load the remaining folder properties that
        // apply to all folders.
        currentFolder.SetPosition(Convert.ToInt32(positionUpDown.Value));
        // The expand flag is stored as 1 or 0, and the same flag is read back below to expand or
        // collapse the selected node.
        currentFolder.SetExpandFlag(expandCheckBox.Checked ? 1 : 0);
        currentFolder.SetEnabled(enabledCheckBox.Checked);

        // Add the icon and selected icon key
        key = CustomFoldersPanel.IconKeyPrefix + currentFolder.GetIconNumber().ToString();

        // Load the image into the TreeView unless it is already there.
        if (false == treeView.ImageList.Images.ContainsKey(key))
        {
            // If the icon selector has no background image, the default folder image is used. A
            // key that is already present keeps its first image.
            treeView.ImageList.Images.Add(key, iconSelector.BackgroundImage ?? Resources.GetFolderImage());
        }

        // Save the folder item to the parent folder.
        rootNode.GetParentFolder().AddItem(currentFolder);

        // Drop the conditions marked for deletion.
        items = currentFolder.GetItems();
        // Counting down keeps the indexes of unvisited items valid while RemoveAt shifts later
        // ones. For example, with 3 items and items 0 and 1 marked, index 2 stays, then index 1
        // and index 0 are removed.
        for (index = items.Count - 1; index >= 0; index--)
        {
            if (items[index].ToBeDeleted)
            {
                items.RemoveAt(index);
            }
        }

        // The selected tree node is expanded or collapsed to match the folder's expand flag.
        if (currentFolder.GetExpandFlag() != 0)
        {
            treeView.SelectedNode.Expand();
        }
        else
        {
            treeView.SelectedNode.Collapse();
        }

        return currentFolder;
    }

    /// <summary>
    /// Toggle extended properties on/off.
    /// </summary>
    void conditionComboBox_SelectionChangeCommitted(object sender, EventArgs e)
    {
        ComboBox combobox; 
        bool state;

        combobox = sender as ComboBox;

        // With no selection, the filter panel is hidden and the value box gets back the width
        // saved in AssignColumnTemplateValues.
        if (combobox.SelectedItem == null)
        {
            filterPanel.Visible = false;
            conditionValueTextBox.Width = conditionValueWidth;
            return;
        }

        // For DisplaySearch, the value box shrinks to the filter box's width and the filter panel
        // is shown; other types get the full saved width.
        state = (combobox.SelectedItem.ToString() == Enum.GetName(typeof(ConditionTypeEnum), ConditionTypeEnum.DisplaySearch));

        conditionValueTextBox.Width = (state ? filterValueTextBox.Width : conditionValueWidth);
        filterPanel.Visible = state;
    }

    /// <summary>
    /// Only response to CheckBoxCell Clicks. 
    /// </summary>
    void datagridView_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        DataGridViewCheckBoxCell cell;

        // A row index of -1 is the header row. Only clicks on the delete checkbox column are
        // handled.
        if (e.RowIndex >= 0 && e.ColumnIndex == deleteColumnIndex)
        {
            // The grid is read-only, so code toggles the checkbox here. A null value counts as
            // unchecked and becomes true.
            cell = (sender as DataGridView)[e.ColumnIndex, e.RowIndex] as DataGridViewCheckBoxCell;

            if (cell != null)
            {
                if (cell.Value == null)
                {
                    cell.Value = true;
                }
                else
                {
                    cell.Value = !((bool)cell.Value);
                }
            }
        }
    }

    #endregion

    #region Windows Form Designer generated code

    private IContainer components;
    private Panel bottomPanel;
    private TreeView treeView;
    private CheckBox groupEnabledCheckBox;
    private SplitContainer splitContainer;
    private Label createdByLabel;
    private Label titleLabel;
    private Button addFolderButton;
    private TextBox subFolderName;
    private Label setFolderTextLabel;
    private Button delFolderButton;
    private Label noteLabel;
    private DataGridView dataGridView;
    private Button saveButton;
    private Button cancelButton;
    private Button updateFolderButton;
    private Panel conditionPanel;
    private Panel filterPanel;
    private Label filterLabel;
    private TextBox filterValueTextBox;
    private ComboBox conditionComboBox;
    private TextBox conditionValueTextBox;
    private Button addChildButton;
    private Label treeHeaderLabel;
    private GroupBox groupBox3;
    private Button templateButton;
    private GroupBox templateGroupBox;
    private ComboBox templateComboBox;
    private Label statusLabel;
    private Button iconSelector;
    private Label iconLabel;
    private CheckBox expandCheckBox;
    private Label positionLabel;
    private ToolTip toolTip;
    private Label nodeInformationLabel;
    private NumericUpDown positionUpDown;
    private CheckBox enabledCheckBox;

    protected override void Dispose(bool disposing)
    {
        // Disposing the designer's container also disposes the tool tip, which was created with
        // that container.
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out all controls and wires their events; their names, texts and most sizes
    /// and positions come from ResourceStrings and EmbeddedResourceReader. Layout is suspended on
    /// each container while its children are added and resumed at the end, so the layout runs once.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle headerCellStyle;
        DataGridViewCellStyle cellStyle;

        components = new Container();
        headerCellStyle = new DataGridViewCellStyle();
        cellStyle = new DataGridViewCellStyle();
        bottomPanel = new Panel();
        treeView = new TreeView();
        groupEnabledCheckBox = new CheckBox();
        splitContainer = new SplitContainer();
        treeHeaderLabel = new Label();
        enabledCheckBox = new CheckBox();
        statusLabel = new Label();
        templateGroupBox = new GroupBox();
        templateComboBox = new ComboBox();
        templateButton = new Button();
        groupBox3 = new GroupBox();
        positionUpDown = new NumericUpDown();
        nodeInformationLabel = new Label();
        positionLabel = new Label();
        expandCheckBox = new CheckBox();
        iconLabel = new Label();
        iconSelector = new Button();
        setFolderTextLabel = new Label();
        conditionPanel = new Panel();
        conditionValueTextBox = new TextBox();
        filterPanel = new Panel();
        filterLabel = new Label();
        filterValueTextBox = new TextBox();
        conditionComboBox = new ComboBox();
        addChildButton = new Button();
        createdByLabel = new Label();
        subFolderName = new TextBox();
        dataGridView = new DataGridView();
        noteLabel = new Label();
        delFolderButton = new Button();
        updateFolderButton = new Button();
        addFolderButton = new Button();
        cancelButton = new Button();
        saveButton = new Button();
        titleLabel = new Label();
        toolTip = new ToolTip(components);
        ((ISupportInitialize)splitContainer).BeginInit();
        splitContainer.Panel1.SuspendLayout();
        splitContainer.Panel2.SuspendLayout();
        splitContainer.SuspendLayout();
        templateGroupBox.SuspendLayout();
        groupBox3.SuspendLayout();
        ((ISupportInitialize)positionUpDown).BeginInit();
        conditionPanel.SuspendLayout();
        filterPanel.SuspendLayout();
        ((ISupportInitialize)dataGridView).BeginInit();
        SuspendLayout();
        // 
        // bottomPanel
        // 
        bottomPanel.BackColor = Color.FromArgb(0, EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
        bottomPanel.Dock = DockStyle.Bottom;
        bottomPanel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(421));
        bottomPanel.Name = ResourceStrings.GetString(50658);
        bottomPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(452), 5);
        bottomPanel.TabIndex = 4;
        // 
        // treeView
        // 
        treeView.AllowDrop = true;
        treeView.Dock = DockStyle.Fill;
        treeView.HideSelection = false;
        treeView.Location = new Point(0, EmbeddedResourceReader.GetIntValue(113));
        treeView.Name = ResourceStrings.GetString(50664);
        treeView.Size = new Size(EmbeddedResourceReader.GetIntValue(453), EmbeddedResourceReader.GetIntValue(454));
        treeView.TabIndex = 1;
        treeView.ItemDrag += new ItemDragEventHandler(treeView_ItemDrag);
        treeView.AfterSelect += new TreeViewEventHandler(treeViewAfterSelect);
        treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(treeViewNodeMouseClick);
        treeView.DragDrop += new DragEventHandler(treeView_DragDrop);
        treeView.DragEnter += new DragEventHandler(treeView_DragEnter);
        treeView.DragOver += new DragEventHandler(tree_DragOver);
        // 
        // groupEnabledCheckBox
        // 
        groupEnabledCheckBox.AutoSize = true;
        groupEnabledCheckBox.Location = new Point(7, 5);
        groupEnabledCheckBox.Name = ResourceStrings.GetString(50712);
        groupEnabledCheckBox.Size = new Size(EmbeddedResourceReader.GetIntValue(455), EmbeddedResourceReader.GetIntValue(76));
        groupEnabledCheckBox.TabIndex = 2;
        groupEnabledCheckBox.Text = ResourceStrings.GetString(50749);
        groupEnabledCheckBox.UseVisualStyleBackColor = true;
        groupEnabledCheckBox.CheckedChanged += new EventHandler(Refresh);
        // 
        // splitContainer
        // 
        splitContainer.Dock = DockStyle.Fill;
        splitContainer.Location = new Point(0, EmbeddedResourceReader.GetIntValue(61));
        splitContainer.Name = ResourceStrings.GetString(50764);
        splitContainer.Panel1.Controls.Add(treeView);
        splitContainer.Panel1.Controls.Add(treeHeaderLabel);
        splitContainer.Panel2.Controls.Add(statusLabel);
        splitContainer.Panel2.Controls.Add(templateGroupBox);
        splitContainer.Panel2.Controls.Add(groupBox3);
        splitContainer.Panel2.Controls.Add(cancelButton);
        splitContainer.Panel2.Controls.Add(saveButton);
        splitContainer.Panel2.Controls.Add(groupEnabledCheckBox);
        splitContainer.Size = new Size(EmbeddedResourceReader.GetIntValue(452), EmbeddedResourceReader.GetIntValue(309));
        splitContainer.SplitterDistance = EmbeddedResourceReader.GetIntValue(453);
        splitContainer.TabIndex = 0;
        // 
        // treeHeaderLabel
        // 
        treeHeaderLabel.BackColor = SystemColors.Window;
        treeHeaderLabel.BorderStyle = BorderStyle.FixedSingle;
        treeHeaderLabel.Dock = DockStyle.Top;
        treeHeaderLabel.Font = new Font(ResourceStrings.GetString(50812), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        treeHeaderLabel.Location = new Point(0, 0);
        treeHeaderLabel.Name = ResourceStrings.GetString(50793);
        treeHeaderLabel.Padding = new Padding(10, 0, 0, 0);
        treeHeaderLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(453), EmbeddedResourceReader.GetIntValue(113));
        treeHeaderLabel.TabIndex = 58;
        treeHeaderLabel.Text = ResourceStrings.GetString(50832);
        treeHeaderLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // enabledCheckBox
        // 
        enabledCheckBox.AutoSize = true;
        enabledCheckBox.Location = new Point(10, EmbeddedResourceReader.GetIntValue(79));
        enabledCheckBox.Name = ResourceStrings.GetString(50858);
        enabledCheckBox.Size = new Size(EmbeddedResourceReader.GetIntValue(456), EmbeddedResourceReader.GetIntValue(76));
        enabledCheckBox.TabIndex = EmbeddedResourceReader.GetIntValue(344);
        enabledCheckBox.Text = ResourceStrings.GetString(50892);
        enabledCheckBox.UseVisualStyleBackColor = true;
        // 
        // statusLabel
        // 
        statusLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        statusLabel.BackColor = SystemColors.Control;
        statusLabel.ForeColor = Color.DarkGreen;
        statusLabel.Location = new Point(7, EmbeddedResourceReader.GetIntValue(389));
        statusLabel.Name = ResourceStrings.GetString(50946);
        statusLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(400), 16);
        statusLabel.TabIndex = EmbeddedResourceReader.GetIntValue(181);
        statusLabel.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(43);
        // 
        // templateGroupBox
        // 
        templateGroupBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        templateGroupBox.Controls.Add(templateComboBox);
        templateGroupBox.Controls.Add(templateButton);
        templateGroupBox.Location = new Point(7, EmbeddedResourceReader.GetIntValue(405));
        templateGroupBox.Name = ResourceStrings.GetString(51007);
        templateGroupBox.Size = new Size(EmbeddedResourceReader.GetIntValue(400), EmbeddedResourceReader.GetIntValue(242));
        templateGroupBox.TabIndex = EmbeddedResourceReader.GetIntValue(181);
        templateGroupBox.TabStop = false;
        templateGroupBox.Text = ResourceStrings.GetString(50987);
        // 
        // templateComboBox
        // 
        templateComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        templateComboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
        templateComboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
        templateComboBox.DropDownHeight = EmbeddedResourceReader.GetIntValue(341);
        templateComboBox.FormattingEnabled = true;
        templateComboBox.IntegralHeight = false;
        templateComboBox.Location = new Point(9, EmbeddedResourceReader.GetIntValue(87));
        templateComboBox.Name = ResourceStrings.GetString(51050);
        templateComboBox.Size = new Size(EmbeddedResourceReader.GetIntValue(439), EmbeddedResourceReader.GetIntValue(56));
        templateComboBox.TabIndex = EmbeddedResourceReader.GetIntValue(57);
        // 
        // templateButton
        // 
        templateButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        templateButton.Location = new Point(EmbeddedResourceReader.GetIntValue(243), EmbeddedResourceReader.GetIntValue(42));
        templateButton.Name = ResourceStrings.GetString(51097);
        templateButton.Size = new Size(EmbeddedResourceReader.GetIntValue(208), EmbeddedResourceReader.GetIntValue(87));
        templateButton.TabIndex = EmbeddedResourceReader.GetIntValue(242);
        templateButton.Text = ResourceStrings.GetString(51121);
        templateButton.UseVisualStyleBackColor = true;
        templateButton.Click += new EventHandler(templateButton_Click);
        // 
        // groupBox3
        // 
        groupBox3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        groupBox3.Controls.Add(enabledCheckBox);
        groupBox3.Controls.Add(positionUpDown);
        groupBox3.Controls.Add(nodeInformationLabel);
        groupBox3.Controls.Add(positionLabel);
        groupBox3.Controls.Add(expandCheckBox);
        groupBox3.Controls.Add(iconLabel);
        groupBox3.Controls.Add(iconSelector);
        groupBox3.Controls.Add(setFolderTextLabel);
        groupBox3.Controls.Add(conditionPanel);
        groupBox3.Controls.Add(createdByLabel);
        groupBox3.Controls.Add(subFolderName);
        groupBox3.Controls.Add(dataGridView);
        groupBox3.Controls.Add(noteLabel);
        groupBox3.Controls.Add(delFolderButton);
        groupBox3.Controls.Add(updateFolderButton);
        groupBox3.Controls.Add(addFolderButton);
        groupBox3.Location = new Point(7, EmbeddedResourceReader.GetIntValue(179));
        groupBox3.Name = ResourceStrings.GetString(51106);
        groupBox3.Size = new Size(EmbeddedResourceReader.GetIntValue(400), EmbeddedResourceReader.GetIntValue(349));
        groupBox3.TabIndex = 3;
        groupBox3.TabStop = false;
        groupBox3.Text = ResourceStrings.GetString(51157);
        // 
        // positionUpDown
        // 
        positionUpDown.BorderStyle = BorderStyle.FixedSingle;
        positionUpDown.Location = new Point(EmbeddedResourceReader.GetIntValue(457), EmbeddedResourceReader.GetIntValue(234));
        positionUpDown.Maximum = new decimal(new int[] {
            EmbeddedResourceReader.GetIntValue(229),
            0,
            0,
            0});
        positionUpDown.Name = ResourceStrings.GetString(51139);
        positionUpDown.Size = new Size(EmbeddedResourceReader.GetIntValue(71), EmbeddedResourceReader.GetIntValue(22));
        positionUpDown.TabIndex = EmbeddedResourceReader.GetIntValue(292);
        positionUpDown.TextAlign = HorizontalAlignment.Center;
        // 
        // nodeInformationLabel
        // 
        nodeInformationLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
        nodeInformationLabel.BackColor = Color.White;
        nodeInformationLabel.BorderStyle = BorderStyle.FixedSingle;
        nodeInformationLabel.ForeColor = Color.DarkRed;
        nodeInformationLabel.Location = new Point(9, EmbeddedResourceReader.GetIntValue(458));
        nodeInformationLabel.Name = ResourceStrings.GetString(51188);
        nodeInformationLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(459), EmbeddedResourceReader.GetIntValue(56));
        nodeInformationLabel.TabIndex = EmbeddedResourceReader.GetIntValue(148);
        nodeInformationLabel.Text = ResourceStrings.GetString(51197);
        nodeInformationLabel.TextAlign = ContentAlignment.MiddleLeft;
        nodeInformationLabel.Visible = false;
        // 
        // positionLabel
        // 
        positionLabel.AutoSize = true;
        positionLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(460), EmbeddedResourceReader.GetIntValue(190));
        positionLabel.Name = ResourceStrings.GetString(47106);
        positionLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(70), 13);
        positionLabel.TabIndex = EmbeddedResourceReader.GetIntValue(234);
        positionLabel.Text = ResourceStrings.GetString(47159);
        // 
        // expandCheckBox
        // 
        expandCheckBox.AutoSize = true;
        expandCheckBox.Location = new Point(10, EmbeddedResourceReader.GetIntValue(344));
        expandCheckBox.Name = ResourceStrings.GetString(47140);
        expandCheckBox.Size = new Size(147, EmbeddedResourceReader.GetIntValue(76));
        expandCheckBox.TabIndex = EmbeddedResourceReader.GetIntValue(172);
        expandCheckBox.Text = ResourceStrings.GetString(47188);
        expandCheckBox.UseVisualStyleBackColor = true;
        // 
        // iconLabel
        // 
        iconLabel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        iconLabel.AutoSize = true;
        iconLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(327), EmbeddedResourceReader.GetIntValue(43));
        iconLabel.Name = ResourceStrings.GetString(47178);
        iconLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(242), 13);
        iconLabel.TabIndex = EmbeddedResourceReader.GetIntValue(242);
        iconLabel.Text = ResourceStrings.GetString(47221);
        // 
        // iconSelector
        // 
        iconSelector.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        iconSelector.BackgroundImage = Resources.GetFolderImage();
        iconSelector.BackgroundImageLayout = ImageLayout.Center;
        iconSelector.FlatStyle = FlatStyle.Flat;
        iconSelector.Location = new Point(EmbeddedResourceReader.GetIntValue(405), EmbeddedResourceReader.GetIntValue(232));
        iconSelector.Name = ResourceStrings.GetString(47224);
        iconSelector.Size = new Size(EmbeddedResourceReader.GetIntValue(113), EmbeddedResourceReader.GetIntValue(42));
        iconSelector.TabIndex = 10;
        iconSelector.UseVisualStyleBackColor = true;
        iconSelector.Click += new EventHandler(iconSelector_Click);
        // 
        // setFolderTextLabel
        // 
        setFolderTextLabel.AutoSize = true;
        setFolderTextLabel.Location = new Point(6, EmbeddedResourceReader.GetIntValue(43));
        setFolderTextLabel.Name = ResourceStrings.GetString(47211);
        setFolderTextLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(186), 13);
        setFolderTextLabel.TabIndex = EmbeddedResourceReader.GetIntValue(54);
        setFolderTextLabel.Text = ResourceStrings.GetString(47250);
        // 
        // conditionPanel
        // 
        conditionPanel.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        conditionPanel.BackColor = Color.Transparent;
        conditionPanel.Controls.Add(conditionValueTextBox);
        conditionPanel.Controls.Add(filterPanel);
        conditionPanel.Controls.Add(conditionComboBox);
        conditionPanel.Controls.Add(addChildButton);
        conditionPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(33), EmbeddedResourceReader.GetIntValue(323));
        conditionPanel.Name = ResourceStrings.GetString(47263);
        conditionPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(332), EmbeddedResourceReader.GetIntValue(146));
        conditionPanel.TabIndex = 5;
        // 
        // conditionValueTextBox
        // 
        conditionValueTextBox.Location = new Point(EmbeddedResourceReader.GetIntValue(127), 3);
        conditionValueTextBox.Name = ResourceStrings.GetString(47232);
        conditionValueTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(461), EmbeddedResourceReader.GetIntValue(22));
        conditionValueTextBox.TabIndex = 7;
        // 
        // filterPanel
        // 
        filterPanel.BackColor = Color.Transparent;
        filterPanel.Controls.Add(filterLabel);
        filterPanel.Controls.Add(filterValueTextBox);
        filterPanel.Location = new Point(EmbeddedResourceReader.GetIntValue(127), 3);
        filterPanel.Name = ResourceStrings.GetString(47280);
        filterPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(461), EmbeddedResourceReader.GetIntValue(42));
        filterPanel.TabIndex = EmbeddedResourceReader.GetIntValue(33);
        filterPanel.Visible = false;
        // 
        // filterLabel
        // 
        filterLabel.AutoSize = true;
        filterLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(363), 4);
        filterLabel.Name = ResourceStrings.GetString(47268);
        filterLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(234), 13);
        filterLabel.TabIndex = EmbeddedResourceReader.GetIntValue(82);
        filterLabel.Text = ResourceStrings.GetString(47279);
        // 
        // filterValueTextBox
        // 
        filterValueTextBox.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        filterValueTextBox.Location = new Point(147, 0);
        filterValueTextBox.Name = ResourceStrings.GetString(47317);
        filterValueTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(66), EmbeddedResourceReader.GetIntValue(22));
        filterValueTextBox.TabIndex = EmbeddedResourceReader.GetIntValue(33);
        // 
        // conditionComboBox
        // 
        conditionComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
        conditionComboBox.DropDownWidth = EmbeddedResourceReader.GetIntValue(66);
        conditionComboBox.FormattingEnabled = true;
        conditionComboBox.Location = new Point(1, 3);
        conditionComboBox.Name = ResourceStrings.GetString(47301);
        conditionComboBox.Size = new Size(EmbeddedResourceReader.GetIntValue(66), EmbeddedResourceReader.GetIntValue(56));
        conditionComboBox.TabIndex = 6;
        conditionComboBox.SelectionChangeCommitted += new EventHandler(conditionComboBox_SelectionChangeCommitted);
        // 
        // addChildButton
        // 
        addChildButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
        addChildButton.Location = new Point(EmbeddedResourceReader.GetIntValue(462), 4);
        addChildButton.Name = ResourceStrings.GetString(47346);
        addChildButton.Size = new Size(EmbeddedResourceReader.GetIntValue(59), EmbeddedResourceReader.GetIntValue(87));
        addChildButton.TabIndex = 9;
        addChildButton.Text = ResourceStrings.GetString(47353);
        addChildButton.UseVisualStyleBackColor = true;
        addChildButton.Click += new EventHandler(addChildButton_Click);
        // 
        // createdByLabel
        // 
        createdByLabel.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
        createdByLabel.Location = new Point(9, EmbeddedResourceReader.GetIntValue(463));
        createdByLabel.Name = ResourceStrings.GetString(47333);
        createdByLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(464), 16);
        createdByLabel.TabIndex = EmbeddedResourceReader.GetIntValue(293);
        createdByLabel.Text = ResourceStrings.GetString(47341);
        createdByLabel.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(43);
        // 
        // subFolderName
        // 
        subFolderName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
        subFolderName.Location = new Point(EmbeddedResourceReader.GetIntValue(249), EmbeddedResourceReader.GetIntValue(82));
        subFolderName.Name = ResourceStrings.GetString(47440);
        subFolderName.Size = new Size(EmbeddedResourceReader.GetIntValue(112), EmbeddedResourceReader.GetIntValue(22));
        subFolderName.TabIndex = 4;
        // 
        // dataGridView
        // 
        dataGridView.AllowDrop = true;
        dataGridView.AllowUserToAddRows = false;
        dataGridView.AllowUserToDeleteRows = false;
        dataGridView.AllowUserToResizeRows = false;
        dataGridView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
        dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.ColumnHeader;
        dataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        dataGridView.BackgroundColor = Color.White;
        dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
        headerCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        headerCellStyle.BackColor = SystemColors.Control;
        headerCellStyle.Font = new Font(ResourceStrings.GetString(50812), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        headerCellStyle.ForeColor = SystemColors.WindowText;
        headerCellStyle.SelectionBackColor = SystemColors.Control;
        headerCellStyle.SelectionForeColor = SystemColors.ControlText;
        headerCellStyle.WrapMode = DataGridViewTriState.True;
        dataGridView.ColumnHeadersDefaultCellStyle = headerCellStyle;
        dataGridView.ColumnHeadersHeight = EmbeddedResourceReader.GetIntValue(22);
        dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
        cellStyle.BackColor = SystemColors.Window;
        cellStyle.Font = new Font(ResourceStrings.GetString(50812), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        cellStyle.ForeColor = SystemColors.ControlText;
        cellStyle.SelectionBackColor = SystemColors.Highlight;
        cellStyle.SelectionForeColor = SystemColors.HighlightText;
        cellStyle.WrapMode = DataGridViewTriState.False;
        dataGridView.DefaultCellStyle = cellStyle;
        dataGridView.EnableHeadersVisualStyles = false;
        dataGridView.GridColor = SystemColors.Control;
        dataGridView.Location = new Point(9, 153);
        dataGridView.MultiSelect = false;
        dataGridView.Name = ResourceStrings.GetString(47436);
        dataGridView.ReadOnly = true;
        dataGridView.RowHeadersVisible = false;
        dataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
        dataGridView.SelectionMode = DataGridViewSelectionMode.CellSelect;
        dataGridView.Size = new Size(EmbeddedResourceReader.GetIntValue(465), EmbeddedResourceReader.GetIntValue(466));
        dataGridView.TabIndex = 10;
        dataGridView.CellClick += new DataGridViewCellEventHandler(datagridView_CellClick);
        // 
        // noteLabel
        // 
        noteLabel.AutoSize = true;
        noteLabel.Location = new Point(6, EmbeddedResourceReader.GetIntValue(374));
        noteLabel.Name = ResourceStrings.GetString(47480);
        noteLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(467), 13);
        noteLabel.TabIndex = EmbeddedResourceReader.GetIntValue(78);
        noteLabel.Text = ResourceStrings.GetString(47456);
        // 
        // delFolderButton
        // 
        delFolderButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        delFolderButton.Location = new Point(EmbeddedResourceReader.GetIntValue(154), EmbeddedResourceReader.GetIntValue(458));
        delFolderButton.Name = ResourceStrings.GetString(47517);
        delFolderButton.Size = new Size(EmbeddedResourceReader.GetIntValue(208), EmbeddedResourceReader.GetIntValue(87));
        delFolderButton.TabIndex = EmbeddedResourceReader.GetIntValue(80);
        delFolderButton.Text = ResourceStrings.GetString(47501);
        delFolderButton.UseVisualStyleBackColor = true;
        delFolderButton.Click += new EventHandler(deleteFolderButton_Click);
        // 
        // updateFolderButton
        // 
        updateFolderButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        updateFolderButton.Location = new Point(EmbeddedResourceReader.GetIntValue(243), EmbeddedResourceReader.GetIntValue(458));
        updateFolderButton.Name = ResourceStrings.GetString(47551);
        updateFolderButton.Size = new Size(EmbeddedResourceReader.GetIntValue(208), EmbeddedResourceReader.GetIntValue(87));
        updateFolderButton.TabIndex = EmbeddedResourceReader.GetIntValue(47);
        updateFolderButton.Text = ResourceStrings.GetString(47535);
        updateFolderButton.UseVisualStyleBackColor = true;
        updateFolderButton.Click += new EventHandler(updateFolderButton_Click);
        // 
        // addFolderButton
        // 
        addFolderButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        addFolderButton.Location = new Point(EmbeddedResourceReader.GetIntValue(468), EmbeddedResourceReader.GetIntValue(458));
        addFolderButton.Name = ResourceStrings.GetString(47569);
        addFolderButton.Size = new Size(EmbeddedResourceReader.GetIntValue(208), EmbeddedResourceReader.GetIntValue(87));
        addFolderButton.TabIndex = 13;
        addFolderButton.Text = ResourceStrings.GetString(47564);
        addFolderButton.UseVisualStyleBackColor = true;
        addFolderButton.Click += new EventHandler(newSubFolderButton_Click);
        // 
        // cancelButton
        // 
        cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.FlatAppearance.BorderColor = Color.Black;
        cancelButton.Location = new Point(EmbeddedResourceReader.GetIntValue(469), EmbeddedResourceReader.GetIntValue(470));
        cancelButton.Name = ResourceStrings.GetString(47603);
        cancelButton.Size = new Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(63));
        cancelButton.TabIndex = 15;
        cancelButton.Text = ResourceStrings.GetString(47609);
        cancelButton.UseVisualStyleBackColor = false;
        // 
        // saveButton
        // 
        saveButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
        saveButton.Location = new Point(EmbeddedResourceReader.GetIntValue(112), EmbeddedResourceReader.GetIntValue(470));
        saveButton.Name = ResourceStrings.GetString(47584);
        saveButton.Size = new Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(63));
        saveButton.TabIndex = 14;
        saveButton.Text = ResourceStrings.GetString(47594);
        saveButton.UseVisualStyleBackColor = false;
        saveButton.Click += new EventHandler(OnSaveDialogButtonClick);
        // 
        // titleLabel
        // 
        titleLabel.BackColor = SystemColors.Control;
        titleLabel.Dock = DockStyle.Top;
        titleLabel.Font = new Font(ResourceStrings.GetString(50812), EmbeddedResourceReader.GetFloatValue(6), FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        titleLabel.Location = new Point(0, 0);
        titleLabel.Name = ResourceStrings.GetString(47593);
        titleLabel.Padding = new Padding(5, 0, 0, 0);
        titleLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(452), EmbeddedResourceReader.GetIntValue(61));
        titleLabel.TabIndex = EmbeddedResourceReader.GetIntValue(396);
        titleLabel.Text = ResourceStrings.GetString(47645);
        titleLabel.TextAlign = ContentAlignment.MiddleLeft;
        // 
        // toolTip
        // 
        toolTip.AutomaticDelay = EmbeddedResourceReader.GetIntValue(66);
        // 
        // FolderEditorForm
        // 
        AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
        AutoScaleMode = AutoScaleMode.Font;
        CancelButton = cancelButton;
        ClientSize = new Size(EmbeddedResourceReader.GetIntValue(452), EmbeddedResourceReader.GetIntValue(247));
        Controls.Add(splitContainer);
        Controls.Add(titleLabel);
        Controls.Add(bottomPanel);
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = ResourceStrings.GetString(47629);
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = ResourceStrings.GetString(47629);
        Load += new EventHandler(FolderEditorForm_Load);
        splitContainer.Panel1.ResumeLayout(false);
        splitContainer.Panel2.ResumeLayout(false);
        splitContainer.Panel2.PerformLayout();
        ((ISupportInitialize)splitContainer).EndInit();
        splitContainer.ResumeLayout(false);
        templateGroupBox.ResumeLayout(false);
        groupBox3.ResumeLayout(false);
        groupBox3.PerformLayout();
        ((ISupportInitialize)positionUpDown).EndInit();
        conditionPanel.ResumeLayout(false);
        conditionPanel.PerformLayout();
        filterPanel.ResumeLayout(false);
        filterPanel.PerformLayout();
        ((ISupportInitialize)dataGridView).EndInit();
        ResumeLayout(false);
    }

    #endregion
}
