/*
 * Reads snippets from a chosen XML file into a grid with a checkbox per row and shows each one
 * next to any stored snippet of the same name. BrowseButton_Click picks the file and calls
 * LoadSnippets. LoadSnippets fills a DataTable with the imported fields plus the matching stored
 * text and binds the grid and two text boxes to it. Cell clicks, a key release and the select-all
 * box toggle column 0 and rewrite the count label, with suppressSelectAll and skipNextCellClick
 * keeping the handlers apart. RowEnter shows the stored-snippet pane only for rows with stored
 * text, and GetSelectedSnippets returns the checked rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using SSMSToolsPackFeatures.SqlSnippet;

public class SnippetImportForm : Form
{
	/// <summary>
	/// Raised only around the handlers' own unchecking of selectAllCheckBox, so that change does
	/// not run SelectAllCheckBox_CheckedChanged and reset every row.
	/// </summary>
	private bool suppressSelectAll;

	/// <summary>
	/// Set by SnippetGrid_KeyUp and consumed by the next column-0 CellClick, which then does
	/// nothing.
	/// </summary>
	private bool skipNextCellClick;

	private IContainer components;

	private Panel bottomPanel;

	private DataGridView snippetGrid;

	private SplitContainer splitContainer;

	private Button okButton;

	private Button cancelButton;

	private Button browseButton;

	private Label fileLabel;

	private TextBox fileTextBox;

	private RichTextBox snippetTextBox;

	private CheckBox selectAllCheckBox;

	private Label selectedCaptionLabel;

	private Label selectedCountLabel;

	private RichTextBox existingSnippetTextBox;

	private Panel snippetPanel;

	private Label snippetLabel;

	private Panel existingSnippetPanel;

	private Label existingSnippetLabel;

	private Panel separatorPanel;

	/// <summary>
	/// Checking the box here runs SelectAllCheckBox_CheckedChanged while the grid is still empty,
	/// so the loop does nothing and the count label reads 0, the separator, then 0. The comparison
	/// pane starts hidden.
	/// </summary>
	public SnippetImportForm()
	{
		this.InitializeComponent();
		this.selectAllCheckBox.Checked = true;
		this.existingSnippetPanel.Visible = false;
	}

	/// <summary>
	/// Builds six columns in the order check flag, name, second flag, imported text, stored text
	/// and extra. The file path is taken from fileTextBox.Text.
	/// </summary>
	private void LoadSnippets(string fileName)
	{
		DataTable table = new DataTable();
		table.Columns.Add(ResourceStrings.GetString(24614), typeof(bool));
		table.Columns.Add(ResourceStrings.GetString(24609), typeof(string));
		table.Columns.Add(ResourceStrings.GetString(24668), typeof(bool));
		table.Columns.Add(ResourceStrings.GetString(24590), typeof(string));
		table.Columns.Add(ResourceStrings.GetString(24701), typeof(string));
		table.Columns.Add(ResourceStrings.GetString(24643), typeof(string));
		table.Columns[ResourceStrings.GetString(24614)].DefaultValue = true;
		table.Columns[ResourceStrings.GetString(24609)].DefaultValue = "";
		table.Columns[ResourceStrings.GetString(24668)].DefaultValue = true;
		table.Columns[ResourceStrings.GetString(24590)].DefaultValue = "";
		table.Columns[ResourceStrings.GetString(24701)].DefaultValue = "";
		table.Columns[ResourceStrings.GetString(24643)].DefaultValue = "";

		// Stored names are lower-cased so that matching ignores case. The name and text lists are
		// built separately from the same elements, so index i refers to the same stored snippet in
		// both only when every stored element has both children.
		IEnumerable<XElement> existingSnippets = XDocument.Parse(SqlSnippetSettings.GetInstance().SqlSnippets).Root.Elements(ResourceStrings.GetString(24724));
		List<string> existingNames = existingSnippets.Elements(ResourceStrings.GetString(24732)).Select(element => element.Value.ToLower()).ToList<string>();
		List<string> existingTexts = existingSnippets.Elements(ResourceStrings.GetString(24716)).Select(element => element.Value).ToList<string>();

		// A DOCTYPE in the file is ignored rather than processed, the null resolver fetches no
		// external resource, and whitespace-only nodes are dropped.
		XmlReaderSettings readerSettings = new XmlReaderSettings();
		readerSettings.DtdProcessing = DtdProcessing.Ignore;
		readerSettings.XmlResolver = null;
		readerSettings.IgnoreWhitespace = true;
		XDocument document;
		// A missing file or malformed XML throws out of this method before DataSource is replaced,
		// so the grid keeps the rows it already had.
		using (XmlReader reader = XmlReader.Create(this.fileTextBox.Text, readerSettings))
		{
			document = XDocument.Load(reader);
		}

		foreach (XElement snippet in document.Root.Elements(ResourceStrings.GetString(24724)))
		{
			string name = snippet.Element(ResourceStrings.GetString(24732)).Value;
			string text = snippet.Element(ResourceStrings.GetString(24716)).Value;
			// An empty text is replaced by a resource string, so a row never holds empty imported
			// text.
			if (text == "")
			{
				text = ResourceStrings.GetString(24752);
			}
			bool ignoreCase = bool.Parse(snippet.Element(ResourceStrings.GetString(24746)).Value);
			string extra = "";
			// This element is optional. When it is absent, the extra column gets "".
			XElement extraElement = snippet.Element(ResourceStrings.GetString(24792));
			if (extraElement != null)
			{
				extra = extraElement.Value;
			}
			// The match uses lower-cased names: an imported "Sel" matches a stored "SEL" at index
			// 2 and takes existingTexts[2]. When several stored names match, IndexOf takes the
			// first. With no match, the stored-text cell is left empty.
			int index = existingNames.IndexOf(name.ToLower());
			if (index >= 0)
			{
				table.Rows.Add(new object[] { true, name, ignoreCase, text, existingTexts[index], extra });
			}
			else
			{
				table.Rows.Add(new object[] { true, name, ignoreCase, text, "", extra });
			}
		}

		this.snippetGrid.DataSource = table;
		this.snippetGrid.Columns[ResourceStrings.GetString(24614)].HeaderText = ResourceStrings.GetString(24614);
		// These columns use Automatic sort mode, so a header click re-sorts the displayed view.
		// The table's own row order, which GetSelectedSnippets reads, does not change.
		this.snippetGrid.Columns[ResourceStrings.GetString(24614)].SortMode = DataGridViewColumnSortMode.Automatic;
		this.snippetGrid.Columns[ResourceStrings.GetString(24614)].Resizable = DataGridViewTriState.False;
		this.snippetGrid.Columns[ResourceStrings.GetString(24614)].Width = EmbeddedResourceReader.GetIntValue(68);
		this.snippetGrid.Columns[ResourceStrings.GetString(24609)].HeaderText = ResourceStrings.GetString(24830);
		this.snippetGrid.Columns[ResourceStrings.GetString(24609)].AutoSizeMode = (DataGridViewAutoSizeColumnMode)EmbeddedResourceReader.GetIntValue(30);
		this.snippetGrid.Columns[ResourceStrings.GetString(24609)].SortMode = DataGridViewColumnSortMode.Automatic;
		this.snippetGrid.Sort(this.snippetGrid.Columns[ResourceStrings.GetString(24609)], ListSortDirection.Ascending);
		this.snippetGrid.Columns[ResourceStrings.GetString(24668)].HeaderText = ResourceStrings.GetString(24807);
		this.snippetGrid.Columns[ResourceStrings.GetString(24668)].SortMode = DataGridViewColumnSortMode.Automatic;
		this.snippetGrid.Columns[ResourceStrings.GetString(24668)].Resizable = DataGridViewTriState.False;
		this.snippetGrid.Columns[ResourceStrings.GetString(24668)].Width = EmbeddedResourceReader.GetIntValue(71);
		this.snippetGrid.Columns[ResourceStrings.GetString(24590)].Visible = false;
		this.snippetGrid.Columns[ResourceStrings.GetString(24701)].Visible = false;
		this.snippetGrid.Columns[ResourceStrings.GetString(24643)].Visible = false;
		// Clearing matters here because LoadSnippets runs on every browse. Without it, a second
		// file would add a duplicate binding for the same property, which throws.
		this.snippetTextBox.DataBindings.Clear();
		this.snippetTextBox.DataBindings.Add(ResourceStrings.GetString(24821), table, ResourceStrings.GetString(24590));
		this.existingSnippetTextBox.DataBindings.Clear();
		this.existingSnippetTextBox.DataBindings.Add(ResourceStrings.GetString(24821), table, ResourceStrings.GetString(24701));
		int rowCount = table.Rows.Count;
		string total = rowCount.ToString();
		this.selectedCountLabel.Text = total + ResourceStrings.GetString(24823) + total;
	}

	/// <summary>
	/// Reads the DataTable behind the grid and keeps rows whose flag converts to true. Before any
	/// file is loaded DataSource is null, so this throws.
	/// </summary>
	internal IList<SettingEntry> GetSelectedSnippets()
	{
		return (from DataRow row in (this.snippetGrid.DataSource as DataTable).Rows
		where System.Convert.ToBoolean(row[ResourceStrings.GetString(25344)])
		select new SettingEntry(row[ResourceStrings.GetString(25355)].ToString(), row[ResourceStrings.GetString(25382)].ToString(), System.Convert.ToBoolean(row[ResourceStrings.GetString(25438)]), row[ResourceStrings.GetString(25413)].ToString(), default(DateTime?))).ToList<SettingEntry>();
	}

	/// <summary>
	/// Cancelling returns before LoadSnippets, which keeps the current file name and rows. Only one
	/// file can be picked.
	/// </summary>
	private void BrowseButton_Click(object sender, EventArgs e)
	{
		using (OpenFileDialog dialog = new OpenFileDialog())
		{
			dialog.Title = ResourceStrings.GetString(24803);
			dialog.Filter = ResourceStrings.GetString(24863);
			dialog.Multiselect = false;
			dialog.RestoreDirectory = false;
			if (dialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			this.fileTextBox.Text = dialog.FileName;
		}
		this.LoadSnippets(this.fileTextBox.Text);
	}

	/// <summary>
	/// For a data row in column 0, this flips the row's flag unless a key release has just done so.
	/// It then counts checked rows across the whole grid, so 2 of 6 shows 2, the separator, then 6,
	/// and it unchecks select-all without triggering its handler.
	/// </summary>
	private void SnippetGrid_CellClick(object sender, DataGridViewCellEventArgs e)
	{
		if (e.RowIndex >= 0 && e.ColumnIndex == 0)
		{
			if (this.skipNextCellClick)
			{
				this.skipNextCellClick = false;
			}
			else
			{
				DataGridView dataGridView = sender as DataGridView;
				dataGridView[0, e.RowIndex].Value = (System.Convert.ToBoolean(dataGridView[0, e.RowIndex].Value) == false);
				int count = this.snippetGrid.Rows.Count;
				string all = count.ToString();
				count = (from DataGridViewRow row in this.snippetGrid.Rows
				where System.Convert.ToBoolean(row.Cells[ResourceStrings.GetString(25471)].Value)
				select row).Count<DataGridViewRow>();
				string selected = count.ToString();
				this.selectedCountLabel.Text = selected + ResourceStrings.GetString(24891) + all;
				this.suppressSelectAll = true;
				this.selectAllCheckBox.Checked = false;
				this.suppressSelectAll = false;
			}
		}
	}

	/// <summary>
	/// Responds only to the key whose code equals EmbeddedResourceReader.GetIntValue(43). Every
	/// selected row is flipped independently, and the label is then rebuilt from a full rescan of
	/// the grid.
	/// </summary>
	private void SnippetGrid_KeyUp(object sender, KeyEventArgs e)
	{
		if ((int)e.KeyCode != EmbeddedResourceReader.GetIntValue(43))
		{
			return;
		}
		DataGridView dataGridView = sender as DataGridView;
		if (dataGridView.SelectedRows == null || dataGridView.SelectedRows.Count == 0)
		{
			return;
		}
		foreach (DataGridViewRow selectedRow in dataGridView.SelectedRows)
		{
			int rowIndex = selectedRow.Index;
			dataGridView[0, rowIndex].Value = (System.Convert.ToBoolean(dataGridView[0, rowIndex].Value) == false);
		}
		int count = this.snippetGrid.Rows.Count;
		string all = count.ToString();
		count = (from DataGridViewRow row in this.snippetGrid.Rows
		where System.Convert.ToBoolean(row.Cells[ResourceStrings.GetString(25446)].Value)
		select row).Count<DataGridViewRow>();
		string selected = count.ToString();
		this.selectedCountLabel.Text = selected + ResourceStrings.GetString(24889) + all;
		this.suppressSelectAll = true;
		this.selectAllCheckBox.Checked = false;
		this.suppressSelectAll = false;
		// Set last so that the next column-0 CellClick does not toggle the same rows a second
		// time; that click follows only when the current cell is in column 0.
		this.skipNextCellClick = dataGridView.CurrentCell != null && dataGridView.CurrentCell.ColumnIndex == 0;
	}

	/// <summary>
	/// Sets every row to the box's state without reading the old values. The label becomes total,
	/// separator, total when checked, or a resource prefix followed by the total when unchecked.
	/// </summary>
	private void SelectAllCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		if (this.suppressSelectAll)
		{
			return;
		}
		bool isChecked = this.selectAllCheckBox.Checked;
		foreach (DataGridViewRow row in this.snippetGrid.Rows)
		{
			this.snippetGrid[0, row.Index].Value = isChecked;
		}
		int count = this.snippetGrid.Rows.Count;
		string all = count.ToString();
		if (isChecked)
		{
			this.selectedCountLabel.Text = all + ResourceStrings.GetString(24871) + all;
		}
		else
		{
			this.selectedCountLabel.Text = ResourceStrings.GetString(24869) + all;
		}
	}

	/// <summary>
	/// No file is loaded yet, so focus goes to browseButton and no row is left current.
	/// </summary>
	private void SnippetImportForm_Shown(object sender, EventArgs e)
	{
		this.snippetGrid.CurrentCell = null;
		this.browseButton.Focus();
	}

	/// <summary>
	/// Recomputed each time a row becomes current, so the pane follows both mouse and keyboard
	/// navigation.
	/// </summary>
	private void SnippetGrid_RowEnter(object sender, DataGridViewCellEventArgs e)
	{
		// The existing-snippet pane is hidden when this row's cell holds no text (LoadSnippets
		// stores "" for a snippet with no existing counterpart).
		if (string.IsNullOrEmpty((sender as DataGridView)[ResourceStrings.GetString(24864), e.RowIndex].Value as string))
		{
			this.existingSnippetPanel.Visible = false;
		}
		else
		{
			this.existingSnippetPanel.Visible = true;
		}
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
	/// Unlike existingSnippetTextBox, snippetTextBox is not read-only and has an EditorContextMenu.
	/// existingSnippetPanel docks at the bottom of Panel2 while snippetPanel fills the rest, so
	/// hiding the panel gives the imported text the whole pane. The CellClick, RowEnter and KeyUp
	/// handlers are wired here, and the Ok and Cancel buttons close a modal form through their
	/// DialogResult values.
	/// </summary>
	private void InitializeComponent()
	{
		this.bottomPanel = new Panel();
		this.snippetGrid = new DataGridView();
		this.splitContainer = new SplitContainer();
		this.snippetPanel = new Panel();
		this.snippetTextBox = new RichTextBox();
		this.snippetTextBox.ContextMenuStrip = new EditorContextMenu();
		this.snippetLabel = new Label();
		this.existingSnippetPanel = new Panel();
		this.existingSnippetTextBox = new RichTextBox();
		this.separatorPanel = new Panel();
		this.existingSnippetLabel = new Label();
		this.okButton = new Button();
		this.cancelButton = new Button();
		this.browseButton = new Button();
		this.fileLabel = new Label();
		this.fileTextBox = new TextBox();
		this.selectAllCheckBox = new CheckBox();
		this.selectedCaptionLabel = new Label();
		this.selectedCountLabel = new Label();
		((ISupportInitialize)this.snippetGrid).BeginInit();
		((ISupportInitialize)this.splitContainer).BeginInit();
		this.splitContainer.Panel1.SuspendLayout();
		this.splitContainer.Panel2.SuspendLayout();
		this.splitContainer.SuspendLayout();
		this.snippetPanel.SuspendLayout();
		this.existingSnippetPanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// bottomPanel
		// 
		this.bottomPanel.BackColor = Color.FromArgb(0, EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
		this.bottomPanel.Dock = DockStyle.Bottom;
		this.bottomPanel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(129));
		this.bottomPanel.Margin = new Padding(2);
		this.bottomPanel.Name = ResourceStrings.GetString(24923);
		this.bottomPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(102), 5);
		this.bottomPanel.TabIndex = EmbeddedResourceReader.GetIntValue(38);
		// 
		// snippetGrid
		// 
		this.snippetGrid.AllowUserToAddRows = false;
		this.snippetGrid.AllowUserToDeleteRows = false;
		this.snippetGrid.AllowUserToResizeColumns = false;
		this.snippetGrid.AllowUserToResizeRows = false;
		this.snippetGrid.BackgroundColor = Color.White;
		this.snippetGrid.BorderStyle = BorderStyle.None;
		this.snippetGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
		this.snippetGrid.Dock = DockStyle.Fill;
		this.snippetGrid.Location = new Point(0, 0);
		this.snippetGrid.Name = ResourceStrings.GetString(24898);
		this.snippetGrid.ReadOnly = true;
		this.snippetGrid.RowHeadersVisible = false;
		this.snippetGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		this.snippetGrid.Size = new Size(EmbeddedResourceReader.GetIntValue(162), EmbeddedResourceReader.GetIntValue(131));
		this.snippetGrid.TabIndex = EmbeddedResourceReader.GetIntValue(132);
		this.snippetGrid.CellClick += new DataGridViewCellEventHandler(this.SnippetGrid_CellClick);
		this.snippetGrid.RowEnter += new DataGridViewCellEventHandler(this.SnippetGrid_RowEnter);
		this.snippetGrid.KeyUp += new KeyEventHandler(this.SnippetGrid_KeyUp);
		// 
		// splitContainer
		// 
		this.splitContainer.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(27);
		this.splitContainer.BorderStyle = BorderStyle.FixedSingle;
		this.splitContainer.Location = new Point(EmbeddedResourceReader.GetIntValue(47), EmbeddedResourceReader.GetIntValue(133));
		this.splitContainer.Name = ResourceStrings.GetString(24950);
		this.splitContainer.Panel1.Controls.Add(this.snippetGrid);
		this.splitContainer.Panel2.Controls.Add(this.snippetPanel);
		this.splitContainer.Panel2.Controls.Add(this.existingSnippetPanel);
		this.splitContainer.Size = new Size(EmbeddedResourceReader.GetIntValue(64), EmbeddedResourceReader.GetIntValue(134));
		this.splitContainer.SplitterDistance = EmbeddedResourceReader.GetIntValue(163);
		this.splitContainer.TabIndex = EmbeddedResourceReader.GetIntValue(117);
		// 
		// snippetPanel
		// 
		this.snippetPanel.Controls.Add(this.snippetTextBox);
		this.snippetPanel.Controls.Add(this.snippetLabel);
		this.snippetPanel.Dock = DockStyle.Fill;
		this.snippetPanel.Location = new Point(0, 0);
		this.snippetPanel.Name = ResourceStrings.GetString(24934);
		this.snippetPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(164), EmbeddedResourceReader.GetIntValue(20));
		this.snippetPanel.TabIndex = EmbeddedResourceReader.GetIntValue(165);
		// 
		// snippetTextBox
		// 
		this.snippetTextBox.BorderStyle = BorderStyle.None;
		this.snippetTextBox.Dock = DockStyle.Fill;
		this.snippetTextBox.Location = new Point(0, EmbeddedResourceReader.GetIntValue(22));
		this.snippetTextBox.Name = ResourceStrings.GetString(24929);
		this.snippetTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(164), EmbeddedResourceReader.GetIntValue(166));
		this.snippetTextBox.TabIndex = 0;
		this.snippetTextBox.Text = "";
		// 
		// snippetLabel
		// 
		this.snippetLabel.Dock = DockStyle.Top;
		this.snippetLabel.Location = new Point(0, 0);
		this.snippetLabel.Name = ResourceStrings.GetString(24985);
		this.snippetLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(164), EmbeddedResourceReader.GetIntValue(22));
		this.snippetLabel.TabIndex = EmbeddedResourceReader.GetIntValue(167);
		this.snippetLabel.Text = ResourceStrings.GetString(24960);
		this.snippetLabel.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(30);
		// 
		// existingSnippetPanel
		// 
		this.existingSnippetPanel.Controls.Add(this.existingSnippetTextBox);
		this.existingSnippetPanel.Controls.Add(this.existingSnippetLabel);
		this.existingSnippetPanel.Controls.Add(this.separatorPanel);
		this.existingSnippetPanel.Dock = DockStyle.Bottom;
		this.existingSnippetPanel.Location = new Point(0, EmbeddedResourceReader.GetIntValue(20));
		this.existingSnippetPanel.Name = ResourceStrings.GetString(25022);
		this.existingSnippetPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(164), EmbeddedResourceReader.GetIntValue(168));
		this.existingSnippetPanel.TabIndex = EmbeddedResourceReader.GetIntValue(169);
		// 
		// existingSnippetTextBox
		// 
		this.existingSnippetTextBox.BackColor = SystemColors.Window;
		this.existingSnippetTextBox.BorderStyle = BorderStyle.None;
		this.existingSnippetTextBox.Dock = DockStyle.Fill;
		this.existingSnippetTextBox.Location = new Point(0, EmbeddedResourceReader.GetIntValue(56));
		this.existingSnippetTextBox.Name = ResourceStrings.GetString(25005);
		this.existingSnippetTextBox.ReadOnly = true;
		this.existingSnippetTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(164), EmbeddedResourceReader.GetIntValue(170));
		this.existingSnippetTextBox.TabIndex = 1;
		this.existingSnippetTextBox.Text = "";
		// 
		// separatorPanel
		// 
		this.separatorPanel.BackColor = Color.Black;
		this.separatorPanel.Dock = DockStyle.Top;
		this.separatorPanel.Location = new Point(0, 0);
		this.separatorPanel.Name = ResourceStrings.GetString(25028);
		this.separatorPanel.Size = new Size(EmbeddedResourceReader.GetIntValue(164), 1);
		this.separatorPanel.TabIndex = EmbeddedResourceReader.GetIntValue(169);
		// 
		// existingSnippetLabel
		// 
		this.existingSnippetLabel.Dock = DockStyle.Top;
		this.existingSnippetLabel.Location = new Point(0, 1);
		this.existingSnippetLabel.Name = ResourceStrings.GetString(25039);
		this.existingSnippetLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(164), EmbeddedResourceReader.GetIntValue(22));
		this.existingSnippetLabel.TabIndex = EmbeddedResourceReader.GetIntValue(167);
		this.existingSnippetLabel.Text = ResourceStrings.GetString(25078);
		this.existingSnippetLabel.TextAlign = (ContentAlignment)EmbeddedResourceReader.GetIntValue(30);
		// 
		// okButton
		// 
		this.okButton.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
		this.okButton.BackColor = SystemColors.Control;
		this.okButton.DialogResult = DialogResult.OK;
		this.okButton.FlatAppearance.BorderColor = Color.Black;
		this.okButton.Font = new Font(ResourceStrings.GetString(25088), EmbeddedResourceReader.GetFloatValue(0), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
		this.okButton.ForeColor = SystemColors.ControlText;
		this.okButton.Location = new Point(EmbeddedResourceReader.GetIntValue(140), EmbeddedResourceReader.GetIntValue(141));
		this.okButton.Margin = new Padding(2);
		this.okButton.Name = ResourceStrings.GetString(25149);
		this.okButton.Size = new Size(EmbeddedResourceReader.GetIntValue(58), 24);
		this.okButton.TabIndex = EmbeddedResourceReader.GetIntValue(142);
		this.okButton.Text = ResourceStrings.GetString(25127);
		this.okButton.UseVisualStyleBackColor = false;
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = (AnchorStyles)EmbeddedResourceReader.GetIntValue(35);
		this.cancelButton.BackColor = SystemColors.Control;
		this.cancelButton.DialogResult = DialogResult.Cancel;
		this.cancelButton.FlatAppearance.BorderColor = Color.Black;
		this.cancelButton.Font = new Font(ResourceStrings.GetString(25088), EmbeddedResourceReader.GetFloatValue(0), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
		this.cancelButton.ForeColor = SystemColors.ControlText;
		this.cancelButton.Location = new Point(EmbeddedResourceReader.GetIntValue(143), EmbeddedResourceReader.GetIntValue(141));
		this.cancelButton.Margin = new Padding(2);
		this.cancelButton.Name = ResourceStrings.GetString(25122);
		this.cancelButton.Size = new Size(EmbeddedResourceReader.GetIntValue(58), 24);
		this.cancelButton.TabIndex = EmbeddedResourceReader.GetIntValue(144);
		this.cancelButton.Text = ResourceStrings.GetString(25128);
		this.cancelButton.UseVisualStyleBackColor = false;
		// 
		// browseButton
		// 
		this.browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		this.browseButton.BackColor = SystemColors.Control;
		this.browseButton.FlatAppearance.BorderColor = Color.Black;
		this.browseButton.Font = new Font(ResourceStrings.GetString(25088), EmbeddedResourceReader.GetFloatValue(0), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
		this.browseButton.ForeColor = SystemColors.ControlText;
		this.browseButton.Location = new Point(EmbeddedResourceReader.GetIntValue(171), EmbeddedResourceReader.GetIntValue(80));
		this.browseButton.Margin = new Padding(2);
		this.browseButton.Name = ResourceStrings.GetString(25171);
		this.browseButton.Size = new Size(EmbeddedResourceReader.GetIntValue(146), EmbeddedResourceReader.GetIntValue(42));
		this.browseButton.TabIndex = EmbeddedResourceReader.GetIntValue(147);
		this.browseButton.Text = ResourceStrings.GetString(25177);
		this.browseButton.UseVisualStyleBackColor = false;
		this.browseButton.Click += new EventHandler(this.BrowseButton_Click);
		// 
		// fileLabel
		// 
		this.fileLabel.AutoSize = true;
		this.fileLabel.Location = new Point(9, EmbeddedResourceReader.GetIntValue(27));
		this.fileLabel.Name = ResourceStrings.GetString(25157);
		this.fileLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(172), 13);
		this.fileLabel.TabIndex = EmbeddedResourceReader.GetIntValue(149);
		this.fileLabel.Text = ResourceStrings.GetString(25164);
		// 
		// fileTextBox
		// 
		this.fileTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this.fileTextBox.Location = new Point(EmbeddedResourceReader.GetIntValue(62), EmbeddedResourceReader.GetIntValue(47));
		this.fileTextBox.Name = ResourceStrings.GetString(25200);
		this.fileTextBox.ReadOnly = true;
		this.fileTextBox.Size = new Size(EmbeddedResourceReader.GetIntValue(173), EmbeddedResourceReader.GetIntValue(22));
		this.fileTextBox.TabIndex = EmbeddedResourceReader.GetIntValue(151);
		this.fileTextBox.Text = ResourceStrings.GetString(25188);
		// 
		// selectAllCheckBox
		// 
		this.selectAllCheckBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.selectAllCheckBox.AutoSize = true;
		this.selectAllCheckBox.Location = new Point(EmbeddedResourceReader.GetIntValue(43), EmbeddedResourceReader.GetIntValue(141));
		this.selectAllCheckBox.Name = ResourceStrings.GetString(25219);
		this.selectAllCheckBox.Size = new Size(EmbeddedResourceReader.GetIntValue(55), EmbeddedResourceReader.GetIntValue(76));
		this.selectAllCheckBox.TabIndex = EmbeddedResourceReader.GetIntValue(41);
		this.selectAllCheckBox.Text = ResourceStrings.GetString(25268);
		this.selectAllCheckBox.UseVisualStyleBackColor = true;
		this.selectAllCheckBox.CheckedChanged += new EventHandler(this.SelectAllCheckBox_CheckedChanged);
		// 
		// selectedCaptionLabel
		// 
		this.selectedCaptionLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.selectedCaptionLabel.AutoSize = true;
		this.selectedCaptionLabel.Font = new Font(ResourceStrings.GetString(25088), EmbeddedResourceReader.GetFloatValue(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
		this.selectedCaptionLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(154), EmbeddedResourceReader.GetIntValue(155));
		this.selectedCaptionLabel.Name = ResourceStrings.GetString(25248);
		this.selectedCaptionLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(156), EmbeddedResourceReader.GetIntValue(30));
		this.selectedCaptionLabel.TabIndex = EmbeddedResourceReader.GetIntValue(157);
		this.selectedCaptionLabel.Text = ResourceStrings.GetString(25259);
		// 
		// selectedCountLabel
		// 
		this.selectedCountLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.selectedCountLabel.AutoSize = true;
		this.selectedCountLabel.Font = new Font(ResourceStrings.GetString(25088), EmbeddedResourceReader.GetFloatValue(9), FontStyle.Regular, GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
		this.selectedCountLabel.Location = new Point(EmbeddedResourceReader.GetIntValue(158), EmbeddedResourceReader.GetIntValue(155));
		this.selectedCountLabel.Name = ResourceStrings.GetString(25286);
		this.selectedCountLabel.Size = new Size(EmbeddedResourceReader.GetIntValue(58), EmbeddedResourceReader.GetIntValue(30));
		this.selectedCountLabel.TabIndex = EmbeddedResourceReader.GetIntValue(159);
		this.selectedCountLabel.Text = ResourceStrings.GetString(25343);
		// 
		// SnippetImportForm
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleDimensions = new SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.ClientSize = new Size(EmbeddedResourceReader.GetIntValue(102), EmbeddedResourceReader.GetIntValue(103));
		this.Controls.Add(this.selectedCountLabel);
		this.Controls.Add(this.selectedCaptionLabel);
		this.Controls.Add(this.selectAllCheckBox);
		this.Controls.Add(this.fileTextBox);
		this.Controls.Add(this.fileLabel);
		this.Controls.Add(this.browseButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.splitContainer);
		this.Controls.Add(this.bottomPanel);
		this.MinimumSize = new Size(EmbeddedResourceReader.GetIntValue(160), EmbeddedResourceReader.GetIntValue(161));
		this.Name = ResourceStrings.GetString(25317);
		this.ShowIcon = false;
		this.StartPosition = FormStartPosition.CenterScreen;
		this.Text = ResourceStrings.GetString(25364);
		this.Shown += new EventHandler(this.SnippetImportForm_Shown);
		((ISupportInitialize)this.snippetGrid).EndInit();
		this.splitContainer.Panel1.ResumeLayout(false);
		this.splitContainer.Panel2.ResumeLayout(false);
		((ISupportInitialize)this.splitContainer).EndInit();
		this.splitContainer.ResumeLayout(false);
		this.snippetPanel.ResumeLayout(false);
		this.existingSnippetPanel.ResumeLayout(false);
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
