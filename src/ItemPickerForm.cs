/*
 * A borderless dialog lets the user pick one string from a list, filtering it as they type. The
 * constructor sets the width from the longest item and fills the grid, and every refill through
 * FillGrid resets the height to fit the rows. Keys in the search box are either replayed on the
 * grid as navigation or passed to HandleKey, which records the highlighted row as the result and
 * closes with OK on Enter. Escape or the cancel button closes with Cancel, and the caller reads
 * GetResult afterwards.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Win32;

internal sealed class ItemPickerForm: System.Windows.Forms.Form
{
    /// <summary>
    /// The full, unfiltered list; each search filters from it, so successive searches never narrow
    /// an already narrowed list.
    /// </summary>
    private IList<string> items;
    private string currentItem;
    private string selectedItem;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel outerPanel;
    private System.Windows.Forms.Panel statusPanel;
    private System.Windows.Forms.TextBox searchTextBox;
    private System.Windows.Forms.DataGridView itemsGrid;
    private System.Windows.Forms.DataGridViewTextBoxColumn itemColumn;
    private System.Windows.Forms.Panel topPanel;
    private System.Windows.Forms.Button cancelButton;

    public ItemPickerForm(IList<string> items, string currentItem)
    {
        this.items = items;
        this.InitializeComponent();
        // Must be set before FillGrid, which shades the row whose text equals it.
        this.currentItem = currentItem;
        using (Graphics g = this.CreateGraphics()) {
            // Aggregate keeps the longer string and lets ties go to the later item, so "ab",
            // "xyz", "pq" yields "xyz"; an empty list yields the empty string. A measured width of
            // 200.4 rounds to 200, giving a form 270 wide, capped at 1024.
            SizeF size = g.MeasureString((from item in this.items select item).Aggregate(string.Empty, (longest, item) => { if (longest.Length > item.Length) return longest; else return item; }), this.itemsGrid.DefaultCellStyle.Font);
            this.Width = Math.Min(System.Convert.ToInt32(size.Width) + 70, 1024);
        };
        this.FillGrid(this.items);
    }

    public string GetResult()
    {
        return this.selectedItem;
    }
    private void SetResult(string value)
    {
        this.selectedItem = value;
    }
    
    private void FillGrid(IList<string> list)
    {
        this.itemsGrid.Rows.Clear();
        if (list.Count > 0) {
            foreach (string item in list)
            {
                DataGridViewCell cell = this.itemsGrid.Rows[this.itemsGrid.Rows.Add()].Cells[0];
                cell.Value = item;
                // Exact, case-sensitive comparison.
                if (item == this.currentItem) {
                    cell.Style.BackColor = System.Drawing.Color.FromArgb(233, 233, 233);
                }
            }
            // No row starts highlighted, except that a single remaining row is selected so Enter
            // picks it at once.
            this.itemsGrid.CurrentCell = null;
            if (list.Count == 1)
                this.itemsGrid.Rows[0].Selected = true;
        }
        // 22 pixels per row plus 162, capped at 1024: five rows give 272, and no rows give 162.
        this.Height = Math.Min(this.itemsGrid.RowTemplate.Height * this.itemsGrid.Rows.Count + 162, 1024);
    }

    private void OnDragMouseDown(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Left)
        {
            NativeMethods.ReleaseCapture();
            // NativeMethods is called with the form handle and the numbers 161, 2, 0; together with
            // the preceding call this is how the borderless form is dragged by its text box,
            // status strip or own surface.
            NativeMethods.SendMessage(this.Handle, 161, 2, 0);
        }
    }

    private void OnSearchTextChanged(object sender, EventArgs e)
    {
        // Lower-casing both sides makes the substring match case-insensitive; empty text matches
        // every item.
        string searchText = (sender as System.Windows.Forms.TextBox).Text.ToLower();
        var filtered = this.items.Where(item => item.ToLower().Contains(searchText)).ToList();
        this.FillGrid(filtered);
    }

    private void OnSearchKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown) {
            string keys = "";
            if (e.KeyCode == Keys.PageDown)
                keys = "{PGDN}";
            else if (e.KeyCode == Keys.PageUp)
                keys = "{PGUP}";
            else if (e.KeyCode == Keys.Down)
                keys = "{DOWN}";
            else if (e.KeyCode == Keys.Up)
                keys = "{UP}";
            // Focus moves to the grid, and the keystrokes are sent synchronously only if it has a
            // current cell. Focus then returns to the search box so typing continues, and Handled
            // keeps the text box from acting on the key.
            var noCurrentCell = this.itemsGrid.CurrentCell == null;
            this.itemsGrid.Focus();
            if (!noCurrentCell)
                System.Windows.Forms.SendKeys.SendWait("{UP}" + keys + "{DOWN}");
            (sender as System.Windows.Forms.TextBox).Focus();
            e.Handled = true;
            return;
        }
        // Every other key, Enter included, goes to the shared key handling.
        this.HandleKey(e);
    }

    private void HandleKey(KeyEventArgs e)
    {
        // The result is taken on every key, so it tracks the highlighted row even before Enter;
        // with no single row highlighted there is no pick.
        this.SetResult(this.itemsGrid.SelectedRows.Count == 1 ? this.itemsGrid.SelectedRows[0].Cells[0].Value.ToString() : null);
        if (e.KeyCode == Keys.Enter)
        {
            // DialogResult is set before Close so the caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        this.itemsGrid.CurrentCell = null;
        this.searchTextBox.Focus();
    }

    private void OnFormKeyUp(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Escape)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
    /// <summary>
    /// The cancel button does the same as Escape.
    /// </summary>
    private void OnCancelButtonClick(object sender, EventArgs e)
    {
        this.OnFormKeyUp(sender, new System.Windows.Forms.KeyEventArgs(Keys.Escape));
    }
    private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        // A double-click counts as Enter, using whatever row is selected at that moment.
        this.HandleKey(new System.Windows.Forms.KeyEventArgs(Keys.Enter));
    }

    // Taken on key-down, before the grid's own Enter moves the selection to the next row.
    private void OnGridKeyDown(object sender, KeyEventArgs e)
    {
        this.HandleKey(e);
    }
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            this.components.Dispose();
        base.Dispose(disposing);
    }

    /// <summary>
    /// KeyPreview lets the form's KeyUp see Escape from any child control. The form has no border,
    /// so the mouse-down handlers provide the dragging, and the manual start position leaves
    /// placement to the caller.
    /// </summary>
    void InitializeComponent()
    {
        this.outerPanel = new System.Windows.Forms.Panel();
        this.itemsGrid = new System.Windows.Forms.DataGridView();
        this.itemColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.topPanel = new System.Windows.Forms.Panel();
        this.searchTextBox = new System.Windows.Forms.TextBox();
        this.cancelButton = new System.Windows.Forms.Button();
        this.statusPanel = new System.Windows.Forms.Panel();
        this.outerPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.itemsGrid)).BeginInit();
        this.topPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.outerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.outerPanel.Controls.Add(this.itemsGrid);
        this.outerPanel.Controls.Add(this.topPanel);
        this.outerPanel.Controls.Add(this.statusPanel);
        this.outerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.outerPanel.Location = new System.Drawing.Point(0, 0);
        this.outerPanel.Name = "panel1";
        this.outerPanel.Size = new System.Drawing.Size(583, 90);
        this.outerPanel.TabIndex = 122;
        // 
        // dataGridView1
        // 
        this.itemsGrid.AllowUserToAddRows = false;
        this.itemsGrid.AllowUserToDeleteRows = false;
        this.itemsGrid.AllowUserToResizeColumns = false;
        this.itemsGrid.AllowUserToResizeRows = false;
        this.itemsGrid.BackgroundColor = System.Drawing.Color.White;
        this.itemsGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.itemsGrid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
        this.itemsGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.itemsGrid.ColumnHeadersVisible = false;
        this.itemsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.itemColumn});
        this.itemsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.itemsGrid.GridColor = System.Drawing.Color.White;
        this.itemsGrid.Location = new System.Drawing.Point(0, 56);
        this.itemsGrid.MultiSelect = false;
        this.itemsGrid.Name = "dataGridView1";
        this.itemsGrid.ReadOnly = true;
        this.itemsGrid.RowHeadersVisible = false;
        this.itemsGrid.RowTemplate.Height = 22;
        this.itemsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.itemsGrid.Size = new System.Drawing.Size(441, 312);
        this.itemsGrid.TabIndex = 1;
        this.itemsGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridCellDoubleClick);
        this.itemsGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
        // 
        // dataGridViewTextBoxColumn1
        // 
        this.itemColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.itemColumn.HeaderText = "Column1";
        this.itemColumn.Name = "Column1";
        this.itemColumn.ReadOnly = true;
        // 
        // panel2
        // 
        this.topPanel.Controls.Add(this.searchTextBox);
        this.topPanel.Controls.Add(this.cancelButton);
        this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.topPanel.Location = new System.Drawing.Point(0, 0);
        this.topPanel.Name = "panel2";
        this.topPanel.Size = new System.Drawing.Size(441, 56);
        this.topPanel.TabIndex = 92;
        // 
        // textBox1
        // 
        this.searchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.searchTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.searchTextBox.Location = new System.Drawing.Point(0, 0);
        this.searchTextBox.Name = "textBox1";
        this.searchTextBox.Size = new System.Drawing.Size(418, 22);
        this.searchTextBox.TabIndex = 0;
        this.searchTextBox.TextChanged += new System.EventHandler(this.OnSearchTextChanged);
        this.searchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
        this.searchTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        // 
        // button1
        // 
        this.cancelButton.Dock = System.Windows.Forms.DockStyle.Right;
        this.cancelButton.Location = new System.Drawing.Point(418, 0);
        this.cancelButton.Name = "button1";
        this.cancelButton.Size = new System.Drawing.Size(186, 56);
        this.cancelButton.TabIndex = 2;
        this.cancelButton.Text = "Cancel(Esc)";
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
        // 
        // statusStrip
        // 
        this.statusPanel.BackColor = System.Drawing.Color.FromArgb(0, 127, 128);
        this.statusPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.statusPanel.Location = new System.Drawing.Point(0, 573);
        this.statusPanel.Margin = new System.Windows.Forms.Padding(2);
        this.statusPanel.Name = "statusStrip";
        this.statusPanel.Size = new System.Drawing.Size(441, 5);
        this.statusPanel.TabIndex = 122;
        this.statusPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        // 
        // Win32
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(583, 90);
        this.Controls.Add(this.outerPanel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.KeyPreview = true;
        this.Name = "Win32";
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Text = "Form1";
        this.Shown += new System.EventHandler(this.OnFormShown);
        this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyUp);
        this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnDragMouseDown);
        this.outerPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.itemsGrid)).EndInit();
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        this.ResumeLayout(false);

    }
}
