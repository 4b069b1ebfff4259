/*
 * Lists the snippets stored in SqlSnippetSettings in a grid with a checkbox per row, and collects
 * an output path for the checked ones. The constructor builds the controls and then loads the rows
 * into a DataTable. The grid and the two read-only text boxes are bound to that table, so moving
 * to another row changes the text shown beside the grid. Cell clicks, a key release on the grid
 * and the select-all box each change column 0's values and rewrite the count label, and the two
 * flag fields keep these handlers from undoing one another. GetPathText and GetSelectedSnippets
 * expose the chosen path and the checked rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

public class SnippetExportForm : Form
{
    /// <summary>
    /// Raised only around the handlers' own writes to selectAllCheckBox.Checked, so unchecking the
    /// box from code does not run selectAllCheckBox_CheckedChanged and clear every row.
    /// </summary>
    private bool suppressCheckAllChange;
    /// <summary>
    /// Written by snippetsGrid_KeyUp and cleared by the next column-0 CellClick, which then returns
    /// without toggling.
    /// </summary>
    private bool skipNextCellClick;
    /// <summary>
    /// Handed to the save dialog as its starting file name.
    /// </summary>
    private string fileName;
    private IContainer components;
    private Panel bottomPanel;
    private DataGridView snippetsGrid;
    private SplitContainer splitContainer;
    private Button okButton;
    private Button cancelButton;
    private Button browseButton;
    private Label pathLabel;
    private TextBox pathTextBox;
    private RichTextBox snippetTextBox;
    private CheckBox selectAllCheckBox;
    private Label selectedLabel;
    private Label countLabel;
    private Panel separatorPanel;
    private TextBox descriptionTextBox;

    /// <summary>
    /// InitializeComponent must run first, because LoadSnippets writes to snippetsGrid and the text
    /// boxes that it creates.
    /// </summary>
    public SnippetExportForm()
    {
        this.InitializeComponent();
        this.LoadSnippets();
    }

    /// <summary>
    /// Builds a five-column table in the order check flag, name, second flag, text and description,
    /// adds one row per snippet element, and then binds the table. Every row starts checked, so
    /// with 4 snippets the count label reads 4, the separator string, then 4.
    /// </summary>
    private void LoadSnippets()
    {
        DataTable table = new DataTable();
        table.Columns.Add(ResourceStrings.GetString(28113), typeof(bool));
        table.Columns.Add(ResourceStrings.GetString(28037), typeof(string));
        table.Columns.Add(ResourceStrings.GetString(28080), typeof(bool));
        table.Columns.Add(ResourceStrings.GetString(28120), typeof(string));
        table.Columns.Add(ResourceStrings.GetString(28071), typeof(string));
        table.Columns[ResourceStrings.GetString(28113)].DefaultValue = true;
        table.Columns[ResourceStrings.GetString(28037)].DefaultValue = "";
        table.Columns[ResourceStrings.GetString(28080)].DefaultValue = true;
        table.Columns[ResourceStrings.GetString(28120)].DefaultValue = "";
        table.Columns[ResourceStrings.GetString(28071)].DefaultValue = "";

        // Each element needs all four child elements. A missing one makes Element return null, so
        // reading Value throws, and bool.Parse throws on anything but a true or false string, so
        // one bad entry stops the whole load.
        foreach (XElement snippet in XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements(ResourceStrings.GetString(28107)))
        {
            string name = snippet.Element(ResourceStrings.GetString(28147)).Value;
            string text = snippet.Element(ResourceStrings.GetString(28131)).Value;
            bool ignoreCase = bool.Parse(snippet.Element(ResourceStrings.GetString(28183)).Value);
            string description = snippet.Element(ResourceStrings.GetString(28165)).Value;
            // The array order must match the column order added above, because Rows.Add fills the
            // columns by position.
            table.Rows.Add(new object[] { true, name, ignoreCase, text, description });
        }

        // Column settings come after DataSource is set, because the grid generates its columns
        // from the table at that point.
        this.snippetsGrid.DataSource = table;
        this.snippetsGrid.Columns[ResourceStrings.GetString(28113)].HeaderText = ResourceStrings.GetString(28113);
        this.snippetsGrid.Columns[ResourceStrings.GetString(28113)].SortMode = DataGridViewColumnSortMode.NotSortable;
        this.snippetsGrid.Columns[ResourceStrings.GetString(28113)].Resizable = DataGridViewTriState.False;
        this.snippetsGrid.Columns[ResourceStrings.GetString(28113)].Width = EmbeddedResourceReader.GetIntValue(68);
        this.snippetsGrid.Columns[ResourceStrings.GetString(28037)].HeaderText = ResourceStrings.GetString(28222);
        this.snippetsGrid.Columns[ResourceStrings.GetString(28037)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)EmbeddedResourceReader.GetIntValue(30);
        this.snippetsGrid.Columns[ResourceStrings.GetString(28037)].SortMode = DataGridViewColumnSortMode.NotSortable;
        this.snippetsGrid.Sort(this.snippetsGrid.Columns[ResourceStrings.GetString(28037)], ListSortDirection.Ascending);
        // The hidden columns stay in the table so that the bindings below and GetSelectedSnippets
        // can still read them.
        this.snippetsGrid.Columns[ResourceStrings.GetString(28080)].Visible = false;
        this.snippetsGrid.Columns[ResourceStrings.GetString(28120)].Visible = false;
        this.snippetsGrid.Columns[ResourceStrings.GetString(28071)].Visible = false;

        // Clearing first keeps a repeat call from adding a second binding for the same property,
        // which throws. Binding to the table rather than to a single row makes both text boxes
        // follow the grid's current row.
        this.snippetTextBox.DataBindings.Clear();
        this.snippetTextBox.DataBindings.Add(ResourceStrings.GetString(28199), table, ResourceStrings.GetString(28120));
        this.descriptionTextBox.DataBindings.Clear();
        this.descriptionTextBox.DataBindings.Add(ResourceStrings.GetString(28199), table, ResourceStrings.GetString(28071));

        int all = table.Rows.Count;
        string allText = all.ToString();
        this.countLabel.Text = allText + ResourceStrings.GetString(28208) + allText;
    }

    internal string GetPathText()
    {
        return this.pathTextBox.Text;
    }

    /// <summary>
    /// Reads the bound DataTable rather than the grid rows, so the list follows the table's order
    /// and not the displayed sort, and keeps rows whose flag converts to true. If DataSource is not
    /// a DataTable, the as-cast gives null and this throws.
    /// </summary>
    internal IList<SettingEntry> GetSelectedSnippets()
    {
        return (from r in (this.snippetsGrid.DataSource as DataTable).Rows.Cast<DataRow>()
                where Convert.ToBoolean(r[ResourceStrings.GetString(28630)])
                select new SettingEntry(r[ResourceStrings.GetString(28625)].ToString(), r[ResourceStrings.GetString(28620)].ToString(), Convert.ToBoolean(r[ResourceStrings.GetString(28671)]), r[ResourceStrings.GetString(28642)].ToString(), null)).ToList<SettingEntry>();
    }

    /// <summary>
    /// Only fills pathTextBox, which is read-only, so this dialog is the one way to change the
    /// path. Cancelling keeps the previous text, OverwritePrompt asks before an existing file is
    /// chosen, and nothing is written here.
    /// </summary>
    private void browseButton_Click(object sender, EventArgs e)
    {
        using (SaveFileDialog dialog = new SaveFileDialog())
        {
            dialog.Title = ResourceStrings.GetString(28192);
            dialog.Filter = ResourceStrings.GetString(28252);
            dialog.RestoreDirectory = false;
            dialog.OverwritePrompt = true;
            dialog.FileName = this.fileName;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.pathTextBox.Text = dialog.FileName;
            }
        }
    }

    /// <summary>
    /// Acts only on data rows (RowIndex &gt;= 0 excludes the header) in column 0. It flips that
    /// row's flag, rescans every row to count the checked ones, and writes the count, the separator
    /// and the total, so 3 checked of 5 shows 3 then 5.
    /// </summary>
    private void snippetsGrid_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0 && e.ColumnIndex == 0)
        {
            if (this.skipNextCellClick)
            {
                this.skipNextCellClick = false;
                return;
            }
            DataGridView grid = sender as DataGridView;
            grid[0, e.RowIndex].Value = !Convert.ToBoolean(grid[0, e.RowIndex].Value);
            int count = this.snippetsGrid.Rows.Count;
            string all = count.ToString();
            count = (from row in this.snippetsGrid.Rows.Cast<DataGridViewRow>()
                     where Convert.ToBoolean(row.Cells[ResourceStrings.GetString(24604)].Value)
                     select row).Count();
            string selected = count.ToString();
            this.countLabel.Text = selected + ResourceStrings.GetString(28280) + all;
            // Unchecks the select-all box with the flag raised, so its handler does not reset
            // every row to unchecked.
            this.suppressCheckAllChange = true;
            this.selectAllCheckBox.Checked = false;
            this.suppressCheckAllChange = false;
        }
    }

    /// <summary>
    /// Responds only to the key whose code equals EmbeddedResourceReader.GetIntValue(43). Each
    /// selected row is flipped on its own, so selecting a checked row A and an unchecked row B
    /// leaves A unchecked and B checked.
    /// </summary>
    private void snippetsGrid_KeyUp(object sender, KeyEventArgs e)
    {
        if ((int)e.KeyCode != EmbeddedResourceReader.GetIntValue(43))
        {
            return;
        }
        DataGridView grid = sender as DataGridView;
        // With no selected row, nothing changes, including the count label.
        if (grid.SelectedRows == null || grid.SelectedRows.Count == 0)
        {
            return;
        }
        foreach (DataGridViewRow selectedRow in grid.SelectedRows)
        {
            grid[0, selectedRow.Index].Value = !Convert.ToBoolean(grid[0, selectedRow.Index].Value);
        }
        int count = this.snippetsGrid.Rows.Count;
        string all = count.ToString();
        count = (from row in this.snippetsGrid.Rows.Cast<DataGridViewRow>()
                 where Convert.ToBoolean(row.Cells[ResourceStrings.GetString(24583)].Value)
                 select row).Count();
        string selected = count.ToString();
        this.countLabel.Text = selected + ResourceStrings.GetString(28262) + all;
        this.suppressCheckAllChange = true;
        this.selectAllCheckBox.Checked = false;
        this.suppressCheckAllChange = false;
        // The key that toggled the selected rows is followed by a cell click on the checkbox
        // column when the current cell is in it; this flag makes that click a no-op so the row is
        // not toggled back.
        this.skipNextCellClick = grid.CurrentCell != null && grid.CurrentCell.ColumnIndex == 0;
    }

    /// <summary>
    /// Sets every row to the box's state and writes the label without rescanning. With 5 rows,
    /// checking gives 5, the separator, then 5, and unchecking gives a resource prefix followed by
    /// 5.
    /// </summary>
    private void selectAllCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        if (this.suppressCheckAllChange)
        {
            return;
        }
        bool check = this.selectAllCheckBox.Checked;
        foreach (DataGridViewRow row in this.snippetsGrid.Rows)
        {
            this.snippetsGrid[0, row.Index].Value = check;
        }
        int all = this.snippetsGrid.Rows.Count;
        string allText = all.ToString();
        if (check)
        {
            this.countLabel.Text = allText + ResourceStrings.GetString(28260) + allText;
        }
        else
        {
            this.countLabel.Text = ResourceStrings.GetString(28258) + allText;
        }
    }

    /// <summary>
    /// Clearing CurrentCell leaves no row current when the form appears. Focus goes to pathTextBox
    /// with the caret placed after its text.
    /// </summary>
    private void SnippetExportForm_Shown(object sender, EventArgs e)
    {
        this.snippetsGrid.CurrentCell = null;
        this.pathTextBox.Focus();
        this.pathTextBox.SelectionStart = this.pathTextBox.Text.Length;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates and lays out the controls, with the grid and the split container inside
    /// BeginInit/EndInit and layout suspended until every property is set. Positions, sizes,
    /// anchors and fonts come from EmbeddedResourceReader, and names and texts come from
    /// ResourceStrings. okButton and cancelButton carry DialogResult values, so they close a modal
    /// form with that result, and okButton is also the AcceptButton. The grid handlers are wired
    /// here.
    /// </summary>
    private void InitializeComponent()
    {
        this.bottomPanel = new Panel();
        this.snippetsGrid = new DataGridView();
        this.splitContainer = new SplitContainer();
        this.snippetTextBox = new RichTextBox();
        this.separatorPanel = new Panel();
        this.descriptionTextBox = new TextBox();
        this.okButton = new Button();
        this.cancelButton = new Button();
        this.browseButton = new Button();
        this.pathLabel = new Label();
        this.pathTextBox = new TextBox();
        this.selectAllCheckBox = new CheckBox();
        this.selectedLabel = new Label();
        this.countLabel = new Label();
        ((ISupportInitialize)this.snippetsGrid).BeginInit();
        ((ISupportInitialize)this.splitContainer).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // bottomPanel
        // 
        this.bottomPanel.BackColor = Color.FromArgb(0, EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
        this.bottomPanel.Dock = DockStyle.Bottom;
        this.bottomPanel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(129));
        this.bottomPanel.Margin = new Padding(2);
        this.bottomPanel.Name = ResourceStrings.GetString(28257);
        this.bottomPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(102), 5);
        this.bottomPanel.TabIndex = EmbeddedResourceReader.GetIntValue(38);
        // 
        // snippetsGrid
        // 
        this.snippetsGrid.AllowUserToAddRows = false;
        this.snippetsGrid.AllowUserToDeleteRows = false;
        this.snippetsGrid.AllowUserToResizeColumns = false;
        this.snippetsGrid.AllowUserToResizeRows = false;
        this.snippetsGrid.BackgroundColor = Color.White;
        this.snippetsGrid.BorderStyle = BorderStyle.None;
        this.snippetsGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.snippetsGrid.Dock = DockStyle.Fill;
        this.snippetsGrid.Location = new Point(0, 0);
        this.snippetsGrid.Name = ResourceStrings.GetString(28264);
        this.snippetsGrid.ReadOnly = true;
        this.snippetsGrid.RowHeadersVisible = false;
        this.snippetsGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        this.snippetsGrid.Size = new Size(EmbeddedResourceReader.GetIntValue(130), EmbeddedResourceReader.GetIntValue(131));
        this.snippetsGrid.TabIndex = EmbeddedResourceReader.GetIntValue(132);
        this.snippetsGrid.CellClick += new DataGridViewCellEventHandler(this.snippetsGrid_CellClick);
        this.snippetsGrid.KeyUp += new KeyEventHandler(this.snippetsGrid_KeyUp);
        // 
        // splitContainer
        // 
        this.splitContainer.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
        this.splitContainer.BorderStyle = BorderStyle.FixedSingle;
        this.splitContainer.Location = new Point(EmbeddedResourceReader.GetIntValue(47), EmbeddedResourceReader.GetIntValue(133));
        this.splitContainer.Name = ResourceStrings.GetString(28316);
        // 
        // splitContainer.Panel1
        // 
        this.splitContainer.Panel1.Controls.Add(this.snippetsGrid);
        // 
        // splitContainer.Panel2
        // 
        this.splitContainer.Panel2.Controls.Add(this.snippetTextBox);
        this.splitContainer.Panel2.Controls.Add(this.separatorPanel);
        this.splitContainer.Panel2.Controls.Add(this.descriptionTextBox);
        this.splitContainer.Size = new Size(EmbeddedResourceReader.GetIntValue(64), EmbeddedResourceReader.GetIntValue(134));
        this.splitContainer.SplitterDistance = EmbeddedResourceReader.GetIntValue(135);
        this.splitContainer.TabIndex = EmbeddedResourceReader.GetIntValue(117);
        // 
        // snippetTextBox
        // 
        this.snippetTextBox.BorderStyle = BorderStyle.None;
        this.snippetTextBox.Dock = DockStyle.Fill;
        this.snippetTextBox.Location = new Point(0, 0);
        this.snippetTextBox.Name = ResourceStrings.GetString(28300);
        this.snippetTextBox.ReadOnly = true;
        this.snippetTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(136), EmbeddedResourceReader.GetIntValue(137));
        this.snippetTextBox.TabIndex = 0;
        this.snippetTextBox.Text = "";
        // 
        // separatorPanel
        // 
        this.separatorPanel.BackColor = Color.Black;
        this.separatorPanel.Dock = DockStyle.Bottom;
        this.separatorPanel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(137));
        this.separatorPanel.Name = ResourceStrings.GetString(28351);
        this.separatorPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(136), 1);
        this.separatorPanel.TabIndex = EmbeddedResourceReader.GetIntValue(138);
        // 
        // descriptionTextBox
        // 
        this.descriptionTextBox.BorderStyle = BorderStyle.None;
        this.descriptionTextBox.Dock = DockStyle.Bottom;
        this.descriptionTextBox.Location = new Point(0, EmbeddedResourceReader.GetIntValue(139));
        this.descriptionTextBox.Multiline = true;
        this.descriptionTextBox.Name = ResourceStrings.GetString(28326);
        this.descriptionTextBox.ReadOnly = true;
        this.descriptionTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(136), EmbeddedResourceReader.GetIntValue(71));
        this.descriptionTextBox.TabIndex = EmbeddedResourceReader.GetIntValue(86);
        // 
        // okButton
        // 
        this.okButton.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
        this.okButton.BackColor = SystemColors.Control;
        this.okButton.DialogResult = DialogResult.OK;
        this.okButton.FlatAppearance.BorderColor = Color.Black;
        this.okButton.Font = new Font(ResourceStrings.GetString(28368), EmbeddedResourceReader.GetFloatValue(0), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.okButton.ForeColor = SystemColors.ControlText;
        this.okButton.Location = new Point(EmbeddedResourceReader.GetIntValue(140), EmbeddedResourceReader.GetIntValue(141));
        this.okButton.Margin = new Padding(2);
        this.okButton.Name = ResourceStrings.GetString(28365);
        this.okButton.Size = new Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(63));
        this.okButton.TabIndex = EmbeddedResourceReader.GetIntValue(142);
        this.okButton.Text = ResourceStrings.GetString(28407);
        this.okButton.UseVisualStyleBackColor = false;
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
        this.cancelButton.BackColor = SystemColors.Control;
        this.cancelButton.DialogResult = DialogResult.Cancel;
        this.cancelButton.FlatAppearance.BorderColor = Color.Black;
        this.cancelButton.Font = new Font(ResourceStrings.GetString(28368), EmbeddedResourceReader.GetFloatValue(0), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.cancelButton.ForeColor = SystemColors.ControlText;
        this.cancelButton.Location = new Point(EmbeddedResourceReader.GetIntValue(143), EmbeddedResourceReader.GetIntValue(141));
        this.cancelButton.Margin = new Padding(2);
        this.cancelButton.Name = ResourceStrings.GetString(28402);
        this.cancelButton.Size = new Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(63));
        this.cancelButton.TabIndex = EmbeddedResourceReader.GetIntValue(144);
        this.cancelButton.Text = ResourceStrings.GetString(28408);
        this.cancelButton.UseVisualStyleBackColor = false;
        // 
        // browseButton
        // 
        this.browseButton.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(52);
        this.browseButton.BackColor = SystemColors.Control;
        this.browseButton.FlatAppearance.BorderColor = Color.Black;
        this.browseButton.Font = new Font(ResourceStrings.GetString(28368), EmbeddedResourceReader.GetFloatValue(0), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.browseButton.ForeColor = SystemColors.ControlText;
        this.browseButton.Location = new Point(EmbeddedResourceReader.GetIntValue(145), EmbeddedResourceReader.GetIntValue(80));
        this.browseButton.Margin = new Padding(2);
        this.browseButton.Name = ResourceStrings.GetString(28387);
        this.browseButton.Size = new Size(EmbeddedResourceReader.GetIntValue(146), EmbeddedResourceReader.GetIntValue(42));
        this.browseButton.TabIndex = EmbeddedResourceReader.GetIntValue(147);
        this.browseButton.Text = ResourceStrings.GetString(28393);
        this.browseButton.UseVisualStyleBackColor = false;
        this.browseButton.Click += new EventHandler(this.browseButton_Click);
        // 
        // pathLabel
        // 
        this.pathLabel.AutoSize = true;
        this.pathLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(52), EmbeddedResourceReader.GetIntValue(27));
        this.pathLabel.Name = ResourceStrings.GetString(28437);
        this.pathLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(148), EmbeddedResourceReader.GetIntValue(31));
        this.pathLabel.TabIndex = EmbeddedResourceReader.GetIntValue(149);
        this.pathLabel.Text = ResourceStrings.GetString(28444);
        // 
        // pathTextBox
        // 
        this.pathTextBox.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(31);
        this.pathTextBox.Location = new Point(EmbeddedResourceReader.GetIntValue(65), EmbeddedResourceReader.GetIntValue(47));
        this.pathTextBox.Name = ResourceStrings.GetString(28416);
        this.pathTextBox.ReadOnly = true;
        this.pathTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(150), EmbeddedResourceReader.GetIntValue(22));
        this.pathTextBox.TabIndex = EmbeddedResourceReader.GetIntValue(151);
        this.pathTextBox.Text = ResourceStrings.GetString(28468);
        // 
        // selectAllCheckBox
        // 
        this.selectAllCheckBox.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(44);
        this.selectAllCheckBox.AutoSize = true;
        this.selectAllCheckBox.Location = new Point(EmbeddedResourceReader.GetIntValue(43), EmbeddedResourceReader.GetIntValue(152));
        this.selectAllCheckBox.Name = ResourceStrings.GetString(28510);
        this.selectAllCheckBox.Size = new Size(EmbeddedResourceReader.GetIntValue(153), EmbeddedResourceReader.GetIntValue(76));
        this.selectAllCheckBox.TabIndex = EmbeddedResourceReader.GetIntValue(41);
        this.selectAllCheckBox.Text = ResourceStrings.GetString(28483);
        this.selectAllCheckBox.UseVisualStyleBackColor = true;
        this.selectAllCheckBox.CheckedChanged += new EventHandler(this.selectAllCheckBox_CheckedChanged);
        // 
        // selectedLabel
        // 
        this.selectedLabel.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(44);
        this.selectedLabel.AutoSize = true;
        this.selectedLabel.Font = new Font(ResourceStrings.GetString(28368), EmbeddedResourceReader.GetFloatValue(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.selectedLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(154), EmbeddedResourceReader.GetIntValue(155));
        this.selectedLabel.Name = ResourceStrings.GetString(28534);
        this.selectedLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(156), EmbeddedResourceReader.GetIntValue(30));
        this.selectedLabel.TabIndex = EmbeddedResourceReader.GetIntValue(157);
        this.selectedLabel.Text = ResourceStrings.GetString(28529);
        // 
        // countLabel
        // 
        this.countLabel.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(44);
        this.countLabel.AutoSize = true;
        this.countLabel.Font = new Font(ResourceStrings.GetString(28368), EmbeddedResourceReader.GetFloatValue(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.countLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(158), EmbeddedResourceReader.GetIntValue(155));
        this.countLabel.Name = ResourceStrings.GetString(28524);
        this.countLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(30));
        this.countLabel.TabIndex = EmbeddedResourceReader.GetIntValue(159);
        this.countLabel.Text = ResourceStrings.GetString(28549);
        // 
        // SnippetExportForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(EmbeddedResourceReader.GetIntValue(102), EmbeddedResourceReader.GetIntValue(103));
        this.Controls.Add(this.countLabel);
        this.Controls.Add(this.selectedLabel);
        this.Controls.Add(this.selectAllCheckBox);
        this.Controls.Add(this.pathTextBox);
        this.Controls.Add(this.pathLabel);
        this.Controls.Add(this.browseButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.splitContainer);
        this.Controls.Add(this.bottomPanel);
        this.MinimumSize = new Size(EmbeddedResourceReader.GetIntValue(160), EmbeddedResourceReader.GetIntValue(161));
        this.Name = ResourceStrings.GetString(28555);
        this.ShowIcon = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(28602);
        this.Shown += new EventHandler(this.SnippetExportForm_Shown);
        ((ISupportInitialize)this.snippetsGrid).EndInit();
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        this.splitContainer.Panel2.PerformLayout();
        ((ISupportInitialize)this.splitContainer).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
