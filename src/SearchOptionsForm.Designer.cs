using System.Drawing;
using System.Windows.Forms;

partial class SearchOptionsForm
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">
    /// true if managed resources should be disposed; otherwise, false.
    /// </param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        DataGridViewCellStyle databasesColumnHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle databasesCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle databasesRowHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle objectsColumnHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle objectsCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle objectsRowHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle detailColumnHeaderStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle detailCellStyle = new DataGridViewCellStyle();
        DataGridViewCellStyle detailRowHeaderStyle = new DataGridViewCellStyle();
        this.bottomPanel = new System.Windows.Forms.Panel();
        this.searchButton = new System.Windows.Forms.Button();
        this.textBoxSearch = new System.Windows.Forms.TextBox();
        this.comboBoxComparisonMode = new System.Windows.Forms.ComboBox();
        this.checkBoxWholeWord = new System.Windows.Forms.CheckBox();
        this.buttonLoad = new System.Windows.Forms.Button();
        this.searchOptionsPanel = new System.Windows.Forms.Panel();
        this.databasesFrame = new System.Windows.Forms.Panel();
        this.checkBoxAll = new System.Windows.Forms.CheckBox();
        this.dataGridViewByDB = new System.Windows.Forms.DataGridView();
        this.labelSearchInDatabases = new System.Windows.Forms.Label();
        this.buttonSaveSearch = new System.Windows.Forms.Button();
        this.buttonLoadSearch = new System.Windows.Forms.Button();
        this.comboBoxSavedSearches = new System.Windows.Forms.ComboBox();
        this.checkBoxAllTypes = new System.Windows.Forms.CheckBox();
        this.checkBoxViews = new System.Windows.Forms.CheckBox();
        this.checkBoxStoredProcedures = new System.Windows.Forms.CheckBox();
        this.checkBoxFunctions = new System.Windows.Forms.CheckBox();
        this.checkBoxTriggers = new System.Windows.Forms.CheckBox();
        this.checkBoxIndexes = new System.Windows.Forms.CheckBox();
        this.checkBoxTables = new System.Windows.Forms.CheckBox();
        this.labelObjectTypes = new System.Windows.Forms.Label();
        this.objectsFrame = new System.Windows.Forms.Panel();
        this.secondGrid = new System.Windows.Forms.SplitContainer();
        this.checkBoxAllObjects = new System.Windows.Forms.CheckBox();
        this.dataGridViewByObject = new System.Windows.Forms.DataGridView();
        this.dataGridViewByDetail = new System.Windows.Forms.DataGridView();
        this.checkBoxRegex = new System.Windows.Forms.CheckBox();
        this.searchOptionsPanel.SuspendLayout();
        this.databasesFrame.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewByDB)).BeginInit();
        this.objectsFrame.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.secondGrid)).BeginInit();
        this.secondGrid.Panel1.SuspendLayout();
        this.secondGrid.Panel2.SuspendLayout();
        this.secondGrid.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewByObject)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewByDetail)).BeginInit();
        this.SuspendLayout();
        // 
        // bottomPanel
        // 
        this.bottomPanel.BackColor = System.Drawing.Color.FromArgb(0, EmbeddedResourceReader.GetIntValue(127), EmbeddedResourceReader.GetIntValue(128));
        this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.bottomPanel.Location = new System.Drawing.Point(0, EmbeddedResourceReader.GetIntValue(358));
        this.bottomPanel.Margin = new System.Windows.Forms.Padding(2);
        this.bottomPanel.Name = ResourceStrings.GetString(65514);
        this.bottomPanel.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(359), 5);
        this.bottomPanel.TabIndex = EmbeddedResourceReader.GetIntValue(38);
        // 
        // searchButton
        // 
        this.searchButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.searchButton.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(360), EmbeddedResourceReader.GetIntValue(80));
        this.searchButton.Name = ResourceStrings.GetString(61461);
        this.searchButton.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(89), EmbeddedResourceReader.GetIntValue(68));
        this.searchButton.TabIndex = 1;
        this.searchButton.Text = ResourceStrings.GetString(61447);
        this.searchButton.UseVisualStyleBackColor = true;
        // 
        // textBoxSearch
        // 
        this.textBoxSearch.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(47), EmbeddedResourceReader.GetIntValue(47));
        this.textBoxSearch.Name = ResourceStrings.GetString(61451);
        this.textBoxSearch.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(361), EmbeddedResourceReader.GetIntValue(22));
        this.textBoxSearch.TabIndex = 0;
        // 
        // comboBoxComparisonMode
        // 
        this.comboBoxComparisonMode.BackColor = System.Drawing.Color.White;
        this.comboBoxComparisonMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxComparisonMode.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        this.comboBoxComparisonMode.FormattingEnabled = true;
        this.comboBoxComparisonMode.Items.AddRange(new object[] {
        ResourceStrings.GetString(61526),
        ResourceStrings.GetString(61521),
        ResourceStrings.GetString(61509),
        ResourceStrings.GetString(61515)});
        this.comboBoxComparisonMode.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(362), EmbeddedResourceReader.GetIntValue(268));
        this.comboBoxComparisonMode.Margin = new System.Windows.Forms.Padding(2);
        this.comboBoxComparisonMode.Name = ResourceStrings.GetString(61552);
        this.comboBoxComparisonMode.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(93), EmbeddedResourceReader.GetIntValue(56));
        this.comboBoxComparisonMode.TabIndex = 2;
        // 
        // checkBoxWholeWord
        // 
        this.checkBoxWholeWord.AutoSize = true;
        this.checkBoxWholeWord.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(47), 8);
        this.checkBoxWholeWord.Name = ResourceStrings.GetString(61538);
        this.checkBoxWholeWord.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(363), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxWholeWord.TabIndex = 5;
        this.checkBoxWholeWord.Text = ResourceStrings.GetString(61587);
        this.checkBoxWholeWord.UseVisualStyleBackColor = true;
        this.checkBoxWholeWord.CheckedChanged += new System.EventHandler(this.CheckBoxWholeWord_CheckedChanged);
        // 
        // buttonLoad
        // 
        this.buttonLoad.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(80), EmbeddedResourceReader.GetIntValue(268));
        this.buttonLoad.Name = ResourceStrings.GetString(61571);
        this.buttonLoad.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(364), EmbeddedResourceReader.GetIntValue(87));
        this.buttonLoad.TabIndex = 4;
        this.buttonLoad.Text = ResourceStrings.GetString(61616);
        this.buttonLoad.UseVisualStyleBackColor = true;
        this.buttonLoad.Click += new System.EventHandler(this.ButtonLoad_Click);
        // 
        // searchOptionsPanel
        // 
        this.searchOptionsPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.searchOptionsPanel.Controls.Add(this.databasesFrame);
        this.searchOptionsPanel.Controls.Add(this.labelSearchInDatabases);
        this.searchOptionsPanel.Controls.Add(this.buttonSaveSearch);
        this.searchOptionsPanel.Controls.Add(this.buttonLoadSearch);
        this.searchOptionsPanel.Controls.Add(this.comboBoxSavedSearches);
        this.searchOptionsPanel.Controls.Add(this.checkBoxWholeWord);
        this.searchOptionsPanel.Controls.Add(this.checkBoxAllTypes);
        this.searchOptionsPanel.Controls.Add(this.checkBoxViews);
        this.searchOptionsPanel.Controls.Add(this.checkBoxStoredProcedures);
        this.searchOptionsPanel.Controls.Add(this.checkBoxFunctions);
        this.searchOptionsPanel.Controls.Add(this.checkBoxTriggers);
        this.searchOptionsPanel.Controls.Add(this.checkBoxIndexes);
        this.searchOptionsPanel.Controls.Add(this.checkBoxTables);
        this.searchOptionsPanel.Controls.Add(this.labelObjectTypes);
        this.searchOptionsPanel.Controls.Add(this.objectsFrame);
        this.searchOptionsPanel.Location = new System.Drawing.Point(0, EmbeddedResourceReader.GetIntValue(58));
        this.searchOptionsPanel.Name = ResourceStrings.GetString(61610);
        this.searchOptionsPanel.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(359), EmbeddedResourceReader.GetIntValue(365));
        this.searchOptionsPanel.TabIndex = EmbeddedResourceReader.GetIntValue(151);
        // 
        // databasesFrame
        // 
        this.databasesFrame.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.databasesFrame.BackColor = System.Drawing.SystemColors.Control;
        this.databasesFrame.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.databasesFrame.Controls.Add(this.checkBoxAll);
        this.databasesFrame.Controls.Add(this.dataGridViewByDB);
        this.databasesFrame.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(47), EmbeddedResourceReader.GetIntValue(172));
        this.databasesFrame.Name = ResourceStrings.GetString(61648);
        this.databasesFrame.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(212), EmbeddedResourceReader.GetIntValue(316));
        this.databasesFrame.TabIndex = EmbeddedResourceReader.GetIntValue(220);
        // 
        // checkBoxAll
        // 
        this.checkBoxAll.AutoSize = true;
        this.checkBoxAll.Checked = true;
        this.checkBoxAll.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxAll.Location = new System.Drawing.Point(8, 6);
        this.checkBoxAll.Name = ResourceStrings.GetString(61645);
        this.checkBoxAll.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.checkBoxAll.Size = new System.Drawing.Size(15, EmbeddedResourceReader.GetIntValue(50));
        this.checkBoxAll.TabIndex = EmbeddedResourceReader.GetIntValue(50);
        this.checkBoxAll.UseVisualStyleBackColor = true;
        this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
        // 
        // dataGridViewByDB
        // 
        this.dataGridViewByDB.AllowUserToAddRows = false;
        this.dataGridViewByDB.AllowUserToDeleteRows = false;
        this.dataGridViewByDB.AllowUserToResizeRows = false;
        this.dataGridViewByDB.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.dataGridViewByDB.BackgroundColor = System.Drawing.Color.White;
        this.dataGridViewByDB.BorderStyle = System.Windows.Forms.BorderStyle.None;
        databasesColumnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        databasesColumnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        databasesColumnHeaderStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        databasesColumnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        databasesColumnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        databasesColumnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        databasesColumnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewByDB.ColumnHeadersDefaultCellStyle = databasesColumnHeaderStyle;
        this.dataGridViewByDB.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        databasesCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        databasesCellStyle.BackColor = System.Drawing.SystemColors.Window;
        databasesCellStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        databasesCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        databasesCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        databasesCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        databasesCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewByDB.DefaultCellStyle = databasesCellStyle;
        this.dataGridViewByDB.Location = new System.Drawing.Point(0, 0);
        this.dataGridViewByDB.MultiSelect = false;
        this.dataGridViewByDB.Name = ResourceStrings.GetString(61693);
        this.dataGridViewByDB.ReadOnly = true;
        databasesRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        databasesRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        databasesRowHeaderStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        databasesRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        databasesRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        databasesRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        databasesRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewByDB.RowHeadersDefaultCellStyle = databasesRowHeaderStyle;
        this.dataGridViewByDB.RowHeadersVisible = false;
        this.dataGridViewByDB.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridViewByDB.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(366), EmbeddedResourceReader.GetIntValue(331));
        this.dataGridViewByDB.StandardTab = true;
        this.dataGridViewByDB.TabIndex = 16;
        this.dataGridViewByDB.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewByDB_CellClick);
        this.dataGridViewByDB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewByDB_KeyDown);
        // 
        // labelSearchInDatabases
        // 
        this.labelSearchInDatabases.AutoSize = true;
        this.labelSearchInDatabases.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(367), EmbeddedResourceReader.GetIntValue(52));
        this.labelSearchInDatabases.Name = ResourceStrings.GetString(61678);
        this.labelSearchInDatabases.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(110), EmbeddedResourceReader.GetIntValue(31));
        this.labelSearchInDatabases.TabIndex = EmbeddedResourceReader.GetIntValue(333);
        this.labelSearchInDatabases.Text = ResourceStrings.GetString(61673);
        // 
        // buttonSaveSearch
        // 
        this.buttonSaveSearch.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedResourceReader.GetIntValue(52);
        this.buttonSaveSearch.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(368), EmbeddedResourceReader.GetIntValue(232));
        this.buttonSaveSearch.Name = ResourceStrings.GetString(61743);
        this.buttonSaveSearch.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(71), EmbeddedResourceReader.GetIntValue(87));
        this.buttonSaveSearch.TabIndex = 15;
        this.buttonSaveSearch.Text = ResourceStrings.GetString(61787);
        this.buttonSaveSearch.UseVisualStyleBackColor = true;
        this.buttonSaveSearch.Click += new System.EventHandler(this.ButtonSaveSearch_Click);
        // 
        // buttonLoadSearch
        // 
        this.buttonLoadSearch.Anchor = (System.Windows.Forms.AnchorStyles)EmbeddedResourceReader.GetIntValue(52);
        this.buttonLoadSearch.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(369), EmbeddedResourceReader.GetIntValue(232));
        this.buttonLoadSearch.Name = ResourceStrings.GetString(61764);
        this.buttonLoadSearch.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(71), EmbeddedResourceReader.GetIntValue(87));
        this.buttonLoadSearch.TabIndex = EmbeddedResourceReader.GetIntValue(50);
        this.buttonLoadSearch.Text = ResourceStrings.GetString(61808);
        this.buttonLoadSearch.UseVisualStyleBackColor = true;
        this.buttonLoadSearch.Click += new System.EventHandler(this.ButtonLoadSearch_Click);
        // 
        // comboBoxSavedSearches
        // 
        this.comboBoxSavedSearches.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.comboBoxSavedSearches.FormattingEnabled = true;
        this.comboBoxSavedSearches.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(129), EmbeddedResourceReader.GetIntValue(82));
        this.comboBoxSavedSearches.Name = ResourceStrings.GetString(61821);
        this.comboBoxSavedSearches.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(308), EmbeddedResourceReader.GetIntValue(56));
        this.comboBoxSavedSearches.TabIndex = 13;
        // 
        // checkBoxAllTypes
        // 
        this.checkBoxAllTypes.AutoSize = true;
        this.checkBoxAllTypes.Checked = true;
        this.checkBoxAllTypes.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxAllTypes.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(203), EmbeddedResourceReader.GetIntValue(176));
        this.checkBoxAllTypes.Name = ResourceStrings.GetString(61805);
        this.checkBoxAllTypes.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(179), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxAllTypes.TabIndex = 6;
        this.checkBoxAllTypes.Text = ResourceStrings.GetString(61855);
        this.checkBoxAllTypes.UseVisualStyleBackColor = true;
        this.checkBoxAllTypes.CheckedChanged += new System.EventHandler(this.CheckBoxAllTypes_CheckedChanged);
        // 
        // checkBoxViews
        // 
        this.checkBoxViews.AutoSize = true;
        this.checkBoxViews.Checked = true;
        this.checkBoxViews.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxViews.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(370), 8);
        this.checkBoxViews.Name = ResourceStrings.GetString(61851);
        this.checkBoxViews.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(69), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxViews.TabIndex = EmbeddedResourceReader.GetIntValue(52);
        this.checkBoxViews.Text = ResourceStrings.GetString(61838);
        this.checkBoxViews.UseVisualStyleBackColor = true;
        this.checkBoxViews.CheckedChanged += new System.EventHandler(this.CheckBoxViews_CheckedChanged);
        // 
        // checkBoxStoredProcedures
        // 
        this.checkBoxStoredProcedures.AutoSize = true;
        this.checkBoxStoredProcedures.Checked = true;
        this.checkBoxStoredProcedures.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxStoredProcedures.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(371), 8);
        this.checkBoxStoredProcedures.Name = ResourceStrings.GetString(61878);
        this.checkBoxStoredProcedures.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(372), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxStoredProcedures.TabIndex = EmbeddedResourceReader.GetIntValue(80);
        this.checkBoxStoredProcedures.Text = ResourceStrings.GetString(61882);
        this.checkBoxStoredProcedures.UseVisualStyleBackColor = true;
        this.checkBoxStoredProcedures.CheckedChanged += new System.EventHandler(this.CheckBoxStoredProcedures_CheckedChanged);
        // 
        // checkBoxFunctions
        // 
        this.checkBoxFunctions.AutoSize = true;
        this.checkBoxFunctions.Checked = true;
        this.checkBoxFunctions.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxFunctions.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(371), EmbeddedResourceReader.GetIntValue(176));
        this.checkBoxFunctions.Name = ResourceStrings.GetString(61859);
        this.checkBoxFunctions.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(66), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxFunctions.TabIndex = EmbeddedResourceReader.GetIntValue(47);
        this.checkBoxFunctions.Text = ResourceStrings.GetString(61919);
        this.checkBoxFunctions.UseVisualStyleBackColor = true;
        this.checkBoxFunctions.CheckedChanged += new System.EventHandler(this.CheckBoxFunctions_CheckedChanged);
        // 
        // checkBoxTriggers
        // 
        this.checkBoxTriggers.AutoSize = true;
        this.checkBoxTriggers.Checked = true;
        this.checkBoxTriggers.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxTriggers.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(163), EmbeddedResourceReader.GetIntValue(176));
        this.checkBoxTriggers.Name = ResourceStrings.GetString(61900);
        this.checkBoxTriggers.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(133), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxTriggers.TabIndex = 8;
        this.checkBoxTriggers.Text = ResourceStrings.GetString(61943);
        this.checkBoxTriggers.UseVisualStyleBackColor = true;
        this.checkBoxTriggers.CheckedChanged += new System.EventHandler(this.CheckBoxTriggers_CheckedChanged);
        // 
        // checkBoxIndexes
        // 
        this.checkBoxIndexes.AutoSize = true;
        this.checkBoxIndexes.Checked = true;
        this.checkBoxIndexes.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxIndexes.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(370), EmbeddedResourceReader.GetIntValue(176));
        this.checkBoxIndexes.Name = ResourceStrings.GetString(61939);
        this.checkBoxIndexes.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(59), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxIndexes.TabIndex = EmbeddedResourceReader.GetIntValue(35);
        this.checkBoxIndexes.Text = ResourceStrings.GetString(61946);
        this.checkBoxIndexes.UseVisualStyleBackColor = true;
        this.checkBoxIndexes.CheckedChanged += new System.EventHandler(this.CheckBoxIndexes_CheckedChanged);
        // 
        // checkBoxTables
        // 
        this.checkBoxTables.AutoSize = true;
        this.checkBoxTables.Checked = true;
        this.checkBoxTables.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxTables.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(163), 8);
        this.checkBoxTables.Name = ResourceStrings.GetString(61926);
        this.checkBoxTables.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(292), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxTables.TabIndex = EmbeddedResourceReader.GetIntValue(45);
        this.checkBoxTables.Text = ResourceStrings.GetString(61933);
        this.checkBoxTables.UseVisualStyleBackColor = true;
        this.checkBoxTables.CheckedChanged += new System.EventHandler(this.CheckBoxTables_CheckedChanged);
        // 
        // labelObjectTypes
        // 
        this.labelObjectTypes.AutoSize = true;
        this.labelObjectTypes.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(373), EmbeddedResourceReader.GetIntValue(52));
        this.labelObjectTypes.Name = ResourceStrings.GetString(61973);
        this.labelObjectTypes.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(374), EmbeddedResourceReader.GetIntValue(31));
        this.labelObjectTypes.TabIndex = EmbeddedResourceReader.GetIntValue(375);
        this.labelObjectTypes.Text = ResourceStrings.GetString(61980);
        // 
        // objectsFrame
        // 
        this.objectsFrame.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.objectsFrame.Controls.Add(this.secondGrid);
        this.objectsFrame.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(47), EmbeddedResourceReader.GetIntValue(172));
        this.objectsFrame.Name = ResourceStrings.GetString(62006);
        this.objectsFrame.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(212), EmbeddedResourceReader.GetIntValue(316));
        this.objectsFrame.TabIndex = EmbeddedResourceReader.GetIntValue(376);
        // 
        // secondGrid
        // 
        this.secondGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.secondGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.secondGrid.Location = new System.Drawing.Point(0, 0);
        this.secondGrid.Name = ResourceStrings.GetString(61984);
        // 
        // secondGrid.Panel1
        // 
        this.secondGrid.Panel1.Controls.Add(this.checkBoxAllObjects);
        this.secondGrid.Panel1.Controls.Add(this.dataGridViewByObject);
        // 
        // secondGrid.Panel2
        // 
        this.secondGrid.Panel2.Controls.Add(this.dataGridViewByDetail);
        this.secondGrid.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(212), EmbeddedResourceReader.GetIntValue(316));
        this.secondGrid.SplitterDistance = EmbeddedResourceReader.GetIntValue(377);
        this.secondGrid.TabIndex = EmbeddedResourceReader.GetIntValue(76);
        // 
        // checkBoxAllObjects
        // 
        this.checkBoxAllObjects.AutoSize = true;
        this.checkBoxAllObjects.Checked = true;
        this.checkBoxAllObjects.CheckState = System.Windows.Forms.CheckState.Checked;
        this.checkBoxAllObjects.Location = new System.Drawing.Point(8, 6);
        this.checkBoxAllObjects.Name = ResourceStrings.GetString(62032);
        this.checkBoxAllObjects.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
        this.checkBoxAllObjects.Size = new System.Drawing.Size(15, EmbeddedResourceReader.GetIntValue(50));
        this.checkBoxAllObjects.TabIndex = 13;
        this.checkBoxAllObjects.UseVisualStyleBackColor = true;
        this.checkBoxAllObjects.CheckedChanged += new System.EventHandler(this.checkBoxAllObjects_CheckedChanged);
        // 
        // dataGridViewByObject
        // 
        this.dataGridViewByObject.AllowUserToAddRows = false;
        this.dataGridViewByObject.AllowUserToDeleteRows = false;
        this.dataGridViewByObject.AllowUserToResizeRows = false;
        this.dataGridViewByObject.BackgroundColor = System.Drawing.Color.White;
        this.dataGridViewByObject.BorderStyle = System.Windows.Forms.BorderStyle.None;
        objectsColumnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        objectsColumnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        objectsColumnHeaderStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        objectsColumnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        objectsColumnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        objectsColumnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        objectsColumnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewByObject.ColumnHeadersDefaultCellStyle = objectsColumnHeaderStyle;
        this.dataGridViewByObject.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        objectsCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        objectsCellStyle.BackColor = System.Drawing.SystemColors.Window;
        objectsCellStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        objectsCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        objectsCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        objectsCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        objectsCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewByObject.DefaultCellStyle = objectsCellStyle;
        this.dataGridViewByObject.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewByObject.Location = new System.Drawing.Point(0, 0);
        this.dataGridViewByObject.MultiSelect = false;
        this.dataGridViewByObject.Name = ResourceStrings.GetString(62021);
        this.dataGridViewByObject.ReadOnly = true;
        objectsRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        objectsRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        objectsRowHeaderStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        objectsRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        objectsRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        objectsRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        objectsRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewByObject.RowHeadersDefaultCellStyle = objectsRowHeaderStyle;
        this.dataGridViewByObject.RowHeadersVisible = false;
        this.dataGridViewByObject.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridViewByObject.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(378), EmbeddedResourceReader.GetIntValue(331));
        this.dataGridViewByObject.StandardTab = true;
        this.dataGridViewByObject.TabIndex = EmbeddedResourceReader.GetIntValue(47);
        this.dataGridViewByObject.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewByObject_CellClick);
        this.dataGridViewByObject.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewByObject_KeyDown);
        // 
        // dataGridViewByDetail
        // 
        this.dataGridViewByDetail.AllowUserToAddRows = false;
        this.dataGridViewByDetail.AllowUserToDeleteRows = false;
        this.dataGridViewByDetail.AllowUserToResizeRows = false;
        this.dataGridViewByDetail.BackgroundColor = System.Drawing.Color.White;
        this.dataGridViewByDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
        detailColumnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        detailColumnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        detailColumnHeaderStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        detailColumnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        detailColumnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        detailColumnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        detailColumnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewByDetail.ColumnHeadersDefaultCellStyle = detailColumnHeaderStyle;
        this.dataGridViewByDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
        detailCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        detailCellStyle.BackColor = System.Drawing.SystemColors.Window;
        detailCellStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        detailCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        detailCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        detailCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        detailCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dataGridViewByDetail.DefaultCellStyle = detailCellStyle;
        this.dataGridViewByDetail.Dock = System.Windows.Forms.DockStyle.Fill;
        this.dataGridViewByDetail.Location = new System.Drawing.Point(0, 0);
        this.dataGridViewByDetail.MultiSelect = false;
        this.dataGridViewByDetail.Name = ResourceStrings.GetString(62027);
        this.dataGridViewByDetail.ReadOnly = true;
        detailRowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        detailRowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
        detailRowHeaderStyle.Font = new System.Drawing.Font(ResourceStrings.GetString(61501), EmbeddedResourceReader.GetFloatValue(6), System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)EmbeddedResourceReader.GetIntValue(60));
        detailRowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        detailRowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        detailRowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        detailRowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.dataGridViewByDetail.RowHeadersDefaultCellStyle = detailRowHeaderStyle;
        this.dataGridViewByDetail.RowHeadersVisible = false;
        this.dataGridViewByDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.dataGridViewByDetail.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(347), EmbeddedResourceReader.GetIntValue(331));
        this.dataGridViewByDetail.StandardTab = true;
        this.dataGridViewByDetail.TabIndex = 15;
        this.dataGridViewByDetail.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridViewByDetail_CellClick);
        this.dataGridViewByDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DataGridViewByDetail_KeyDown);
        // 
        // checkBoxRegex
        // 
        this.checkBoxRegex.AutoSize = true;
        this.checkBoxRegex.Location = new System.Drawing.Point(EmbeddedResourceReader.GetIntValue(283), EmbeddedResourceReader.GetIntValue(125));
        this.checkBoxRegex.Name = ResourceStrings.GetString(62078);
        this.checkBoxRegex.Size = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(291), EmbeddedResourceReader.GetIntValue(76));
        this.checkBoxRegex.TabIndex = 3;
        this.checkBoxRegex.Text = ResourceStrings.GetString(62102);
        this.checkBoxRegex.UseVisualStyleBackColor = true;
        // 
        // SearchOptionsForm
        // 
        this.AcceptButton = this.searchButton;
        this.AutoScaleDimensions = new System.Drawing.SizeF(EmbeddedResourceReader.GetFloatValue(7), EmbeddedResourceReader.GetFloatValue(8));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(359), EmbeddedResourceReader.GetIntValue(379));
        this.Controls.Add(this.checkBoxRegex);
        this.Controls.Add(this.buttonLoad);
        this.Controls.Add(this.comboBoxComparisonMode);
        this.Controls.Add(this.textBoxSearch);
        this.Controls.Add(this.searchButton);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.searchOptionsPanel);
        this.KeyPreview = true;
        this.MinimumSize = new System.Drawing.Size(EmbeddedResourceReader.GetIntValue(357), EmbeddedResourceReader.GetIntValue(314));
        this.Name = ResourceStrings.GetString(62081);
        this.ShowIcon = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = ResourceStrings.GetString(62142);
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchOptionsForm_FormClosing);
        this.Load += new System.EventHandler(this.SearchOptionsForm_Load);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchOptionsForm_KeyDown);
        this.searchOptionsPanel.ResumeLayout(false);
        this.searchOptionsPanel.PerformLayout();
        this.databasesFrame.ResumeLayout(false);
        this.databasesFrame.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewByDB)).EndInit();
        this.objectsFrame.ResumeLayout(false);
        this.secondGrid.Panel1.ResumeLayout(false);
        this.secondGrid.Panel1.PerformLayout();
        this.secondGrid.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.secondGrid)).EndInit();
        this.secondGrid.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewByObject)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dataGridViewByDetail)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private Panel bottomPanel;
    private Button searchButton;
    private TextBox textBoxSearch;
    private ComboBox comboBoxComparisonMode;
    private CheckBox checkBoxWholeWord;
    private Button buttonLoad;
    private Panel searchOptionsPanel;
    private DataGridView dataGridViewByObject;
    private DataGridView dataGridViewByDetail;
    private CheckBox checkBoxViews;
    private CheckBox checkBoxStoredProcedures;
    private CheckBox checkBoxFunctions;
    private CheckBox checkBoxTriggers;
    private CheckBox checkBoxIndexes;
    private CheckBox checkBoxTables;
    private CheckBox checkBoxAllTypes;
    private CheckBox checkBoxAllObjects;
    private Label labelObjectTypes;
    private SplitContainer secondGrid;
    private CheckBox checkBoxRegex;
    private Panel objectsFrame;
    private Panel databasesFrame;
    private Label labelSearchInDatabases;
    private Button buttonSaveSearch;
    private Button buttonLoadSearch;
    private ComboBox comboBoxSavedSearches;
    private CheckBox checkBoxAll;
    private DataGridView dataGridViewByDB;
}
