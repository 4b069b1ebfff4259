sealed partial class PageBrowser
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        this.m_resultsGrd = new System.Windows.Forms.DataGridView();
        this.m_idColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_fileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.m_resultLbl = new System.Windows.Forms.Label();
        this.m_searchContextPnl = new System.Windows.Forms.Panel();
        this.m_contextTbx = new System.Windows.Forms.TextBox();
        this.m_multiPnl = new System.Windows.Forms.SplitContainer();
        this.m_ascendTbx = new System.Windows.Forms.RichTextBox();
        this.m_ascendTbx.ContextMenuStrip = new EditorContextMenu();
        this.m_resultsPnl = new System.Windows.Forms.Panel();
        this.m_searchTbx = new System.Windows.Forms.TextBox();
        this.m_imageColumn = new System.Windows.Forms.DataGridViewImageColumn();
        ((System.ComponentModel.ISupportInitialize)(this.m_resultsGrd)).BeginInit();
        this.m_searchContextPnl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_multiPnl)).BeginInit();
        this.m_multiPnl.Panel1.SuspendLayout();
        this.m_multiPnl.Panel2.SuspendLayout();
        this.m_multiPnl.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_resultsGrd
        // 
        this.m_resultsGrd.AllowUserToAddRows = false;
        this.m_resultsGrd.AllowUserToDeleteRows = false;
        this.m_resultsGrd.AllowUserToResizeRows = false;
        this.m_resultsGrd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.ColumnHeader;
        this.m_resultsGrd.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
        this.m_resultsGrd.BackgroundColor = System.Drawing.Color.White;
        this.m_resultsGrd.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.m_resultsGrd.CausesValidation = false;
        this.m_resultsGrd.ColumnHeadersHeight = 29;
        this.m_resultsGrd.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.m_idColumn,
        this.m_fileColumn});
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle3.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.m_resultsGrd.DefaultCellStyle = dataGridViewCellStyle3;
        this.m_resultsGrd.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_resultsGrd.Location = new System.Drawing.Point(0, 0);
        this.m_resultsGrd.MultiSelect = false;
        this.m_resultsGrd.Name = "m_resultsGrd";
        this.m_resultsGrd.ReadOnly = true;
        this.m_resultsGrd.RowHeadersVisible = false;
        this.m_resultsGrd.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Times New Roman", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_resultsGrd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.m_resultsGrd.Size = new System.Drawing.Size(322, 104);
        this.m_resultsGrd.TabIndex = 2;
        this.m_resultsGrd.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridCellDoubleClick);
        this.m_resultsGrd.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.DataGridRowEnter);
        this.m_resultsGrd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ResultsPanelKeyDownEvent);
        this.m_resultsGrd.KeyUp += new System.Windows.Forms.KeyEventHandler(this.DataGridKeyUp);
        // 
        // m_idColumn
        // 
        this.m_idColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.m_idColumn.HeaderText = "ID";
        this.m_idColumn.Name = "m_idColumn";
        this.m_idColumn.ReadOnly = true;
        // 
        // m_fileColumn
        // 
        this.m_fileColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.m_fileColumn.HeaderText = "File";
        this.m_fileColumn.Name = "m_fileColumn";
        this.m_fileColumn.ReadOnly = true;
        this.m_fileColumn.Width = 112;
        // 
        // m_resultLbl
        // 
        this.m_resultLbl.BackColor = System.Drawing.Color.White;
        this.m_resultLbl.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.m_resultLbl.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_resultLbl.ForeColor = System.Drawing.Color.DarkRed;
        this.m_resultLbl.Location = new System.Drawing.Point(0, 104);
        this.m_resultLbl.Name = "m_resultLbl";
        this.m_resultLbl.Size = new System.Drawing.Size(322, 146);
        this.m_resultLbl.TabIndex = 3;
        this.m_resultLbl.Text = "No search results ... \r\nPLEASE EXECUTE SEARCH";
        this.m_resultLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        // 
        // m_searchContextPnl
        // 
        this.m_searchContextPnl.BackColor = System.Drawing.Color.Black;
        this.m_searchContextPnl.Controls.Add(this.m_contextTbx);
        this.m_searchContextPnl.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_searchContextPnl.Location = new System.Drawing.Point(0, 141);
        this.m_searchContextPnl.Name = "m_searchContextPnl";
        this.m_searchContextPnl.Size = new System.Drawing.Size(324, 39);
        this.m_searchContextPnl.TabIndex = 56;
        // 
        // m_contextTbx
        // 
        this.m_contextTbx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_contextTbx.BackColor = System.Drawing.SystemColors.Window;
        this.m_contextTbx.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.m_contextTbx.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_contextTbx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(128)))));
        this.m_contextTbx.Location = new System.Drawing.Point(0, 1);
        this.m_contextTbx.Multiline = true;
        this.m_contextTbx.Name = "m_contextTbx";
        this.m_contextTbx.ReadOnly = true;
        this.m_contextTbx.Size = new System.Drawing.Size(324, 37);
        this.m_contextTbx.TabIndex = 92;
        this.m_contextTbx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
        // 
        // m_multiPnl
        // 
        this.m_multiPnl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.m_multiPnl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_multiPnl.Location = new System.Drawing.Point(0, 0);
        this.m_multiPnl.Name = "m_multiPnl";
        // 
        // m_multiPnl.Panel1
        // 
        this.m_multiPnl.Panel1.Controls.Add(this.m_resultsGrd);
        this.m_multiPnl.Panel1.Controls.Add(this.m_resultLbl);
        // 
        // m_multiPnl.Panel2
        // 
        this.m_multiPnl.Panel2.BackColor = System.Drawing.Color.OldLace;
        this.m_multiPnl.Panel2.Controls.Add(this.m_ascendTbx);
        this.m_multiPnl.Panel2.Controls.Add(this.m_searchContextPnl);
        this.m_multiPnl.Panel2.Controls.Add(this.m_resultsPnl);
        this.m_multiPnl.Panel2.Controls.Add(this.m_searchTbx);
        this.m_multiPnl.Size = new System.Drawing.Size(325, 326);
        this.m_multiPnl.SplitterDistance = 107;
        this.m_multiPnl.TabIndex = 42;
        // 
        // m_ascendTbx
        // 
        this.m_ascendTbx.BackColor = System.Drawing.SystemColors.Window;
        this.m_ascendTbx.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.m_ascendTbx.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_ascendTbx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.m_ascendTbx.Location = new System.Drawing.Point(0, 141);
        this.m_ascendTbx.Name = "m_ascendTbx";
        this.m_ascendTbx.ReadOnly = true;
        this.m_ascendTbx.Size = new System.Drawing.Size(324, 181);
        this.m_ascendTbx.TabIndex = 122;
        this.m_ascendTbx.Text = "";
        this.m_ascendTbx.WordWrap = false;
        // 
        // m_resultsPnl
        // 
        this.m_resultsPnl.AutoScroll = true;
        this.m_resultsPnl.BackColor = System.Drawing.Color.LightGray;
        this.m_resultsPnl.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_resultsPnl.Location = new System.Drawing.Point(0, 0);
        this.m_resultsPnl.Name = "m_resultsPnl";
        this.m_resultsPnl.Size = new System.Drawing.Size(324, 141);
        this.m_resultsPnl.TabIndex = 22;
        this.m_resultsPnl.TabStop = true;
        this.m_resultsPnl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ResultsControlClickEvent);
        // 
        // m_searchTbx
        // 
        this.m_searchTbx.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
        this.m_searchTbx.BackColor = System.Drawing.SystemColors.Window;
        this.m_searchTbx.Location = new System.Drawing.Point(0, 141);
        this.m_searchTbx.Multiline = true;
        this.m_searchTbx.Name = "m_searchTbx";
        this.m_searchTbx.ScrollBars = System.Windows.Forms.ScrollBars.Both;
        this.m_searchTbx.Size = new System.Drawing.Size(324, 181);
        this.m_searchTbx.TabIndex = 42;
        this.m_searchTbx.Visible = false;
        // 
        // m_imageColumn
        // 
        this.m_imageColumn.HeaderText = "";
        this.m_imageColumn.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Zoom;
        this.m_imageColumn.Name = "m_imageColumn";
        this.m_imageColumn.ReadOnly = true;
        this.m_imageColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.m_imageColumn.ToolTipText = "Click to Undock";
        this.m_imageColumn.Width = 42;
        // 
        // SearchTabUserControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_multiPnl);
        this.Name = "SearchTabUserControl";
        this.Size = new System.Drawing.Size(325, 326);
        ((System.ComponentModel.ISupportInitialize)(this.m_resultsGrd)).EndInit();
        this.m_searchContextPnl.ResumeLayout(false);
        this.m_searchContextPnl.PerformLayout();
        this.m_multiPnl.Panel1.ResumeLayout(false);
        this.m_multiPnl.Panel2.ResumeLayout(false);
        this.m_multiPnl.Panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_multiPnl)).EndInit();
        this.m_multiPnl.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.DataGridView m_resultsGrd;
    private System.Windows.Forms.Label m_resultLbl;
    private System.Windows.Forms.Panel m_searchContextPnl;
    private System.Windows.Forms.SplitContainer m_multiPnl;
    private System.Windows.Forms.Panel m_resultsPnl;
    private System.Windows.Forms.TextBox m_searchTbx;
    private System.Windows.Forms.TextBox m_contextTbx;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_idColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn m_fileColumn;
    private System.Windows.Forms.DataGridViewImageColumn m_imageColumn;
    private System.Windows.Forms.RichTextBox m_ascendTbx;

}
